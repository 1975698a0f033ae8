using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IS51BasicTerminal.Stubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IS51BasicTerminal.Tests
{
	/// <summary>
	/// A temporary working folder with the board linked there as COM1 (or as the port that the
	/// given BasTerm.cfg names) and the real Form1 started in it; the tests drive the window
	/// through its own controls.
	/// </summary>
	sealed class Terminal : IDisposable
	{
		readonly string home = Environment.CurrentDirectory;
		public readonly Board Board;
		public Form1 Form;

		public Terminal(params string[] config)
		{
			Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
			if (config.Length > 0)
				File.WriteAllLines("BasTerm.cfg", config);
			Board = new Board(config.Length > 0 ? config[1] : "COM1");
			Start();
		}

		public void Start()
		{
			Form = new Form1();
			Form.Show();
			Application.DoEvents();
		}

		public T Get<T>(string name) where T : Control => (T)Form.Controls.Find(name, true).Single();

		public ToolStripItem Item(string name) => Items(Form.MainMenuStrip.Items).Single(i => i.Name == name);

		static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items) =>
			items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripMenuItem m ? Items(m.DropDownItems) : new ToolStripItem[0]));

		public IEnumerable<string> CheckedRates() =>
			((ToolStripMenuItem)Item("baudrateToolStripMenuItem")).DropDownItems.Cast<ToolStripMenuItem>().Where(i => i.Checked).Select(i => i.Text);

		public string Status(string name) => Get<StatusStrip>("statusStrip1").Items[name].Text;

		public string Text => Get<RichTextBox>("RTBox").Text;

		public string Config(int line) => File.ReadAllLines("BasTerm.cfg")[line - 1];

		public void Click(string button) => Get<Button>(button).PerformClick();

		/// <summary>What the board receives from the click, once `count` bytes have come.</summary>
		public string Sent(Action click, int count, Board board = null)
		{
			board = board ?? Board;
			int mark = board.Received.Length;
			click();
			WaitFor(() => board.Received.Length >= mark + count);
			return board.Received.Substring(mark);
		}

		public void WaitFor(Func<bool> condition)
		{
			DateTime end = DateTime.Now.AddSeconds(10);
			while (!condition()) {
				Assert.True(DateTime.Now < end, "timed out");
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		/// <summary>
		/// Opens a modal dialog with `open` and answers it with `answer` while it is shown; with a
		/// title, only the dialog of that title.
		/// </summary>
		public void Answer<T>(Action open, Action<T> answer, string title = null) where T : Form
		{
			bool answered = false;
			using (var timer = new System.Windows.Forms.Timer { Interval = 50 }) {
				timer.Tick += (s, e) => {
					T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f != Form && f.Visible && (title == null || f.Text == title));
					if (dialog == null)
						return;
					timer.Stop();
					answered = true;
					answer(dialog);
				};
				timer.Start();
				open();
			}
			Assert.True(answered, "no dialog");
		}

		public static void Press(Control dialog, string text) =>
			All(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();

		public static IEnumerable<Control> All(Control parent) =>
			parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

		public void Dispose()
		{
			if (!Form.IsDisposed)
				Form.Dispose();
			Board.Dispose();
			string folder = Environment.CurrentDirectory;
			Environment.CurrentDirectory = home;
			Directory.Delete(folder, true);
		}
	}
}
