/*
 * Checks that what one Form1 writes to BasTerm.cfg is read by the next Form1 started in the same
 * folder: the baud rate, the user buttons, the file and the port. A port named in the file that no
 * longer exists brings a message box, and the window still opens.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IS51BasicTerminal.Tests
{
	/// <summary>BasTerm.cfg read back at start; the first start without it is JobTests' start test.</summary>
	public class ConfigTests
	{
		[Fact]
		public void SettingsComeBackAtTheNextStart()
		{
			using (var t = new Terminal()) {
				// The test expects this item to choose the rate that later shows as 57600 Baud.
				t.Item("toolStripMenuItem9").PerformClick();
				t.Answer<UserDialog>(() => t.Item("button2ToolStripMenuItem").PerformClick(), d => {
					d.UTBTitel.Text = "Lauf";
					d.UTBFunktion.Text = "RUN";
					Terminal.Press(d, "OK");
				});
				// EndBtn writes the file and closes the window; Start then builds a new Form1, so
				// everything checked afterwards comes from the file.
				t.Click("EndBtn");
				t.Start();
				Assert.Equal("57600 Baud", t.Status("tSBaudLabel"));
				Assert.Equal(new[] { "57600" }, t.CheckedRates());
				Assert.Equal("Lauf", t.Get<Button>("UBtn2").Text);
				// The count is 6 because RUN\r\n\n has six chars, so Sent returns once all of them
				// have arrived.
				Assert.Equal("RUN\r\n\n", t.Sent(() => t.Click("UBtn2"), 6));
			}
		}

		[Fact]
		public void SavedFilePortAndRateAreTaken()
		{
			string file = typeof(ConfigTests).Assembly.Location;
			// The lines are file, port and rate, and 18 empty lines follow. The assembly's own
			// path is a file that surely exists. The empty user-button lines give a disabled
			// button titled User 1.
			using (var t = new Terminal(new[] { file, "COM2", "4800" }.Concat(Enumerable.Repeat("", 18)).ToArray())) {
				Assert.Equal(file, t.Status("sTFileLabel"));
				Assert.True(t.Get<Button>("LoadBtn").Enabled);
				Assert.Equal("COM2", t.Status("tSSioLabel"));
				Assert.Equal(" ", t.Sent(() => t.Click("InitBtn"), 1));
				Assert.Equal(new[] { "4800" }, t.CheckedRates());
				Assert.False(t.Get<Button>("UBtn1").Enabled);
				Assert.Equal("User 1", t.Get<Button>("UBtn1").Text);
				// A saved port that is missing now brings a message, and the window still opens.
				t.Click("EndBtn");
				File.WriteAllLines("BasTerm.cfg", File.ReadAllLines("BasTerm.cfg").Select((line, i) => i == 1 ? "COM3" : line));
				// The box appears during Start, so Answer presses its OK before Start returns.
				t.Answer<Form>(t.Start, box => Terminal.Press(box, "OK"));
				Assert.True(t.Form.Visible);
				Assert.Equal("COM3", t.Status("tSSioLabel"));
			}
		}
	}
}
