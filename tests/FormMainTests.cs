/*
 * Drives the main window through its menus and dialogs, each test in a fresh working directory,
 * and checks the labels, saving, loading, table ticking, the about box and closing. Menu clicks
 * open modal dialogs, so each click is wrapped in Ui.Answer, whose timer handler fills in and
 * closes each dialog as it appears; ending the using block disposes the timer. Saved values are
 * checked by reading the store back through a new MainConfig rather than through the form.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Xunit;

namespace dotSqlCopy.Tests
{
	public class FormMainTests : InWorkingDirectory
	{
		/// <summary>
		/// Same order as Ui.Fields, so field i maps to column i; the comparison after saving relies
		/// on this pairing.
		/// </summary>
		private static readonly string[] Columns = { "fromServer", "fromDatabase", "fromUser", "fromPassword", "toServer", "toDatabase", "toUser", "toPassword" };

		/// <summary>
		/// Reads the text of a message box; Find throws unless exactly one control has that name.
		/// </summary>
		private static string MessageOf(Form box)
		{
			return Ui.Find<Label>(box, "labelText").Text;
		}

		[Fact]
		public void StartShowsTheMenusBothDatabasesTheTableListAndTheCopyButton()
		{
			FormMain form = Ui.OpenMain();

			Assert.Equal("Configurations", Ui.Menu(form, "menuConfig").Text);
			Assert.Equal("A propos ...", Ui.Menu(form, "aProposToolStripMenuItem").Text);
			Assert.Equal("Base de données SOURCE", Ui.Find<GroupBox>(form, "kryptonGroupBoxSOURCE").Text);
			Assert.Equal("Base de données DESTINATION", Ui.Find<GroupBox>(form, "kryptonGroupBoxDEST").Text);
			Assert.Equal("Server", Ui.Find<Label>(form, "kryptonLabel1").Text);
			Assert.All(Ui.Fields, name => Assert.True(Ui.Find<TextBox>(form, name).Visible));
			Assert.True(Ui.Find<CheckedListBox>(form, "checkedListBoxTables").Visible);
			Assert.Equal("Lancer la copie ...", Ui.Find<Button>(form, "buttonGo").Text);
			form.Close();
		}

		[Fact]
		public void SaveStoresTheEightFieldsUnderTheNameTypedAndCancelStoresNothing()
		{
			FormMain form = Ui.OpenMain();
			foreach (string name in Ui.Fields)
			{
				Ui.Find<TextBox>(form, name).Text = name + "-valeur";
			}
			// Set by the handler only when the confirmation box opens, after the save dialog has
			// closed.
			string message = null;
			// Cancelling the name dialog must leave the store with zero rows.
			using (Ui.Answer(delegate(Form dialog) { Ui.Click(dialog, "buttonAnnuler"); }))
			{
				Ui.Menu(form, "menuSauver").PerformClick();
			}
			Assert.Equal(0, new MainConfig().GetConfigs().Rows.Count);

			using (Ui.Answer(delegate(Form dialog)
			{
				// Two dialogs open in turn: first the name prompt, then the confirmation box, and
				// each is closed with buttonOK.
				if (dialog is FormSaveConfig)
				{
					Ui.Find<TextBox>(dialog, "tbConfigName").Text = "prod";
				}
				else
				{
					message = MessageOf(dialog);
				}
				Ui.Click(dialog, "buttonOK");
			}))
			{
				Ui.Menu(form, "menuSauver").PerformClick();
			}
			form.Close();

			Assert.Equal("La configuration actuelle a été sauvegardée sous le nom de 'prod' ...", message);
			DataRow saved = new MainConfig().GetConfig("prod");
			Assert.Equal(Ui.Fields.Select(name => name + "-valeur"), Columns.Select(column => saved[column].ToString()));
		}

		[Fact]
		public void LoadWithNothingSavedAsksForAConfiguration()
		{
			FormMain form = Ui.OpenMain();
			string message = null;
			// If a choice dialog opened instead, message would be "choix" and the assertion would
			// fail.
			using (Ui.Answer(delegate(Form dialog) { message = dialog is FormChoixConfig ? "choix" : MessageOf(dialog); Ui.Click(dialog, "buttonOK"); }))
			{
				Ui.Menu(form, "menuCharger").PerformClick();
			}
			form.Close();

			Assert.Equal("Veuillez créer au minimum une configuration ...", message);
		}

		[Fact]
		public void LoadFillsTheFieldsFromTheConfigurationChosenAndClearsTablesAndLog()
		{
			MainConfig configs = new MainConfig();
			configs.AddConfig("recette", "s1", "b1", "u1", "p1", "s2", "b2", "u2", "p2");
			configs.AddConfig("prod", "S1", "B1", "U1", "P1", "S2", "B2", "U2", "P2");
			configs.Fermer();
			FormMain form = Ui.OpenMain();
			// A stale table and log are seeded so that clearing them on load can be seen.
			Ui.Find<CheckedListBox>(form, "checkedListBoxTables").Items.Add("ancienne");
			Ui.Find<RichTextBox>(form, "richTextBoxLogs").Text = "ancien log";
			object[] listed = null;
			using (Ui.Answer(delegate(Form dialog)
			{
				ComboBox choice = Ui.Find<ComboBox>(dialog, "comboConfigs");
				// Captured before selecting, to check that the combo lists configurations in the
				// order they were added.
				listed = choice.Items.Cast<object>().ToArray();
				choice.SelectedItem = "prod";
				Ui.Click(dialog, "buttonOK");
			}))
			{
				Ui.Menu(form, "menuCharger").PerformClick();
			}

			Assert.Equal(new object[] { "recette", "prod" }, listed);
			Assert.Equal(new[] { "S1", "B1", "U1", "P1", "S2", "B2", "U2", "P2" }, Ui.Fields.Select(name => Ui.Find<TextBox>(form, name).Text));
			Assert.Empty(Ui.Find<CheckedListBox>(form, "checkedListBoxTables").Items);
			Assert.Equal("", Ui.Find<RichTextBox>(form, "richTextBoxLogs").Text);
			form.Close();
		}

		[Fact]
		public void TheTableListMenuTicksAndUnticksEveryTable()
		{
			FormMain form = Ui.OpenMain();
			CheckedListBox tables = Ui.Find<CheckedListBox>(form, "checkedListBoxTables");
			tables.Items.AddRange(new object[] { "articles", "clients", "commandes" });
			// The commands are run directly through PerformExecute, so the context menu never has
			// to be opened.
			KryptonContextMenuLinkLabel[] entries = form.kryptonContextMenuTables.Items.OfType<KryptonContextMenuLinkLabel>().ToArray();

			entries.Single(entry => entry.Text == "Tout sélectionner").KryptonCommand.PerformExecute();
			Assert.Equal(3, tables.CheckedItems.Count);
			entries.Single(entry => entry.Text == "Tout désélectionner").KryptonCommand.PerformExecute();
			Assert.Empty(tables.CheckedItems);
			form.Close();
		}

		[Fact]
		public void AboutShowsTheProgramNameAndVersionAndCloses()
		{
			FormMain form = Ui.OpenMain();
			string shown = null;
			using (Ui.Answer(delegate(Form dialog)
			{
				shown = Ui.Find<Label>(dialog, "kryptonLabelNom").Text + " " + Ui.Find<Label>(dialog, "kryptonLabelVersion").Text;
				Ui.Click(dialog, "buttonFermer");
			}))
			{
				Ui.Menu(form, "aProposToolStripMenuItem").PerformClick();
			}
			form.Close();

			// The two labels are joined with one space, so the version label must hold "Version "
			// followed by the assembly version.
			Assert.Equal("dotSqlCopy Version " + typeof(FormMain).Assembly.GetName().Version, shown);
		}

		[Fact]
		public void ClosingTheMainWindowClosesTheConfigurationStore()
		{
			FormMain form = Ui.OpenMain();
			form.Close();

			// Closing must release the configuration store, which leaves the field null.
			Assert.Null(form._configuration);
		}
	}
}
