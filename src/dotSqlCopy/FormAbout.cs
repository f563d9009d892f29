/*
 * An about dialog whose name and version labels are filled from the assembly that defines
 * FormAbout. One button is both accept and cancel, so Enter, Escape and Fermer all close it with
 * OK.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace dotSqlCopy
{
	/// <summary>
	/// Shows the program's name and version; the button closes it.
	/// </summary>
	public class FormAbout : ComponentFactory.Krypton.Toolkit.KryptonForm
	{
		public FormAbout()
		{
			InitializeComponent();
			AssemblyName programme = typeof(FormAbout).Assembly.GetName();
			this.kryptonLabelNom.Values.Text = programme.Name;
			this.kryptonLabelVersion.Values.Text = "Version " + programme.Version;
		}

		#region Code généré par le Concepteur Windows Form
		private void InitializeComponent()
		{
			this.kryptonPanelMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.kryptonLabelNom = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.kryptonLabelVersion = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.kryptonLabelDescription = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.buttonFermer = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanelMain)).BeginInit();
			this.kryptonPanelMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// kryptonPanelMain
			// 
			this.kryptonPanelMain.Controls.Add(this.kryptonLabelNom);
			this.kryptonPanelMain.Controls.Add(this.kryptonLabelVersion);
			this.kryptonPanelMain.Controls.Add(this.kryptonLabelDescription);
			this.kryptonPanelMain.Controls.Add(this.buttonFermer);
			this.kryptonPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.kryptonPanelMain.Name = "kryptonPanelMain";
			this.kryptonPanelMain.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
			this.kryptonPanelMain.TabIndex = 0;
			// 
			// kryptonLabelNom
			// 
			this.kryptonLabelNom.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
			this.kryptonLabelNom.Location = new System.Drawing.Point(12, 12);
			this.kryptonLabelNom.Name = "kryptonLabelNom";
			this.kryptonLabelNom.Size = new System.Drawing.Size(276, 26);
			this.kryptonLabelNom.TabIndex = 0;
			// 
			// kryptonLabelVersion
			// 
			this.kryptonLabelVersion.Location = new System.Drawing.Point(12, 42);
			this.kryptonLabelVersion.Name = "kryptonLabelVersion";
			this.kryptonLabelVersion.Size = new System.Drawing.Size(276, 20);
			this.kryptonLabelVersion.TabIndex = 1;
			// 
			// kryptonLabelDescription
			// 
			this.kryptonLabelDescription.Location = new System.Drawing.Point(12, 66);
			this.kryptonLabelDescription.Name = "kryptonLabelDescription";
			this.kryptonLabelDescription.Size = new System.Drawing.Size(276, 20);
			this.kryptonLabelDescription.TabIndex = 2;
			this.kryptonLabelDescription.Values.Text = "Copie de tables entre bases SQL Server";
			// 
			// buttonFermer
			// 
			this.buttonFermer.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonFermer.Location = new System.Drawing.Point(204, 98);
			this.buttonFermer.Name = "buttonFermer";
			this.buttonFermer.Size = new System.Drawing.Size(84, 28);
			this.buttonFermer.TabIndex = 3;
			this.buttonFermer.Values.Text = "Fermer";
			// 
			// FormAbout
			// 
			this.AcceptButton = this.buttonFermer;
			this.CancelButton = this.buttonFermer;
			this.ClientSize = new System.Drawing.Size(300, 138);
			this.Controls.Add(this.kryptonPanelMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormAbout";
			this.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "A propos ...";
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanelMain)).EndInit();
			this.kryptonPanelMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanelMain;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabelNom;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabelVersion;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabelDescription;
		private ComponentFactory.Krypton.Toolkit.KryptonButton buttonFermer;
	}
}
