/*
 * Gathers connection details for a source and a destination SQL Server database and lists the
 * source's tables through SMO. It then copies each checked table: any destination table of the
 * same name is dropped, the table is recreated from a script built by DBObject, and every source
 * row is streamed into it with SqlBulkCopy. As each table finishes, a line is logged and a
 * progress bar moves on. The connection strings and the SMO Server and Database objects are
 * rebuilt from the text boxes at every search and every copy. Named configurations are loaded into
 * and saved from those text boxes through MainConfig, which is closed when the form closes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using ComponentFactory.Krypton.Toolkit;
 
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;

namespace copytables
{
	public class FormMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MenuStrip menuStripMain;

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// SMO handles for the source. They are set at each search and each copy, and set back to
		/// null when a configuration is loaded.
		/// </summary>
		private ServerConnection consrc;
		private Server servsrc;
		private Database mydbsrc;
		
		/// <summary>
		/// SMO handles for the destination. mydbdest runs each table's create script during the
		/// copy.
		/// </summary>
		private ServerConnection condest;
		private Server servdest;
		private Database mydbdest;
		
		/// <summary>
		/// Created in the constructor and used by both configuration menu handlers. At form closing
		/// it is closed and then set to null.
		/// </summary>
		public MainConfig _configuration;
		
		public FormMain()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			_configuration = new MainConfig();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.kryptonContextMenuTables = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu();
			this.kryptonContextMenuItems4 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
			this.kryptonContextMenuLinkLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuLinkLabel();
			this.kryptonCommandAllSelect = new ComponentFactory.Krypton.Toolkit.KryptonCommand();
			this.kryptonContextMenuLinkLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuLinkLabel();
			this.kryptonCommandAllUnselect = new ComponentFactory.Krypton.Toolkit.KryptonCommand();
			this.kryptonPanelBottom = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.buttonGo = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.kryptonContextMenuItems1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
			this.kryptonContextMenuItems2 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
			this.kryptonContextMenuHeading1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading();
			this.kryptonContextMenuItems3 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
			this.kryptonContextMenuItem1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
			this.kryptonPanelMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.menuStripMain = new System.Windows.Forms.MenuStrip();
			this.menuConfig = new System.Windows.Forms.ToolStripMenuItem();
			this.menuCharger = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSauver = new System.Windows.Forms.ToolStripMenuItem();
			this.kryptonGroupBoxDEST = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
			this.richTextBoxLogs = new ComponentFactory.Krypton.Toolkit.KryptonRichTextBox();
			this.tbDestPwd = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.tbDestUser = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.tbDestBase = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.tbDestServer = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.kryptonLabel5 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.kryptonLabel6 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.kryptonLabel7 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.kryptonLabel8 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.kryptonGroupBoxSOURCE = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
			this.tbSrcPwd = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.tbSrcUser = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.tbsrcBase = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.checkedListBoxTables = new ComponentFactory.Krypton.Toolkit.KryptonCheckedListBox();
			this.kryptonHeader1 = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
			this.kryptonButtonSearchTables = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.tbsrcServer = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.kryptonLabel4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanelBottom)).BeginInit();
			this.kryptonPanelBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanelMain)).BeginInit();
			this.kryptonPanelMain.SuspendLayout();
			this.menuStripMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBoxDEST)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBoxDEST.Panel)).BeginInit();
			this.kryptonGroupBoxDEST.Panel.SuspendLayout();
			this.kryptonGroupBoxDEST.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBoxSOURCE)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBoxSOURCE.Panel)).BeginInit();
			this.kryptonGroupBoxSOURCE.Panel.SuspendLayout();
			this.kryptonGroupBoxSOURCE.SuspendLayout();
			this.SuspendLayout();
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.Text = "notifyIcon1";
			this.notifyIcon1.Visible = true;
			// 
			// kryptonContextMenuTables
			// 
			this.kryptonContextMenuTables.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kryptonContextMenuItems4,
            this.kryptonContextMenuLinkLabel1,
            this.kryptonContextMenuLinkLabel2});
			this.kryptonContextMenuTables.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2010Silver;
			// 
			// kryptonContextMenuLinkLabel1
			// 
			this.kryptonContextMenuLinkLabel1.ExtraText = "";
			this.kryptonContextMenuLinkLabel1.KryptonCommand = this.kryptonCommandAllSelect;
			this.kryptonContextMenuLinkLabel1.Text = "Tout sélectionner";
			// 
			// kryptonCommandAllSelect
			// 
			this.kryptonCommandAllSelect.Text = "Tout sélectionner";
			this.kryptonCommandAllSelect.Execute += new System.EventHandler(this.btnToutCocher_Click);
			// 
			// kryptonContextMenuLinkLabel2
			// 
			this.kryptonContextMenuLinkLabel2.ExtraText = "";
			this.kryptonContextMenuLinkLabel2.KryptonCommand = this.kryptonCommandAllUnselect;
			this.kryptonContextMenuLinkLabel2.Text = "Tout désélectionner";
			// 
			// kryptonCommandAllUnselect
			// 
			this.kryptonCommandAllUnselect.Text = "Tout déséléctionner";
			this.kryptonCommandAllUnselect.Execute += new System.EventHandler(this.btnToutDecocher_Click);
			// 
			// kryptonPanelBottom
			// 
			this.kryptonPanelBottom.Controls.Add(this.progressBar1);
			this.kryptonPanelBottom.Controls.Add(this.buttonGo);
			this.kryptonPanelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.kryptonPanelBottom.Location = new System.Drawing.Point(0, 523);
			this.kryptonPanelBottom.Name = "kryptonPanelBottom";
			this.kryptonPanelBottom.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
			this.kryptonPanelBottom.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelStandalone;
			this.kryptonPanelBottom.Size = new System.Drawing.Size(635, 42);
			this.kryptonPanelBottom.TabIndex = 14;
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(318, 7);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(314, 23);
			this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.progressBar1.TabIndex = 5;
			// 
			// buttonGo
			// 
			this.buttonGo.AutoSize = true;
			this.buttonGo.Location = new System.Drawing.Point(12, 7);
			this.buttonGo.Name = "buttonGo";
			this.buttonGo.Size = new System.Drawing.Size(128, 28);
			this.buttonGo.TabIndex = 4;
			this.buttonGo.Values.Image = ((System.Drawing.Image)(resources.GetObject("buttonGo.Values.Image")));
			this.buttonGo.Values.Text = "Lancer la copie ...";
			this.buttonGo.Click += new System.EventHandler(this.CopyTables_Click);
			// 
			// kryptonContextMenuHeading1
			// 
			this.kryptonContextMenuHeading1.ExtraText = "";
			// 
			// kryptonContextMenuItem1
			// 
			this.kryptonContextMenuItem1.Text = "Menu Item";
			// 
			// kryptonPanelMain
			// 
			this.kryptonPanelMain.Controls.Add(this.menuStripMain);
			this.kryptonPanelMain.Controls.Add(this.kryptonGroupBoxDEST);
			this.kryptonPanelMain.Controls.Add(this.kryptonGroupBoxSOURCE);
			this.kryptonPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.kryptonPanelMain.Location = new System.Drawing.Point(0, 0);
			this.kryptonPanelMain.Name = "kryptonPanelMain";
			this.kryptonPanelMain.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
			this.kryptonPanelMain.Size = new System.Drawing.Size(635, 523);
			this.kryptonPanelMain.TabIndex = 15;
			// 
			// menuStripMain
			// 
			this.menuStripMain.BackColor = System.Drawing.Color.Transparent;
			this.menuStripMain.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuConfig});
			this.menuStripMain.Location = new System.Drawing.Point(0, 0);
			this.menuStripMain.Name = "menuStripMain";
			this.menuStripMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.menuStripMain.Size = new System.Drawing.Size(635, 24);
			this.menuStripMain.TabIndex = 17;
			this.menuStripMain.Text = "Configuration";
			// 
			// menuConfig
			// 
			this.menuConfig.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCharger,
            this.menuSauver});
			this.menuConfig.ForeColor = System.Drawing.Color.Black;
			this.menuConfig.Name = "menuConfig";
			this.menuConfig.Size = new System.Drawing.Size(98, 20);
			this.menuConfig.Text = "Configurations";
			// 
			// menuCharger
			// 
			this.menuCharger.ForeColor = System.Drawing.Color.Black;
			this.menuCharger.Image = ((System.Drawing.Image)(resources.GetObject("menuCharger.Image")));
			this.menuCharger.Name = "menuCharger";
			this.menuCharger.Size = new System.Drawing.Size(152, 22);
			this.menuCharger.Text = "Charger";
			this.menuCharger.Click += new System.EventHandler(this.MenuChargerClick);
			// 
			// menuSauver
			// 
			this.menuSauver.ForeColor = System.Drawing.Color.Black;
			this.menuSauver.Image = ((System.Drawing.Image)(resources.GetObject("menuSauver.Image")));
			this.menuSauver.Name = "menuSauver";
			this.menuSauver.Size = new System.Drawing.Size(152, 22);
			this.menuSauver.Text = "Sauvegarder";
			this.menuSauver.Click += new System.EventHandler(this.MenuSauverClick);
			// 
			// kryptonGroupBoxDEST
			// 
			this.kryptonGroupBoxDEST.CaptionOverlap = 1D;
			this.kryptonGroupBoxDEST.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.TitleControl;
			this.kryptonGroupBoxDEST.Location = new System.Drawing.Point(319, 27);
			this.kryptonGroupBoxDEST.Margin = new System.Windows.Forms.Padding(0);
			this.kryptonGroupBoxDEST.Name = "kryptonGroupBoxDEST";
			this.kryptonGroupBoxDEST.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
			// 
			// kryptonGroupBoxDEST.Panel
			// 
			this.kryptonGroupBoxDEST.Panel.Controls.Add(this.richTextBoxLogs);
			this.kryptonGroupBoxDEST.Panel.Controls.Add(this.tbDestPwd);
			this.kryptonGroupBoxDEST.Panel.Controls.Add(this.tbDestUser);
			this.kryptonGroupBoxDEST.Panel.Controls.Add(this.tbDestBase);
			this.kryptonGroupBoxDEST.Panel.Controls.Add(this.tbDestServer);
			this.kryptonGroupBoxDEST.Panel.Controls.Add(this.kryptonLabel5);
			this.kryptonGroupBoxDEST.Panel.Controls.Add(this.kryptonLabel6);
			this.kryptonGroupBoxDEST.Panel.Controls.Add(this.kryptonLabel7);
			this.kryptonGroupBoxDEST.Panel.Controls.Add(this.kryptonLabel8);
			this.kryptonGroupBoxDEST.Size = new System.Drawing.Size(314, 488);
			this.kryptonGroupBoxDEST.TabIndex = 15;
			this.kryptonGroupBoxDEST.Values.Heading = "Base de données DESTINATION";
			this.kryptonGroupBoxDEST.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonGroupBoxDEST.Values.Image")));
			// 
			// richTextBoxLogs
			// 
			this.richTextBoxLogs.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.richTextBoxLogs.Location = new System.Drawing.Point(0, 151);
			this.richTextBoxLogs.Name = "richTextBoxLogs";
			this.richTextBoxLogs.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2010Silver;
			this.richTextBoxLogs.ReadOnly = true;
			this.richTextBoxLogs.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
			this.richTextBoxLogs.Size = new System.Drawing.Size(310, 306);
			this.richTextBoxLogs.TabIndex = 24;
			this.richTextBoxLogs.Text = "";
			// 
			// tbDestPwd
			// 
			this.tbDestPwd.Location = new System.Drawing.Point(62, 90);
			this.tbDestPwd.Name = "tbDestPwd";
			this.tbDestPwd.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2010Silver;
			this.tbDestPwd.Size = new System.Drawing.Size(218, 20);
			this.tbDestPwd.TabIndex = 23;
			// 
			// tbDestUser
			// 
			this.tbDestUser.Location = new System.Drawing.Point(62, 64);
			this.tbDestUser.Name = "tbDestUser";
			this.tbDestUser.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2010Silver;
			this.tbDestUser.Size = new System.Drawing.Size(218, 20);
			this.tbDestUser.TabIndex = 22;
			// 
			// tbDestBase
			// 
			this.tbDestBase.Location = new System.Drawing.Point(62, 38);
			this.tbDestBase.Name = "tbDestBase";
			this.tbDestBase.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2010Silver;
			this.tbDestBase.Size = new System.Drawing.Size(218, 20);
			this.tbDestBase.TabIndex = 21;
			// 
			// tbDestServer
			// 
			this.tbDestServer.Location = new System.Drawing.Point(62, 12);
			this.tbDestServer.Name = "tbDestServer";
			this.tbDestServer.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2010Silver;
			this.tbDestServer.Size = new System.Drawing.Size(218, 20);
			this.tbDestServer.TabIndex = 20;
			// 
			// kryptonLabel5
			// 
			this.kryptonLabel5.Location = new System.Drawing.Point(3, 90);
			this.kryptonLabel5.Name = "kryptonLabel5";
			this.kryptonLabel5.Size = new System.Drawing.Size(62, 20);
			this.kryptonLabel5.TabIndex = 19;
			this.kryptonLabel5.Values.Text = "Password";
			// 
			// kryptonLabel6
			// 
			this.kryptonLabel6.Location = new System.Drawing.Point(3, 64);
			this.kryptonLabel6.Name = "kryptonLabel6";
			this.kryptonLabel6.Size = new System.Drawing.Size(35, 20);
			this.kryptonLabel6.TabIndex = 18;
			this.kryptonLabel6.Values.Text = "User";
			// 
			// kryptonLabel7
			// 
			this.kryptonLabel7.Location = new System.Drawing.Point(3, 38);
			this.kryptonLabel7.Name = "kryptonLabel7";
			this.kryptonLabel7.Size = new System.Drawing.Size(61, 20);
			this.kryptonLabel7.TabIndex = 17;
			this.kryptonLabel7.Values.Text = "Database";
			// 
			// kryptonLabel8
			// 
			this.kryptonLabel8.Location = new System.Drawing.Point(3, 12);
			this.kryptonLabel8.Name = "kryptonLabel8";
			this.kryptonLabel8.Size = new System.Drawing.Size(45, 20);
			this.kryptonLabel8.TabIndex = 16;
			this.kryptonLabel8.Values.Text = "Server";
			// 
			// kryptonGroupBoxSOURCE
			// 
			this.kryptonGroupBoxSOURCE.CaptionOverlap = 1D;
			this.kryptonGroupBoxSOURCE.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.TitleControl;
			this.kryptonGroupBoxSOURCE.Location = new System.Drawing.Point(1, 27);
			this.kryptonGroupBoxSOURCE.Margin = new System.Windows.Forms.Padding(0);
			this.kryptonGroupBoxSOURCE.Name = "kryptonGroupBoxSOURCE";
			this.kryptonGroupBoxSOURCE.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
			// 
			// kryptonGroupBoxSOURCE.Panel
			// 
			this.kryptonGroupBoxSOURCE.Panel.Controls.Add(this.tbSrcPwd);
			this.kryptonGroupBoxSOURCE.Panel.Controls.Add(this.tbSrcUser);
			this.kryptonGroupBoxSOURCE.Panel.Controls.Add(this.tbsrcBase);
			this.kryptonGroupBoxSOURCE.Panel.Controls.Add(this.checkedListBoxTables);
			this.kryptonGroupBoxSOURCE.Panel.Controls.Add(this.kryptonHeader1);
			this.kryptonGroupBoxSOURCE.Panel.Controls.Add(this.kryptonButtonSearchTables);
			this.kryptonGroupBoxSOURCE.Panel.Controls.Add(this.tbsrcServer);
			this.kryptonGroupBoxSOURCE.Panel.Controls.Add(this.kryptonLabel4);
			this.kryptonGroupBoxSOURCE.Panel.Controls.Add(this.kryptonLabel3);
			this.kryptonGroupBoxSOURCE.Panel.Controls.Add(this.kryptonLabel2);
			this.kryptonGroupBoxSOURCE.Panel.Controls.Add(this.kryptonLabel1);
			this.kryptonGroupBoxSOURCE.Size = new System.Drawing.Size(312, 490);
			this.kryptonGroupBoxSOURCE.TabIndex = 14;
			this.kryptonGroupBoxSOURCE.Values.Heading = "Base de données SOURCE";
			this.kryptonGroupBoxSOURCE.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonGroupBoxSOURCE.Values.Image")));
			// 
			// tbSrcPwd
			// 
			this.tbSrcPwd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.tbSrcPwd.Location = new System.Drawing.Point(62, 90);
			this.tbSrcPwd.Name = "tbSrcPwd";
			this.tbSrcPwd.Size = new System.Drawing.Size(220, 20);
			this.tbSrcPwd.TabIndex = 29;
			// 
			// tbSrcUser
			// 
			this.tbSrcUser.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.tbSrcUser.Location = new System.Drawing.Point(62, 64);
			this.tbSrcUser.Name = "tbSrcUser";
			this.tbSrcUser.Size = new System.Drawing.Size(220, 20);
			this.tbSrcUser.TabIndex = 28;
			// 
			// tbsrcBase
			// 
			this.tbsrcBase.Location = new System.Drawing.Point(62, 38);
			this.tbsrcBase.Name = "tbsrcBase";
			this.tbsrcBase.Size = new System.Drawing.Size(220, 20);
			this.tbsrcBase.TabIndex = 27;
			// 
			// checkedListBoxTables
			// 
			this.checkedListBoxTables.BackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.InputControlStandalone;
			this.checkedListBoxTables.BorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.ControlGroupBox;
			this.checkedListBoxTables.CheckOnClick = true;
			this.checkedListBoxTables.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.checkedListBoxTables.KryptonContextMenu = this.kryptonContextMenuTables;
			this.checkedListBoxTables.Location = new System.Drawing.Point(0, 237);
			this.checkedListBoxTables.Name = "checkedListBoxTables";
			this.checkedListBoxTables.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
			this.checkedListBoxTables.Size = new System.Drawing.Size(308, 222);
			this.checkedListBoxTables.TabIndex = 26;
			// 
			// kryptonHeader1
			// 
			this.kryptonHeader1.AutoSize = false;
			this.kryptonHeader1.Location = new System.Drawing.Point(0, 177);
			this.kryptonHeader1.Name = "kryptonHeader1";
			this.kryptonHeader1.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
			this.kryptonHeader1.Size = new System.Drawing.Size(308, 31);
			this.kryptonHeader1.TabIndex = 23;
			this.kryptonHeader1.Values.Description = "Sélection";
			this.kryptonHeader1.Values.Heading = "Tables disponibles";
			this.kryptonHeader1.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader1.Values.Image")));
			// 
			// kryptonButtonSearchTables
			// 
			this.kryptonButtonSearchTables.AutoSize = true;
			this.kryptonButtonSearchTables.Location = new System.Drawing.Point(162, 129);
			this.kryptonButtonSearchTables.Name = "kryptonButtonSearchTables";
			this.kryptonButtonSearchTables.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2010Silver;
			this.kryptonButtonSearchTables.Size = new System.Drawing.Size(120, 28);
			this.kryptonButtonSearchTables.TabIndex = 21;
			this.kryptonButtonSearchTables.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonButtonSearchTables.Values.Image")));
			this.kryptonButtonSearchTables.Values.Text = "Chercher Tables";
			this.kryptonButtonSearchTables.Click += new System.EventHandler(this.SearchTables_Click);
			// 
			// tbsrcServer
			// 
			this.tbsrcServer.Location = new System.Drawing.Point(62, 12);
			this.tbsrcServer.Name = "tbsrcServer";
			this.tbsrcServer.Size = new System.Drawing.Size(220, 20);
			this.tbsrcServer.TabIndex = 20;
			// 
			// kryptonLabel4
			// 
			this.kryptonLabel4.Location = new System.Drawing.Point(3, 90);
			this.kryptonLabel4.Name = "kryptonLabel4";
			this.kryptonLabel4.Size = new System.Drawing.Size(62, 20);
			this.kryptonLabel4.TabIndex = 19;
			this.kryptonLabel4.Values.Text = "Password";
			// 
			// kryptonLabel3
			// 
			this.kryptonLabel3.Location = new System.Drawing.Point(4, 64);
			this.kryptonLabel3.Name = "kryptonLabel3";
			this.kryptonLabel3.Size = new System.Drawing.Size(35, 20);
			this.kryptonLabel3.TabIndex = 18;
			this.kryptonLabel3.Values.Text = "User";
			// 
			// kryptonLabel2
			// 
			this.kryptonLabel2.Location = new System.Drawing.Point(3, 38);
			this.kryptonLabel2.Name = "kryptonLabel2";
			this.kryptonLabel2.Size = new System.Drawing.Size(61, 20);
			this.kryptonLabel2.TabIndex = 17;
			this.kryptonLabel2.Values.Text = "Database";
			// 
			// kryptonLabel1
			// 
			this.kryptonLabel1.Location = new System.Drawing.Point(3, 12);
			this.kryptonLabel1.Name = "kryptonLabel1";
			this.kryptonLabel1.Size = new System.Drawing.Size(45, 20);
			this.kryptonLabel1.TabIndex = 16;
			this.kryptonLabel1.Values.Text = "Server";
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(635, 565);
			this.Controls.Add(this.kryptonPanelMain);
			this.Controls.Add(this.kryptonPanelBottom);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMainFormClosing);
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanelBottom)).EndInit();
			this.kryptonPanelBottom.ResumeLayout(false);
			this.kryptonPanelBottom.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanelMain)).EndInit();
			this.kryptonPanelMain.ResumeLayout(false);
			this.kryptonPanelMain.PerformLayout();
			this.menuStripMain.ResumeLayout(false);
			this.menuStripMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBoxDEST.Panel)).EndInit();
			this.kryptonGroupBoxDEST.Panel.ResumeLayout(false);
			this.kryptonGroupBoxDEST.Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBoxDEST)).EndInit();
			this.kryptonGroupBoxDEST.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBoxSOURCE.Panel)).EndInit();
			this.kryptonGroupBoxSOURCE.Panel.ResumeLayout(false);
			this.kryptonGroupBoxSOURCE.Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBoxSOURCE)).EndInit();
			this.kryptonGroupBoxSOURCE.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		#region Propriétés utiles
		/// <summary>
		/// ADO.NET connection strings built from the text boxes with a packet size of 4096. Src
		/// feeds the source reader, and Dest feeds the drop command and the bulk copy.
		/// </summary>
		private string Src = "";
		private string Dest = "";
		#endregion
		
		#region "Execution de la copie de tables"
		void CopyTables_Click(object sender, EventArgs e)
		{
			this.copytables();
		}
		 
		/// <summary>
		/// Writes to the console, not to the log box. It fires every NotifyAfter rows, so a
		/// 1,200-row table prints 500 and then 1000.
		/// </summary>
		static void c_SqlRowsCopied(object sender, SqlRowsCopiedEventArgs e)
		{
		   Console.WriteLine(" -- copied {0} rows ...", e.RowsCopied);
		}
		 
		void copytables(){
						
			// SqlConnectionStringBuilder escapes each typed value, so a password holding ';' does
			// not split the connection string.
			this.Src = new SqlConnectionStringBuilder { DataSource = tbsrcServer.Text, InitialCatalog = tbsrcBase.Text, UserID = tbSrcUser.Text, Password = tbSrcPwd.Text, PacketSize = 4096 }.ConnectionString;
			this.Dest = new SqlConnectionStringBuilder { DataSource = tbDestServer.Text, InitialCatalog = tbDestBase.Text, UserID = tbDestUser.Text, Password = tbDestPwd.Text, PacketSize = 4096 }.ConnectionString;
			// Passing a login and a password makes this connection use SQL Server authentication
			// rather than Windows authentication.
			consrc = new ServerConnection(tbsrcServer.Text, tbSrcUser.Text, tbSrcPwd.Text);
			servsrc = new Server(consrc);
			mydbsrc = servsrc.Databases[tbsrcBase.Text];

			condest = new ServerConnection(tbDestServer.Text, tbDestUser.Text, tbDestPwd.Text);
			servdest = new Server(condest);
			mydbdest = servdest.Databases[tbDestBase.Text];
		
			richTextBoxLogs.Text = "";
			// Lets the cleared log repaint before the long copy blocks the UI thread.
			Application.DoEvents();
			
			// Rows go to the server in batches of 500, and the rows-copied event fires after every
			// 500 rows.
			int BATCH_SIZE = 500;
			int BATCH_NOTIFY = 500;	
		
			// KeepIdentity writes the source identity values instead of generating new ones, and
			// TableLock takes a bulk update lock. This single bulk copy opens its own connection
			// from Dest and is reused for every table; only its destination name changes.
			SqlBulkCopy sbc = new SqlBulkCopy(
						Dest,
						SqlBulkCopyOptions.KeepIdentity | 
						SqlBulkCopyOptions.TableLock);
									  
			SqlConnection sourceconn = new SqlConnection(Src);
			sourceconn.Open();
			
			SqlConnection destconn = new SqlConnection(Dest);
			try
			{
				// The copy button stays off until the copy ends, so a click taken in by DoEvents does
				// not start a second copy into the tables being copied.
				buttonGo.Enabled = false;
				destconn.Open();
		
				// DROP TABLE cannot take its table name as a parameter. The bracketed name is
				// therefore spliced into the text, while the same name goes to OBJECT_ID as a
				// parameter. Type 'U' limits the match to user tables.
				string SupprimerTableSQL ="IF  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(@nomTable) AND type in (N'U')) DROP TABLE #TABLE#";
				string CreerTableSQL = "";
				DBObject dbobj = null;
				sbc.SqlRowsCopied +=new SqlRowsCopiedEventHandler(c_SqlRowsCopied);
				progressBar1.Minimum=0;
				// The maximum equals the number of checked tables. The bar moves before each copy,
				// so with 4 tables it shows 1/4 while the first table is being copied.
				progressBar1.Maximum=checkedListBoxTables.CheckedItems.Count;
				foreach(Table tbi in checkedListBoxTables.CheckedItems)
				{
					progressBar1.Increment(1);
					progressBar1.Update();
				
					string tbinfo = tbi.ToString();
					// The table is found by its name and schema in the source database, and its script
					// from DBObject is run on the destination through SMO before any rows are copied.
					dbobj = new DBObject(mydbsrc.Tables[tbi.Name, tbi.Schema]);
					// Definition is read only after GenerateScript has run for this table.
					dbobj.GenerateScript();
					CreerTableSQL = dbobj.Definition;

					// Brackets the schema and the name and doubles any closing bracket inside them,
					// so "a]b" in dbo becomes "[dbo].[a]]b]" and is read as one identifier.
					string nomTable = "[" + tbi.Schema.Replace("]", "]]") + "].[" + tbi.Name.Replace("]", "]]") + "]";

					//effacer la table destination si elle existe
					SqlCommand syscmd = new SqlCommand(SupprimerTableSQL.Replace("#TABLE#",nomTable));
					syscmd.Parameters.AddWithValue("@nomTable", nomTable);
					syscmd.Connection = destconn;
					syscmd.CommandType=System.Data.CommandType.Text;
					// The drop runs through ADO.NET on destconn, while the create runs through SMO
					// on mydbdest's own connection.
					syscmd.ExecuteNonQuery();
				
					//creer la table destination
					mydbdest.ExecuteNonQuery(CreerTableSQL);
				
					// With no column mappings set, the bulk copy matches columns by position. So
					// the recreated table must keep the source column order that select * returns.
					SqlCommand myCommand = new SqlCommand(string.Format("select * from {0}",nomTable));
					myCommand.Connection = sourceconn;
					myCommand.CommandType=System.Data.CommandType.Text;
					
					// The reader is closed before the next table, because sourceconn carries one
					// open reader at a time.
					SqlDataReader reader = myCommand.ExecuteReader();
					sbc.BatchSize = BATCH_SIZE;
					sbc.DestinationTableName = nomTable;
					sbc.NotifyAfter = BATCH_NOTIFY;
					sbc.WriteToServer(reader);
					reader.Close();
				
					// Adds one log line per copied table, and DoEvents repaints the log between
					// tables.
					richTextBoxLogs.Text = richTextBoxLogs.Text + "Table '" + tbinfo + "' copiée.\r\n";
					Application.DoEvents();
				}
			}
			finally
			{
				// Runs whether the loop ends normally or throws, closing both connections and the
				// bulk copy and turning the button back on. If an exception propagates, the
				// completion message below is not shown.
				sourceconn.Close();
				destconn.Close();
				sbc.Close();
				buttonGo.Enabled = true;
			}
		
			richTextBoxLogs.Text = richTextBoxLogs.Text + "Processus terminé.\r\n";
			Application.DoEvents();
			MessageBox.Show("Processus terminé.");
		}
		#endregion
		
		#region "Rechercher des tables"
		void SearchTables_Click(object sender, EventArgs e)
		{
			// Builds the same strings and SMO objects as the copy does, so a later copy starts
			// from the values typed at that moment.
			this.Src = new SqlConnectionStringBuilder { DataSource = tbsrcServer.Text, InitialCatalog = tbsrcBase.Text, UserID = tbSrcUser.Text, Password = tbSrcPwd.Text, PacketSize = 4096 }.ConnectionString;
			this.Dest = new SqlConnectionStringBuilder { DataSource = tbDestServer.Text, InitialCatalog = tbDestBase.Text, UserID = tbDestUser.Text, Password = tbDestPwd.Text, PacketSize = 4096 }.ConnectionString;
			consrc = new ServerConnection(tbsrcServer.Text, tbSrcUser.Text, tbSrcPwd.Text);
			servsrc = new Server(consrc);
			mydbsrc = servsrc.Databases[tbsrcBase.Text];

			condest = new ServerConnection(tbDestServer.Text, tbDestUser.Text, tbDestPwd.Text);
			servdest = new Server(condest);
			mydbdest = servdest.Databases[tbDestBase.Text];
			
			// Clearing first keeps repeated searches from listing a table twice.
			checkedListBoxTables.Items.Clear();			
			
			// Each SMO Table object goes into the list as is; the copy later reads its Name and
			// Schema.
			foreach(Table tb in mydbsrc.Tables)
			{
				// The table itself is listed, so the copy keeps its schema.
				checkedListBoxTables.Items.Add(tb);
			}
			
			richTextBoxLogs.Clear();
			// A search turns the copy button on, even when the source has no tables.
			buttonGo.Enabled =true;
		}
		
		#endregion
		
		#region "Tout cocher / Tout décocher"
		/// <summary>
		/// Runs from the context-menu command and checks each listed table by index.
		/// </summary>
		void btnToutCocher_Click(object sender, System.EventArgs e)
		{
			for (int i = 0; i < checkedListBoxTables.Items.Count; i++)
			{
				checkedListBoxTables.SetItemChecked (i,true);
			}
		}
		
		void btnToutDecocher_Click(object sender, System.EventArgs e)
		{
			for (int i = 0; i < checkedListBoxTables.Items.Count; i++)
			{
				checkedListBoxTables.SetItemChecked (i,false);
			}
		}
		#endregion
		
		#region "Gestionnaire de configuration"
		
		/// <summary>
		/// The choice dialog is shown only when at least one configuration exists. On OK the eight
		/// fields are filled from the chosen row, the SMO handles are set to null, and the table
		/// list and log are cleared, so tables found under the previous settings cannot be copied.
		/// </summary>
		void MenuChargerClick(object sender, EventArgs e)
		{
			
			FormChoixConfig c = new FormChoixConfig();
			c._ParentForm = this;
			c.Init();
			
			if (_configuration.GetConfigs().Rows.Count > 0)
			{
				if (c.ShowDialog()==DialogResult.OK)
				{
					string selConfig = c.SelectedValue;
					DataRow drConfig = _configuration.GetConfig(selConfig);
					
					tbsrcServer.Text = drConfig["fromServer"].ToString();
					tbsrcBase.Text = drConfig["fromDatabase"].ToString();
					tbSrcUser.Text = drConfig["fromUser"].ToString();
					tbSrcPwd.Text = drConfig["fromPassword"].ToString();
					
					tbDestServer.Text = drConfig["toServer"].ToString();
					tbDestBase.Text = drConfig["toDatabase"].ToString();
					tbDestUser.Text = drConfig["toUser"].ToString();
					tbDestPwd.Text = drConfig["toPassword"].ToString();
					
					consrc=null;
					servsrc=null;
					mydbsrc=null;

					condest=null;
					servdest=null;
					mydbdest=null;
					
					checkedListBoxTables.Items.Clear();
					richTextBoxLogs.Clear();
				}

			}
			else
			{
				KryptonMessageBox.Show("Veuillez créer au minimum une configuration ...");
			}
		}
		
		/// <summary>
		/// Saves all eight current text box values, passwords included, under the name entered in
		/// the dialog.
		/// </summary>
		void MenuSauverClick(object sender, EventArgs e)
		{
			FormSaveConfig frmsave = new FormSaveConfig();
			frmsave._ParentForm = this;
			if (frmsave.ShowDialog()==DialogResult.OK)
			{
				string szname = frmsave.NewConfigName;
				_configuration.AddConfig(szname,tbsrcServer.Text,tbsrcBase.Text,tbSrcUser.Text,tbSrcPwd.Text,tbDestServer.Text,tbDestBase.Text,tbDestUser.Text,tbDestPwd.Text);
				KryptonMessageBox.Show("La configuration actuelle a été sauvegardée sous le nom de '"+szname+"' ...");
			}
		}
		#endregion
		
		/// <summary>
		/// Closes the configuration store when the form closes and drops the reference to it.
		/// </summary>
		void FormMainFormClosing(object sender, FormClosingEventArgs e)
		{
			_configuration.Fermer();
			_configuration = null;
		}
		#region variables kryptonforms
		private NotifyIcon notifyIcon1;
		public KryptonContextMenu kryptonContextMenuTables;
		private KryptonContextMenuItems kryptonContextMenuItems4;
		private KryptonContextMenuLinkLabel kryptonContextMenuLinkLabel1;
		private KryptonCommand kryptonCommandAllSelect;
		private KryptonContextMenuLinkLabel kryptonContextMenuLinkLabel2;
		private KryptonCommand kryptonCommandAllUnselect;
		private KryptonPanel kryptonPanelBottom;
		private ProgressBar progressBar1;
		private KryptonButton buttonGo;
		private KryptonContextMenuItems kryptonContextMenuItems1;
		private KryptonContextMenuItems kryptonContextMenuItems2;
		private KryptonContextMenuHeading kryptonContextMenuHeading1;
		private KryptonContextMenuItems kryptonContextMenuItems3;
		private KryptonContextMenuItem kryptonContextMenuItem1;
		private KryptonPanel kryptonPanelMain;
		private KryptonHeader kryptonHeader1;
		private KryptonGroupBox kryptonGroupBoxSOURCE;
		private KryptonGroupBox kryptonGroupBoxDEST;
		private KryptonLabel kryptonLabel8;
		private KryptonLabel kryptonLabel7;
		private KryptonLabel kryptonLabel6;
		private KryptonLabel kryptonLabel5;
		private KryptonLabel kryptonLabel4;
		private KryptonLabel kryptonLabel3;
		private KryptonLabel kryptonLabel2;
		private KryptonLabel kryptonLabel1;
		private ToolStripMenuItem menuSauver;
		private ToolStripMenuItem menuCharger;
		private ToolStripMenuItem menuConfig;
		private KryptonRichTextBox richTextBoxLogs;
		private KryptonTextBox tbSrcUser;
		private KryptonTextBox tbsrcServer;
		private KryptonTextBox tbDestUser;
		private KryptonTextBox tbDestPwd;
		private KryptonTextBox tbDestServer;
		private KryptonTextBox tbsrcBase;
		private KryptonTextBox tbDestBase;
		private KryptonCheckedListBox checkedListBoxTables;
		private KryptonButton kryptonButtonSearchTables;
		private KryptonTextBox tbSrcPwd;
		#endregion
	}
}
