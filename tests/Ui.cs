using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dotSqlCopy.Tests
{
	/// <summary>
	/// Runs each test in a new working directory holding the program's dreconfigs.xsd and empty
	/// dreconfigs.xml, as the program is started from its own folder.
	/// </summary>
	public abstract class InWorkingDirectory : IDisposable
	{
		private readonly string _previous = Environment.CurrentDirectory;

		protected InWorkingDirectory()
		{
			Folder = Path.Combine(Path.GetTempPath(), "dotSqlCopy-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Folder);
			foreach (string file in new[] { "dreconfigs.xsd", "dreconfigs.xml" })
			{
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(Folder, file));
			}
			Environment.CurrentDirectory = Folder;
		}

		protected string Folder { get; private set; }

		public virtual void Dispose()
		{
			Environment.CurrentDirectory = _previous;
			Directory.Delete(Folder, true);
		}
	}

	public static class Ui
	{
		/// <summary>
		/// The main form's eight connection fields: source server, database, user, password, then
		/// the destination's.
		/// </summary>
		public static readonly string[] Fields = { "tbsrcServer", "tbsrcBase", "tbSrcUser", "tbSrcPwd", "tbDestServer", "tbDestBase", "tbDestUser", "tbDestPwd" };

		public static FormMain OpenMain()
		{
			FormMain form = new FormMain();
			form.Show();
			Application.DoEvents();
			return form;
		}

		public static T Find<T>(Control root, string name) where T : Control
		{
			return (T)root.Controls.Find(name, true).Single();
		}

		public static void Click(Control root, string name)
		{
			Find<Button>(root, name).PerformClick();
		}

		public static ToolStripMenuItem Menu(FormMain form, string name)
		{
			MenuStrip menu = Find<MenuStrip>(form, "menuStripMain");
			return menu.Items.Cast<ToolStripMenuItem>().SelectMany(item => item.DropDownItems.Cast<ToolStripMenuItem>().Concat(new[] { item })).Single(item => item.Name == name);
		}

		/// <summary>
		/// While the timer runs, each modal dialog that opens is handed once to answer.
		/// </summary>
		public static Timer Answer(Action<Form> answer)
		{
			List<Form> answered = new List<Form>();
			Timer timer = new Timer();
			timer.Interval = 20;
			timer.Tick += delegate
			{
				foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !answered.Contains(f)).ToList())
				{
					answered.Add(dialog);
					answer(dialog);
				}
			};
			timer.Start();
			return timer;
		}
	}
}
