using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IS51BasicTerminal.Tests
{
	/// <summary>Datei > Öffnen and Datei senden.</summary>
	public class FileTests
	{
		/// <summary>Chooses the file in the open dialog under "Alle (*.*)", which must list it.</summary>
		static void Open(Terminal t, string name, string button = "Open")
		{
			t.Answer<Form>(() => t.Item("öffnenToolStripMenuItem").PerformClick(), d => {
				var boxes = Terminal.All(d).OfType<ComboBox>().ToList();
				var fileName = boxes.Single(b => b.Text == "BASICNEU");
				var files = Terminal.All(d).OfType<ListView>().Single();
				// Mono's dialog starts in the folder it was last left in: go to the working folder.
				fileName.Text = Directory.GetCurrentDirectory();
				Terminal.Press(d, "Open");
				boxes.Single(b => b.Items.Contains("Alle (*.*)")).SelectedItem = "Alle (*.*)";
				t.WaitFor(() => files.Items.Cast<ListViewItem>().Any(i => i.Text == name));
				fileName.Text = name;
				Terminal.Press(d, button);
			});
		}

		[Fact]
		public void OpenShowsTheFileEnablesSendingAndSavesIt()
		{
			using (var t = new Terminal()) {
				File.WriteAllText("prog.txt", "10 PRINT 1\r\n");
				Open(t, "prog.txt", "Cancel");
				Assert.Equal("Leer", t.Status("sTFileLabel"));
				Assert.False(t.Get<Button>("LoadBtn").Enabled);
				Assert.False(File.Exists("BasTerm.cfg"));
				Open(t, "prog.txt");
				string path = Path.GetFullPath("prog.txt");
				Assert.Equal(path, t.Status("sTFileLabel"));
				Assert.True(t.Get<Button>("LoadBtn").Enabled);
				Assert.Equal(path, t.Config(1));
			}
		}

		[Fact]
		public void SendGoesOutLineByLineAndTheBoardKeepsTheProgram()
		{
			using (var t = new Terminal()) {
				File.WriteAllLines("PROG.BAS", new[] { "10 PRINT 1", "20 PRINT 2", "30 GOTO 10" });
				Open(t, "PROG.BAS");
				t.Click("LoadBtn");
				Assert.Equal("10 PRINT 1\r\n\n20 PRINT 2\r\n\n30 GOTO 10\r\n\n", t.Board.Received);
				Assert.EndsWith("10 PRINT 1\r\n> 20 PRINT 2\r\n> 30 GOTO 10\r\n> ", t.Text);
				t.Click("ListBtn");
				t.WaitFor(() => t.Text.EndsWith("LIST\r\n10 PRINT 1\r\n20 PRINT 2\r\n30 GOTO 10\r\n> "));
			}
		}

		[Fact]
		public void SendDoesNotWaitForEverWhenTheBoardIsOff()
		{
			using (var t = new Terminal()) {
				File.WriteAllLines("PROG.BAS", new[] { "10 PRINT 1", "20 PRINT 2" });
				Open(t, "PROG.BAS");
				t.Board.Off = true;
				var watch = Stopwatch.StartNew();
				// Answers far too late, so that a send that waits for an answer ends all the same.
				using (new System.Threading.Timer(_ => t.Board.Send(new string('.', 20)), null, 3000, 3000))
					t.Click("LoadBtn");
				Assert.True(watch.ElapsedMilliseconds < 3000);
				Assert.Equal("", t.Board.Received);
			}
		}
	}
}
