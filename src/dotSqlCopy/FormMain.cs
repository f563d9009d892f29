/*
 * Lets the user copy chosen tables from a source SQL Server database to a destination one. The
 * search button builds SMO objects from the eight text boxes and lists the source tables as
 * checkable items. The copy button rebuilds those objects, then works through each checked table
 * in turn: drop it on the destination, recreate it from a generated script, and stream its rows
 * across with SqlBulkCopy. The SMO fields are shared by both buttons and are cleared when a saved
 * configuration is loaded, so a search must come before a copy. Named configurations are saved and
 * loaded through MainConfig.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;

namespace dotSqlCopy
{
	public partial class FormMain : ComponentFactory.Krypton.Toolkit.KryptonForm
	{
		/// <summary>
		/// SMO handles for each side. mydbsrc supplies the table definitions to script, and
		/// mydbdest runs the create scripts.
		/// </summary>
		ServerConnection consrc=null;
		Server servsrc = null;
		Database mydbsrc = null;
		ServerConnection condest=null;
		Server servdest = null;
		Database mydbdest = null;
		
		/// <summary>
		/// Created in the constructor and released in FormMainFormClosing through Fermer, after
		/// which the field is null.
		/// </summary>
		public MainConfig _configuration = null;
		
		/// <summary>
		/// ADO.NET connection strings for the bulk copy, rebuilt from the text boxes with a packet
		/// size of 4096 bytes.
		/// </summary>
		private string Src="";
		private string Dest="";
		
		public FormMain()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			_configuration = new MainConfig();
		}
		
		void CopyTables_Click(object sender, EventArgs e)
		{
			this.copytables();
		}
		
		/// <summary>
		/// Raised every NotifyAfter (500) rows within one WriteToServer call, so a 1,200-row table
		/// writes two lines to the console, not to the log box.
		/// </summary>
		static void c_SqlRowsCopied(object sender, SqlRowsCopiedEventArgs e)
		{
			System.Console.WriteLine(" -- copied {0} rows ...", e.RowsCopied);
		}
		
		/// <summary>
		/// Reads the current text boxes again rather than relying on the last search, so edits made
		/// after searching take effect for the SMO objects and connection strings.
		/// </summary>
		private void copytables()
		{
			this.Src = new SqlConnectionStringBuilder { DataSource = tbsrcServer.Text, InitialCatalog = tbsrcBase.Text, UserID = tbSrcUser.Text, Password = tbSrcPwd.Text, PacketSize = 4096 }.ConnectionString;
			this.Dest = new SqlConnectionStringBuilder { DataSource = tbDestServer.Text, InitialCatalog = tbDestBase.Text, UserID = tbDestUser.Text, Password = tbDestPwd.Text, PacketSize = 4096 }.ConnectionString;
			consrc = new ServerConnection(tbsrcServer.Text, tbSrcUser.Text, tbSrcPwd.Text);
			servsrc = new Server(consrc);
			mydbsrc = servsrc.Databases[tbsrcBase.Text];
			condest = new ServerConnection(tbDestServer.Text, tbDestUser.Text, tbDestPwd.Text);
			servdest = new Server(condest);
			mydbdest = servdest.Databases[tbDestBase.Text];
			
			// DoEvents repaints the cleared log before the blocking loop starts.
			richTextBoxLogs.Text = "";
			Application.DoEvents();
			
			int NotifyAfter = 500;
			int BatchSize = 500;
			// KeepIdentity writes the source identity values instead of letting the destination
			// generate new ones, and TableLock locks each destination table for the copy.
			SqlBulkCopy bulkCopy = new SqlBulkCopy(Dest,SqlBulkCopyOptions.KeepIdentity | SqlBulkCopyOptions.TableLock );
			
			SqlConnection srcconn = new SqlConnection(Src);
			srcconn.Open();
			SqlConnection destconn = new SqlConnection(Dest);
			try
			{
				// The copy button stays off until the copy ends, so a click taken in by DoEvents does
				// not start a second copy into the tables being copied.
				buttonGo.Enabled = false;
				destconn.Open();
			
				// The drop runs only when OBJECT_ID finds a user table (type U) under that name, so a
				// first copy into an empty destination does not fail here. The lookup, the SELECT and
				// the bulk copy all name the table with its schema.
				string dropTable = "IF  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(@tableName) AND type in (N'U')) DROP TABLE #TABLE#";
				string script = "";
			
				DBObject o = null;
				bulkCopy.SqlRowsCopied += new SqlRowsCopiedEventHandler(c_SqlRowsCopied);
			
				progressBar1.Minimum = 0;
				// The bar is advanced before each table, so with 4 checked tables it shows 1/4
				// while the first table is copied.
				progressBar1.Maximum = checkedListBoxTables.CheckedItems.Count;
			
				// Each item is an SMO Table placed in the list by SearchTables_Click.
				foreach (Table table in checkedListBoxTables.CheckedItems)
				{
					progressBar1.Increment(1);
					progressBar1.Update();
				
					string s = table.ToString();
				
					// The definition comes from the source table found by name and schema. Its
					// Definition text is the script replayed on the destination.
					o = new DBObject(mydbsrc.Tables[table.Name, table.Schema]);
					o.GenerateScript();
				
					script = o.Definition;
				
					// Closing brackets are doubled so a schema or table name containing ']' stays
					// inside the [..] quoting of the DROP, SELECT, OBJECT_ID and bulk copy text.
					string quotedName = "[" + table.Schema.Replace("]", "]]") + "].[" + table.Name.Replace("]", "]]") + "]";
					// For schema dbo and table a]b, quotedName is [dbo].[a]]b]. It is spliced into
					// the DROP text and also passed as the OBJECT_ID argument.
					SqlCommand dropCommand = new SqlCommand(dropTable.Replace("#TABLE#", quotedName));
					dropCommand.Parameters.AddWithValue("@tableName", quotedName);
					dropCommand.Connection = destconn;
					dropCommand.CommandType = CommandType.Text;
					dropCommand.ExecuteNonQuery();
					// Runs through SMO's own connection, not destconn. It must follow the drop, or
					// creating a table that already exists fails.
					mydbdest.ExecuteNonQuery(script);
					
					
					SqlCommand selectCommand = new SqlCommand(string.Format("select * from {0}", quotedName));
					selectCommand.Connection = srcconn;
					selectCommand.CommandType = CommandType.Text;
					
					// The reader holds srcconn until it is closed below, so the next table's
					// SELECT can run on the same connection.
					SqlDataReader reader = selectCommand.ExecuteReader();
					
					
					bulkCopy.BatchSize = BatchSize;
					bulkCopy.DestinationTableName = quotedName;
					bulkCopy.NotifyAfter = NotifyAfter;
					// With no column mappings, columns match by position. That lines up because
					// the destination table was just created from the source definition.
					bulkCopy.WriteToServer(reader);
					
					reader.Close();
					richTextBoxLogs.Text += "Table '" + s + "' copiée.\r\n";
					Application.DoEvents();
				
				}
			}
			finally
			{
				srcconn.Close();
				destconn.Close();
				bulkCopy.Close();
				buttonGo.Enabled = true;
			}
			// Reached only if the loop finished without an exception.
			richTextBoxLogs.Text += "Processus terminé.\r\n";
			Application.DoEvents();
			MessageBox.Show("Processus terminé.");
		}
		
		void SearchTables_Click(object sender, EventArgs e)
		{
			this.Src = new SqlConnectionStringBuilder { DataSource = tbsrcServer.Text, InitialCatalog = tbsrcBase.Text, UserID = tbSrcUser.Text, Password = tbSrcPwd.Text, PacketSize = 4096 }.ConnectionString;
			this.Dest = new SqlConnectionStringBuilder { DataSource = tbDestServer.Text, InitialCatalog = tbDestBase.Text, UserID = tbDestUser.Text, Password = tbDestPwd.Text, PacketSize = 4096 }.ConnectionString;
			consrc = new ServerConnection(tbsrcServer.Text, tbSrcUser.Text, tbSrcPwd.Text);
			servsrc = new Server(consrc);
			mydbsrc = servsrc.Databases[tbsrcBase.Text];
			condest = new ServerConnection(tbDestServer.Text, tbDestUser.Text, tbDestPwd.Text);
			servdest = new Server(condest);
			mydbdest = servdest.Databases[tbDestBase.Text];
			// Clearing the list first keeps tables from a previous search from being listed twice.
			checkedListBoxTables.Items.Clear();
			
			foreach (var t in mydbsrc.Tables)
			{
				// The table itself is listed, so the copy keeps its schema.
				checkedListBoxTables.Items.Add(t);
			}
			richTextBoxLogs.Clear();
			buttonGo.Enabled = true;
		}
		
		void btnToutCocher_Click(object sender, EventArgs e)
		{
			// Runs from the table list's context menu command, and checks every listed table.
			for (int k = 0; k < checkedListBoxTables.Items.Count; k++) checkedListBoxTables.SetItemChecked(k, true);
		}
		
		void btnToutDecocher_Click(object sender, EventArgs e)
		{
			for (int k = 0; k < checkedListBoxTables.Items.Count; k++) checkedListBoxTables.SetItemChecked(k, false);
		}
		
		void MenuChargerClick(object sender, EventArgs e)
		{
			FormChoixConfig choix = new FormChoixConfig();
			choix._ParentForm = this;
			choix.Init();
			
			// The chooser opens only if at least one configuration is saved.
			if (_configuration.GetConfigs().Rows.Count > 0)
			{
				if (choix.ShowDialog() == DialogResult.OK)
				{
					string configName = choix.SelectedValue;
					
					System.Data.DataRow c = _configuration.GetConfig(configName);
					this.tbsrcServer.Text = c["fromServer"].ToString();
					this.tbsrcBase.Text = c["fromDatabase"].ToString();
					this.tbSrcUser.Text = c["fromUser"].ToString();
					this.tbSrcPwd.Text = c["fromPassword"].ToString();
					
					this.tbDestServer.Text = c["toServer"].ToString();
					this.tbDestBase.Text = c["toDatabase"].ToString();
					this.tbDestUser.Text = c["toUser"].ToString();
					this.tbDestPwd.Text = c["toPassword"].ToString();
					
					// The SMO objects and listed tables belonged to the previous servers, so they
					// are dropped and a new search is needed before copying.
					consrc = null;
					servsrc = null;
					mydbsrc = null;
					condest = null;
					servdest = null;
					mydbdest = null;
					this.checkedListBoxTables.Items.Clear();
					this.richTextBoxLogs.Clear();
				}
			}
			else
			{
				ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show("Veuillez créer au minimum une configuration ...");
			}
		}
		
		void MenuSauverClick(object sender, EventArgs e)
		{
			FormSaveConfig saveForm = new FormSaveConfig();
			saveForm._ParentForm = this;
			
			if (saveForm.ShowDialog() == DialogResult.OK)
			{
				string newConfigName = saveForm.NewConfigName;
				// Stores all eight text box values, passwords included, under the name the user
				// typed.
				_configuration.AddConfig(newConfigName, tbsrcServer.Text, tbsrcBase.Text, tbSrcUser.Text, tbSrcPwd.Text, tbDestServer.Text, tbDestBase.Text, tbDestUser.Text, tbDestPwd.Text);
				ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show("La configuration actuelle a été sauvegardée sous le nom de '" + newConfigName + "' ...");
			}
		}
		
		void FormMainFormClosing(object sender, FormClosingEventArgs e)
		{
			_configuration.Fermer();
			_configuration = null;
		}
		
		void AProposToolStripMenuItemClick(object sender, EventArgs e)
		{
			FormAbout About = new FormAbout();
			About.ShowDialog();
		}
	}
}
