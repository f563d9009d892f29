/*
 * Drives the dotSqlCopy and copytables forms, and their DBObject scripting, against a TdsServer on
 * a free loopback port, and checks results by reading back the XML files in the server's data
 * folder. The constructor writes data/source.xml with three tables and an empty data/dest.xml,
 * then starts the server. OpenOn fills a form's connection boxes, SearchAndCopyAll lists, ticks
 * and copies every table, and AssertDestinationHoldsTheSourceTables compares data/dest.xml with
 * the in-memory source set. Dispose stops the server before the base class disposes.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using SqlServer;
using Xunit;

namespace dotSqlCopy.Tests
{
	/// <summary>
	/// Both databases on the SQL Server stand-in, started on a free port: "source" holds clients
	/// (IDENTITY, NULLs, 600 rows, an accented column name), articles and, in the schema ventes,
	/// commandes; "dest" starts empty.
	/// </summary>
	public class CopyTests : InWorkingDirectory
	{
		private readonly TdsServer _server;
		private readonly DataSet _source = new DataSet("source");

		public CopyTests()
		{
			Directory.CreateDirectory("data");
			DataTable clients = Table("clients", "id int NOT NULL IDENTITY", "nom nvarchar(50)", "solde decimal(10,2)", "créé datetime");
			for (int i = 1; i <= 600; i++)
			{
				// Ids run 2, 4, … 1200 rather than 1 to 600, every third row (i = 3, 6, …) has a
				// NULL solde, 200 rows in all, and each créé is one minute after the previous
				// row's.
				clients.Rows.Add(2 * i, "Client é" + i, i % 3 == 0 ? (object)DBNull.Value : i * 1.25m, new DateTime(2024, 1, 1).AddMinutes(i));
			}
			// 10000000000 is above Int32.MaxValue (2147483647), so stock needs the 8-byte integer
			// form.
			Table("articles", "code varchar(10) NOT NULL", "actif bit", "poids float", "stock bigint").Rows.Add("A1", true, 1.5, 10000000000L);
			DataTable commandes = Table("commandes", "numero int NOT NULL", "montant decimal(10,2)");
			commandes.ExtendedProperties["Schema"] = "ventes";
			commandes.Rows.Add(10, 12.5m);
			// WriteSchema keeps the columns' SqlType properties and the table's Schema property in
			// the file, where the server reads them.
			_source.WriteXml("data/source.xml", XmlWriteMode.WriteSchema);
			File.WriteAllText("data/dest.xml", "<dest />");
			// Port 0 lets the system pick a free port; Port reads the one actually bound once
			// Start has run.
			_server = new TdsServer("data", 0);
			_server.Start();
		}

		public override void Dispose()
		{
			_server.Stop();
			base.Dispose();
		}

		/// <summary>
		/// Each column is given as "name type", optionally followed by the words NOT NULL and
		/// IDENTITY; only the type's part before "(" picks the CLR type, so "nvarchar(50)" is
		/// looked up as "nvarchar".
		/// </summary>
		private DataTable Table(string name, params string[] columns)
		{
			DataTable table = _source.Tables.Add(name);
			foreach (string[] parts in columns.Select(c => c.Split(' ')))
			{
				DataColumn column = table.Columns.Add(parts[0], TdsType.ClrTypes[parts[1].Split('(')[0]]);
				column.ExtendedProperties["SqlType"] = parts[1];
				column.AllowDBNull = !parts.Contains("NOT");
				column.AutoIncrement = parts.Contains("IDENTITY");
			}
			return table;
		}

		private T OpenOn<T>(T form, string sourceDatabase) where T : Form
		{
			form.Show();
			Application.DoEvents();
			// values[i] goes to the box named Ui.Fields[i]: server, database, user and password
			// for the source, then the same four for dest.
			string[] values = { "127.0.0.1," + _server.Port, sourceDatabase, "sa", "secret", "127.0.0.1," + _server.Port, "dest", "sa", "secret" };
			for (int i = 0; i < Ui.Fields.Length; i++)
			{
				Ui.Find<TextBox>(form, Ui.Fields[i]).Text = values[i];
			}
			return form;
		}

		/// <summary>
		/// Lists the source's tables, ticks them all and copies them; gives how many message boxes
		/// the copy showed.
		/// </summary>
		private static int SearchAndCopyAll(Form form)
		{
			CheckedListBox tables = Ui.Find<CheckedListBox>(form, "checkedListBoxTables");
			Ui.Click(form, "kryptonButtonSearchTables");
			for (int i = 0; i < tables.Items.Count; i++)
			{
				tables.SetItemChecked(i, true);
			}
			int boxes = 0;
			// Each message box shown during the copy is counted and closed by the handler passed
			// to Ui.Answer.
			using (Ui.Answer(delegate(Form box) { boxes++; box.Close(); }))
			{
				Ui.Click(form, "buttonGo");
			}
			return boxes;
		}

		private void AssertDestinationHoldsTheSourceTables()
		{
			DataSet dest = new DataSet();
			dest.ReadXml("data/dest.xml", XmlReadMode.ReadSchema);
			foreach (DataTable table in _source.Tables)
			{
				DataTable copy = dest.Tables[table.TableName];
				// A table without a Schema property is expected under dbo.
				Assert.Equal(table.ExtendedProperties["Schema"] ?? "dbo", copy.ExtendedProperties["Schema"]);
				Assert.Equal(table.Columns.Cast<DataColumn>().Select(c => c.ColumnName + " " + c.ExtendedProperties["SqlType"] + " " + c.AllowDBNull + " " + c.AutoIncrement),
					copy.Columns.Cast<DataColumn>().Select(c => c.ColumnName + " " + c.ExtendedProperties["SqlType"] + " " + c.AllowDBNull + " " + c.AutoIncrement));
				Assert.Equal(table.Rows.Cast<DataRow>().Select(r => r.ItemArray), copy.Rows.Cast<DataRow>().Select(r => r.ItemArray));
			}
		}

		[Fact]
		public void SearchListsTheSourceTablesAndCopyRecreatesThemWithTheirRowsTwice()
		{
			FormMain form = OpenOn(new FormMain(), "source");
			Button go = Ui.Find<Button>(form, "buttonGo");
			// Disabling Go first lets the later check prove that the search enables it.
			go.Enabled = false;
			CheckedListBox tables = Ui.Find<CheckedListBox>(form, "checkedListBoxTables");

			Ui.Click(form, "kryptonButtonSearchTables");
			// Tables are expected ordered by schema, then by name.
			Assert.Equal(new[] { "[dbo].[articles]", "[dbo].[clients]", "[ventes].[commandes]" }, tables.Items.Cast<object>().Select(t => t.ToString()));
			Assert.True(go.Enabled);

			// The second run copies onto tables that already exist, and it must still leave
			// exactly the source's rows and the same log text, so each run's log replaces the
			// previous one.
			for (int copy = 0; copy < 2; copy++)
			{
				Assert.Equal(1, SearchAndCopyAll(form));
				Assert.Equal("Table '[dbo].[articles]' copiée.\nTable '[dbo].[clients]' copiée.\nTable '[ventes].[commandes]' copiée.\nProcessus terminé.\n", Ui.Find<RichTextBox>(form, "richTextBoxLogs").Text.Replace("\r", ""));
				ProgressBar progress = Ui.Find<ProgressBar>(form, "progressBar1");
				Assert.Equal(progress.Maximum, progress.Value);
				AssertDestinationHoldsTheSourceTables();
			}
			form.Close();
		}

		[Fact]
		public void SearchOnADatabaseTheServerLacksFailsAsTheCodeLetsIt()
		{
			FormMain form = OpenOn(new FormMain(), "absente");

			// With no absente.xml the server refuses the login with error 4060, and the search is
			// expected to throw a NullReferenceException.
			Assert.Throws<NullReferenceException>(() => Ui.Click(form, "kryptonButtonSearchTables"));
			form.Close();
		}

		[Fact]
		public void BothDBObjectsScriptATableWithoutBlankLinesEachEndingWithCrLf()
		{
			Table clients = new Server(new ServerConnection("127.0.0.1," + _server.Port, "sa", "secret")).Databases["source"].Tables["clients"];
			dotSqlCopy.DBObject current = new dotSqlCopy.DBObject(clients);
			copytables.DBObject older = new copytables.DBObject(clients);
			current.GenerateScript();
			older.GenerateScript();

			string expected = "CREATE TABLE [dbo].[clients](\r\n\t[id] [int] IDENTITY(1,1) NOT NULL,\r\n\t[nom] [nvarchar](50) NULL,\r\n"
				+ "\t[solde] [decimal](10, 2) NULL,\r\n\t[créé] [datetime] NULL\r\n) ON [PRIMARY]\r\n";
			Assert.Equal(expected, current.Definition);
			Assert.Equal(expected, older.Definition);
			Assert.Equal("Table", current.Type);
			// Six lines: CREATE TABLE, the four columns, and ) ON [PRIMARY].
			Assert.Equal(6, current.DefinationArray.Count);
			Assert.False(File.Exists("out.txt"));
		}

		[Fact]
		public void TheOlderFormCopiesEveryTableWithItsSchema()
		{
			copytables.FormMain form = OpenOn(new copytables.FormMain(), "source");

			Assert.Equal(1, SearchAndCopyAll(form));
			AssertDestinationHoldsTheSourceTables();
			form.Close();
		}
	}
}
