/*
 * Offers the configuration names from the parent form's _configuration in a drop-down list and
 * exposes the one chosen. The caller sets _ParentForm, calls Init, then reads SelectedValue after
 * OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

/// <summary>
/// Lists the saved configurations of _ParentForm by name; OK confirms the one chosen.
/// </summary>
public class FormChoixConfig : KryptonForm
{
	/// <summary>
	/// Resolved at run time and must be set before Init, which reads its _configuration member.
	/// </summary>
	public dynamic _ParentForm = null;

	public FormChoixConfig()
	{
		InitializeComponent();
	}

	public void Init()
	{
		DataTable configs = _ParentForm._configuration.GetConfigs();

		comboConfigs.Items.Clear();
		foreach (DataRow rw in configs.Rows)
		{
			comboConfigs.Items.Add(rw["configName"].ToString());
		}
		if (comboConfigs.Items.Count > 0)
		{
			// Preselecting the first name keeps SelectedValue from being empty whenever at least
			// one configuration exists.
			comboConfigs.SelectedIndex = 0;
		}
	}

	public string SelectedValue
	{
		// With the DropDownList style, Text is one of the listed names, or empty when the list has
		// none.
		get { return comboConfigs.Text; }
	}

	#region Code généré par le Concepteur Windows Form
	private void InitializeComponent()
	{
		this.kryptonPanelMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
		this.kryptonLabelConfig = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
		this.comboConfigs = new System.Windows.Forms.ComboBox();
		this.buttonOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
		this.buttonAnnuler = new ComponentFactory.Krypton.Toolkit.KryptonButton();
		((System.ComponentModel.ISupportInitialize)(this.kryptonPanelMain)).BeginInit();
		this.kryptonPanelMain.SuspendLayout();
		this.SuspendLayout();
		// 
		// kryptonPanelMain
		// 
		this.kryptonPanelMain.Controls.Add(this.kryptonLabelConfig);
		this.kryptonPanelMain.Controls.Add(this.comboConfigs);
		this.kryptonPanelMain.Controls.Add(this.buttonOK);
		this.kryptonPanelMain.Controls.Add(this.buttonAnnuler);
		this.kryptonPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
		this.kryptonPanelMain.Name = "kryptonPanelMain";
		this.kryptonPanelMain.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
		this.kryptonPanelMain.TabIndex = 0;
		// 
		// kryptonLabelConfig
		// 
		this.kryptonLabelConfig.Location = new System.Drawing.Point(12, 15);
		this.kryptonLabelConfig.Name = "kryptonLabelConfig";
		this.kryptonLabelConfig.Size = new System.Drawing.Size(90, 20);
		this.kryptonLabelConfig.TabIndex = 0;
		this.kryptonLabelConfig.Values.Text = "Configuration";
		// 
		// comboConfigs
		// 
		this.comboConfigs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.comboConfigs.Location = new System.Drawing.Point(108, 12);
		this.comboConfigs.Name = "comboConfigs";
		this.comboConfigs.Size = new System.Drawing.Size(240, 21);
		this.comboConfigs.TabIndex = 1;
		// 
		// buttonOK
		// 
		this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.buttonOK.Location = new System.Drawing.Point(172, 48);
		this.buttonOK.Name = "buttonOK";
		this.buttonOK.Size = new System.Drawing.Size(84, 28);
		this.buttonOK.TabIndex = 2;
		this.buttonOK.Values.Text = "Charger";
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
		// FormChoixConfig
		// 
		this.AcceptButton = this.buttonOK;
		this.CancelButton = this.buttonAnnuler;
		this.ClientSize = new System.Drawing.Size(360, 88);
		this.Controls.Add(this.kryptonPanelMain);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "FormChoixConfig";
		this.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Charger une configuration";
		((System.ComponentModel.ISupportInitialize)(this.kryptonPanelMain)).EndInit();
		this.kryptonPanelMain.ResumeLayout(false);
		this.kryptonPanelMain.PerformLayout();
		this.ResumeLayout(false);
	}
	#endregion

	private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanelMain;
	private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabelConfig;
	private System.Windows.Forms.ComboBox comboConfigs;
	private ComponentFactory.Krypton.Toolkit.KryptonButton buttonOK;
	private ComponentFactory.Krypton.Toolkit.KryptonButton buttonAnnuler;
}
