namespace dotSqlCopy
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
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
			this.kryptonContextMenuItems1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
			this.kryptonContextMenuItems2 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
			this.kryptonContextMenuHeading1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading();
			this.kryptonContextMenuItems3 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
			this.kryptonContextMenuItem1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
			this.menuStripMain = new System.Windows.Forms.MenuStrip();
			this.menuConfig = new System.Windows.Forms.ToolStripMenuItem();
			this.menuCharger = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSauver = new System.Windows.Forms.ToolStripMenuItem();
			this.aProposToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.kryptonPanelBottom = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.buttonGo = new ComponentFactory.Krypton.Toolkit.KryptonButton();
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
			this.menuStripMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanelBottom)).BeginInit();
			this.kryptonPanelBottom.SuspendLayout();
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
			this.kryptonContextMenuTables.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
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
			// kryptonContextMenuHeading1
			// 
			this.kryptonContextMenuHeading1.ExtraText = "";
			// 
			// kryptonContextMenuItem1
			// 
			this.kryptonContextMenuItem1.Text = "Menu Item";
			// 
			// menuStripMain
			// 
			this.menuStripMain.BackColor = System.Drawing.Color.Transparent;
			this.menuStripMain.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.menuConfig,
									this.aProposToolStripMenuItem});
			this.menuStripMain.Location = new System.Drawing.Point(0, 0);
			this.menuStripMain.Name = "menuStripMain";
			this.menuStripMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.menuStripMain.Size = new System.Drawing.Size(635, 24);
			this.menuStripMain.TabIndex = 21;
			this.menuStripMain.Text = "Configuration";
			// 
			// menuConfig
			// 
			this.menuConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.menuConfig.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.menuCharger,
									this.menuSauver});
			this.menuConfig.ForeColor = System.Drawing.Color.Black;
			this.menuConfig.Name = "menuConfig";
			this.menuConfig.Size = new System.Drawing.Size(98, 20);
			this.menuConfig.Text = "Configurations";
			this.menuConfig.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
			this.menuSauver.Size = new System.Drawing.Size(139, 22);
			this.menuSauver.Text = "Sauvegarder";
			this.menuSauver.Click += new System.EventHandler(this.MenuSauverClick);
			// 
			// aProposToolStripMenuItem
			// 
			this.aProposToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.aProposToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.aProposToolStripMenuItem.Name = "aProposToolStripMenuItem";
			this.aProposToolStripMenuItem.Size = new System.Drawing.Size(79, 20);
			this.aProposToolStripMenuItem.Text = "A propos ...";
			this.aProposToolStripMenuItem.Click += new System.EventHandler(this.AProposToolStripMenuItemClick);
			// 
			// kryptonPanelBottom
			// 
			this.kryptonPanelBottom.Controls.Add(this.progressBar1);
			this.kryptonPanelBottom.Controls.Add(this.buttonGo);
			this.kryptonPanelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.kryptonPanelBottom.Location = new System.Drawing.Point(0, 523);
			this.kryptonPanelBottom.Name = "kryptonPanelBottom";
			this.kryptonPanelBottom.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
			this.kryptonPanelBottom.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
			this.kryptonPanelBottom.Size = new System.Drawing.Size(635, 42);
			this.kryptonPanelBottom.TabIndex = 19;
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
			this.buttonGo.Values.Image = ((System.Drawing.Image)(resources.GetObject("buttonGo.Values.Image")));
			this.buttonGo.Values.Text = "Lancer la copie ...";
			this.buttonGo.AutoSize = true;
			this.buttonGo.Location = new System.Drawing.Point(12, 7);
			this.buttonGo.Name = "buttonGo";
			this.buttonGo.Size = new System.Drawing.Size(128, 28);
			this.buttonGo.TabIndex = 4;
			this.buttonGo.Click += new System.EventHandler(this.CopyTables_Click);
			// 
			// kryptonGroupBoxDEST
			// 
			this.kryptonGroupBoxDEST.CaptionOverlap = 1.0;
			this.kryptonGroupBoxDEST.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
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
			this.kryptonGroupBoxDEST.TabIndex = 20;
			this.kryptonGroupBoxDEST.Values.Heading = "Base de données DESTINATION";
			this.kryptonGroupBoxDEST.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonGroupBoxDEST.Values.Image")));
			// 
			// richTextBoxLogs
			// 
			this.richTextBoxLogs.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.richTextBoxLogs.Location = new System.Drawing.Point(0, 151);
			this.richTextBoxLogs.Name = "richTextBoxLogs";
			this.richTextBoxLogs.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2010Blue;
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
			this.tbDestPwd.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2010Blue;
			this.tbDestPwd.Size = new System.Drawing.Size(218, 20);
			this.tbDestPwd.TabIndex = 23;
			// 
			// tbDestUser
			// 
			this.tbDestUser.Location = new System.Drawing.Point(62, 64);
			this.tbDestUser.Name = "tbDestUser";
			this.tbDestUser.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2010Blue;
			this.tbDestUser.Size = new System.Drawing.Size(218, 20);
			this.tbDestUser.TabIndex = 22;
			// 
			// tbDestBase
			// 
			this.tbDestBase.Location = new System.Drawing.Point(62, 38);
			this.tbDestBase.Name = "tbDestBase";
			this.tbDestBase.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2010Blue;
			this.tbDestBase.Size = new System.Drawing.Size(218, 20);
			this.tbDestBase.TabIndex = 21;
			// 
			// tbDestServer
			// 
			this.tbDestServer.Location = new System.Drawing.Point(62, 12);
			this.tbDestServer.Name = "tbDestServer";
			this.tbDestServer.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2010Blue;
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
			this.kryptonGroupBoxSOURCE.CaptionOverlap = 1.0;
			this.kryptonGroupBoxSOURCE.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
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
			this.kryptonGroupBoxSOURCE.TabIndex = 18;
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
			this.checkedListBoxTables.BackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlAlternate;
			this.checkedListBoxTables.BorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.ControlAlternate;
			this.checkedListBoxTables.CheckOnClick = true;
			this.checkedListBoxTables.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.checkedListBoxTables.KryptonContextMenu = this.kryptonContextMenuTables;
			this.checkedListBoxTables.Location = new System.Drawing.Point(0, 214);
			this.checkedListBoxTables.Name = "checkedListBoxTables";
			this.checkedListBoxTables.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
			this.checkedListBoxTables.Size = new System.Drawing.Size(308, 245);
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
			this.kryptonButtonSearchTables.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonButtonSearchTables.Values.Image")));
			this.kryptonButtonSearchTables.Values.Text = "Chercher Tables";
			this.kryptonButtonSearchTables.AutoSize = true;
			this.kryptonButtonSearchTables.Location = new System.Drawing.Point(162, 129);
			this.kryptonButtonSearchTables.Name = "kryptonButtonSearchTables";
			this.kryptonButtonSearchTables.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2010Blue;
			this.kryptonButtonSearchTables.Size = new System.Drawing.Size(120, 28);
			this.kryptonButtonSearchTables.TabIndex = 21;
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
			this.Controls.Add(this.menuStripMain);
			this.Controls.Add(this.kryptonPanelBottom);
			this.Controls.Add(this.kryptonGroupBoxDEST);
			this.Controls.Add(this.kryptonGroupBoxSOURCE);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormMain";
			this.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMainFormClosing);
			this.menuStripMain.ResumeLayout(false);
			this.menuStripMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanelBottom)).EndInit();
			this.kryptonPanelBottom.ResumeLayout(false);
			this.kryptonPanelBottom.PerformLayout();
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
			this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.ToolStripMenuItem aProposToolStripMenuItem;
		private System.Windows.Forms.MenuStrip menuStripMain;
		private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButtonSearchTables;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbSrcPwd;
		private ComponentFactory.Krypton.Toolkit.KryptonCommand kryptonCommandAllUnselect;
		private ComponentFactory.Krypton.Toolkit.KryptonCommand kryptonCommandAllSelect;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckedListBox checkedListBoxTables;
		private ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem kryptonContextMenuItem1;
		private ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems kryptonContextMenuItems3;
		private ComponentFactory.Krypton.Toolkit.KryptonContextMenuLinkLabel kryptonContextMenuLinkLabel2;
		private ComponentFactory.Krypton.Toolkit.KryptonContextMenuLinkLabel kryptonContextMenuLinkLabel1;
		private ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems kryptonContextMenuItems4;
		public ComponentFactory.Krypton.Toolkit.KryptonContextMenu kryptonContextMenuTables;
		private ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading kryptonContextMenuHeading1;
		private ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems kryptonContextMenuItems2;
		private ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems kryptonContextMenuItems1;
		private ComponentFactory.Krypton.Toolkit.KryptonHeader kryptonHeader1;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanelBottom;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox kryptonGroupBoxSOURCE;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox kryptonGroupBoxDEST;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel8;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel7;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel6;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel5;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel4;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel3;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.ToolStripMenuItem menuSauver;
        private System.Windows.Forms.ToolStripMenuItem menuCharger;
        private System.Windows.Forms.ToolStripMenuItem menuConfig;
        private ComponentFactory.Krypton.Toolkit.KryptonButton buttonGo;
        private ComponentFactory.Krypton.Toolkit.KryptonRichTextBox richTextBoxLogs;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbSrcUser;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbsrcServer;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbDestUser;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbDestPwd;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbDestServer;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbsrcBase;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbDestBase;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
    }
}
