/*
 * Asks for a configuration name in a text box. After OK, or the Enter key, the caller reads
 * NewConfigName; Annuler or Escape returns Cancel.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

/// <summary>
/// Asks the name under which the current connection settings are saved; OK confirms it.
/// </summary>
public class FormSaveConfig : KryptonForm
{
	public dynamic _ParentForm = null;

	public FormSaveConfig()
	{
		InitializeComponent();
	}

	public string NewConfigName
	{
		// Returns the text as typed, with no trimming or check, so it may be empty.
		get { return tbConfigName.Text; }
	}

	#region Code généré par le Concepteur Windows Form
	private void InitializeComponent()
	{
		this.kryptonPanelMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
		this.kryptonLabelNom = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
		this.tbConfigName = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
		this.buttonOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
		this.buttonAnnuler = new ComponentFactory.Krypton.Toolkit.KryptonButton();
		((System.ComponentModel.ISupportInitialize)(this.kryptonPanelMain)).BeginInit();
		this.kryptonPanelMain.SuspendLayout();
		this.SuspendLayout();
		// 
		// kryptonPanelMain
		// 
		this.kryptonPanelMain.Controls.Add(this.kryptonLabelNom);
		this.kryptonPanelMain.Controls.Add(this.tbConfigName);
		this.kryptonPanelMain.Controls.Add(this.buttonOK);
		this.kryptonPanelMain.Controls.Add(this.buttonAnnuler);
		this.kryptonPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
		this.kryptonPanelMain.Name = "kryptonPanelMain";
		this.kryptonPanelMain.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
		this.kryptonPanelMain.TabIndex = 0;
		// 
		// kryptonLabelNom
		// 
		this.kryptonLabelNom.Location = new System.Drawing.Point(12, 15);
		this.kryptonLabelNom.Name = "kryptonLabelNom";
		this.kryptonLabelNom.Size = new System.Drawing.Size(150, 20);
		this.kryptonLabelNom.TabIndex = 0;
		this.kryptonLabelNom.Values.Text = "Nom de la configuration";
		// 
		// tbConfigName
		// 
		this.tbConfigName.Location = new System.Drawing.Point(168, 12);
		this.tbConfigName.Name = "tbConfigName";
		this.tbConfigName.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2010Blue;
		this.tbConfigName.Size = new System.Drawing.Size(180, 20);
		this.tbConfigName.TabIndex = 1;
		// 
		// buttonOK
		// 
		this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.buttonOK.Location = new System.Drawing.Point(172, 48);
		this.buttonOK.Name = "buttonOK";
		this.buttonOK.Size = new System.Drawing.Size(84, 28);
		this.buttonOK.TabIndex = 2;
		this.buttonOK.Values.Text = "OK";
		// 
		// buttonAnnuler
		// 
		this.buttonAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.buttonAnnuler.Location = new System.Drawing.Point(264, 48);
		this.buttonAnnuler.Name = "buttonAnnuler";
		this.buttonAnnuler.Size = new System.Drawing.Size(84, 28);
		this.buttonAnnuler.TabIndex = 3;
		this.buttonAnnuler.Values.Text = "Annuler";
		// 
		// FormSaveConfig
		// 
		this.AcceptButton = this.buttonOK;
		this.CancelButton = this.buttonAnnuler;
		this.ClientSize = new System.Drawing.Size(360, 88);
		this.Controls.Add(this.kryptonPanelMain);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "FormSaveConfig";
		this.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Sauvegarder la configuration";
		((System.ComponentModel.ISupportInitialize)(this.kryptonPanelMain)).EndInit();
		this.kryptonPanelMain.ResumeLayout(false);
		this.kryptonPanelMain.PerformLayout();
		this.ResumeLayout(false);
	}
	#endregion

	private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanelMain;
	private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabelNom;
	private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbConfigName;
	private ComponentFactory.Krypton.Toolkit.KryptonButton buttonOK;
	private ComponentFactory.Krypton.Toolkit.KryptonButton buttonAnnuler;
}
