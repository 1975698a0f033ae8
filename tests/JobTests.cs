/*
 * Drives Form1 through its buttons, menu items and dialogs while a Board answers on a
 * pseudo-terminal, then checks what reaches the board, what the window shows and what lands in
 * BasTerm.cfg. Each test gets a new Terminal, so the folder, the board and the config start empty.
 * Sent waits for a given number of bytes, so each count below is the exact length of the expected
 * string.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IS51BasicTerminal.Stubs;
using Xunit;

namespace IS51BasicTerminal.Tests
{
	/// <summary>One test for each job of the terminal, through the real Form1 and the board stand-in.</summary>
	public class JobTests
	{
		[Fact]
		public void StartOpensTheWindowOnTheDesignersPort()
		{
			using (var t = new Terminal()) {
				Assert.True(t.Form.Visible);
				// With no BasTerm.cfg present, the port and the rate are the form's own defaults.
				Assert.Equal("COM1", t.Status("tSSioLabel"));
				Assert.Equal("115200 Baud", t.Status("tSBaudLabel"));
				Assert.Equal("Leer", t.Status("sTFileLabel"));
				Assert.Equal(new[] { "115200" }, t.CheckedRates());
				Assert.False(t.Get<Button>("LoadBtn").Enabled);
				Assert.False(t.Get<Button>("UBtn1").Enabled);
			}
		}

		[Fact]
		public void WhatTheBoardSendsIsShown()
		{
			using (var t = new Terminal()) {
				// The board writes to the port without being asked, so only the receiving path is
				// checked here.
				t.Board.Send("READY\r\n> ");
				t.WaitFor(() => t.Text.EndsWith("READY\r\n> "));
			}
		}

		[Fact]
		public void TypedLineGoesOutOnEnter()
		{
			using (var t = new Terminal()) {
				var box = t.Get<RichTextBox>("RTBox");
				// Raises RTBox's KeyPress event, as typing does (Mono's SendKeys reaches no window
				// under Xvfb).
				MethodInfo keyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
				foreach (char key in "PRINT 1")
					keyPress.Invoke(box, new object[] { new KeyPressEventArgs(key) });
				// Gives any early send time to arrive; nothing may arrive, because a typed line
				// goes out only on Enter.
				System.Threading.Thread.Sleep(200);
				Assert.Equal("", t.Board.Received);
				// The 9 bytes are the seven typed chars plus CR LF; unlike the buttons, no extra
				// LF follows.
				Assert.Equal("PRINT 1\r\n", t.Sent(() => keyPress.Invoke(box, new object[] { new KeyPressEventArgs('\r') }), 9));
			}
		}

		[Fact]
		public void InitialisierenSendsOneSpace()
		{
			using (var t = new Terminal())
				Assert.Equal(" ", t.Sent(() => t.Click("InitBtn"), 1));
		}

		[Fact]
		public void BasicCommandButtonsSendTheirCommands()
		{
			using (var t = new Terminal()) {
				foreach (var (button, command) in new[] { ("StartBtn", "RUN"), ("StopBtn", "\u0003"), ("ContBtn", "CONT"), ("ListBtn", "LIST"), ("ProgBtn", "PROG") }) {
					// Each button sends its command, CR LF and one more LF, so the count is the
					// command's length plus 3; StopBtn sends the single char Ctrl-C, which gives
					// 4.
					Assert.Equal(command + "\r\n\n", t.Sent(() => t.Click(button), command.Length + 3));
				}
				// Waits for the board's echo so the window is not already empty when NeuBtn is
				// tested.
				t.WaitFor(() => t.Text.Contains("PROG"));
				// The window is checked right after the click, before the board's echo of NEW can
				// arrive.
				Assert.Equal("NEW\r\n\n", t.Sent(() => { t.Click("NeuBtn"); Assert.Equal("", t.Text); }, 6));
			}
		}

		[Fact]
		public void EraseGoesOutOnlyAfterOk()
		{
			using (var t = new Terminal()) {
				// Cancel comes first; the later Sent must then see exactly one ERASE line of 8
				// bytes.
				t.Answer<Form>(() => t.Click("EraBtn"), box => Terminal.Press(box, "Cancel"));
				Assert.Equal("ERASE\r\n\n", t.Sent(() => t.Answer<Form>(() => t.Click("EraBtn"), box => Terminal.Press(box, "OK")), 8));
			}
		}

		[Fact]
		public void DisplayClearEmptiesTheWindow()
		{
			using (var t = new Terminal()) {
				t.Board.Send("10 PRINT 1");
				t.WaitFor(() => t.Text.Contains("10 PRINT 1"));
				t.Click("DispClrBtn");
				Assert.Equal("", t.Text);
			}
		}

		[Fact]
		public void BaudrateSetsTheRateItemLabelAndConfig()
		{
			using (var t = new Terminal()) {
				t.Item("toolStripMenuItem6").PerformClick();
				Assert.Equal("9600 Baud", t.Status("tSBaudLabel"));
				Assert.Equal(new[] { "9600" }, t.CheckedRates());
				Assert.Equal("9600", t.Config(3));
			}
		}

		[Fact]
		public void SchnittstelleReopensThePortOnTheChosenOne()
		{
			using (var t = new Terminal())
			using (var second = new Board("COM2")) {
				t.Answer<SioDialog>(() => t.Item("schnittstelleToolStripMenuItem").PerformClick(), d => {
					// Added by hand, because the list filled from SerialPort.GetPortNames need not
					// hold the link made in the working folder.
					d.SioListBox.Items.Add("COM2");
					d.SioListBox.SelectedItem = "COM2";
					Terminal.Press(d, "OK");
				});
				Assert.Equal("COM2", t.Status("tSSioLabel"));
				Assert.Equal("COM2", t.Config(2));
				Assert.Equal(" ", t.Sent(() => t.Click("InitBtn"), 1, second));
				// Abbrechen must leave COM2 open: the next space still reaches the second board.
				t.Answer<SioDialog>(() => t.Item("schnittstelleToolStripMenuItem").PerformClick(), d => Terminal.Press(d, "Abbrechen"));
				Assert.Equal(" ", t.Sent(() => t.Click("InitBtn"), 1, second));
				// The first board received nothing in this test, so its port was really given up.
				Assert.Equal("", t.Board.Received);
				// A missing port stays closed with a message, and the timer goes on without it.
				t.Answer<Form>(() => t.Answer<SioDialog>(() => t.Item("schnittstelleToolStripMenuItem").PerformClick(), d => {
					d.SioListBox.Items.Add("COM3");
					d.SioListBox.SelectedItem = "COM3";
					Terminal.Press(d, "OK");
				}), box => Terminal.Press(box, "OK"), "Meldung");
				// Lets the form's timer tick on the closed port; DoEvents runs those ticks before
				// the label is checked.
				System.Threading.Thread.Sleep(300);
				Application.DoEvents();
				Assert.Equal("COM3", t.Status("tSSioLabel"));
			}
		}

		[Fact]
		public void UserButtonSettingsSetTitleCommandAndTooltip()
		{
			using (var t = new Terminal()) {
				var button = t.Get<Button>("UBtn3");
				t.Answer<UserDialog>(() => t.Item("button3ToolStripMenuItem").PerformClick(), d => {
					d.UTBTitel.Text = "Hallo";
					d.UTBFunktion.Text = "PRINT 7";
					d.UTBTip.Text = "Tipp";
					Terminal.Press(d, "OK");
				});
				Assert.True(button.Enabled);
				Assert.Equal("Hallo", button.Text);
				Assert.Equal(new[] { "Hallo", "PRINT 7", "Tipp" }, new[] { t.Config(10), t.Config(11), t.Config(12) });
				// Abbrechen must change neither the button nor the file.
				t.Answer<UserDialog>(() => t.Item("button3ToolStripMenuItem").PerformClick(), d => {
					d.UTBTitel.Text = "Anders";
					Terminal.Press(d, "Abbrechen");
				});
				Assert.Equal("Hallo", button.Text);
				Assert.Equal("Hallo", t.Config(10));
				t.Answer<UserDialog>(() => t.Item("button3ToolStripMenuItem").PerformClick(), d => {
					// An empty title resets the button: it becomes disabled and titled User 3, and
					// the file keeps User 3 as title and tooltip with an empty command.
					d.UTBTitel.Text = "";
					Terminal.Press(d, "OK");
				});
				Assert.False(button.Enabled);
				Assert.Equal("User 3", button.Text);
				Assert.Equal(new[] { "User 3", "", "User 3" }, new[] { t.Config(10), t.Config(11), t.Config(12) });
			}
		}

		[Fact]
		public void UserButtonSendsItsCommand()
		{
			using (var t = new Terminal()) {
				t.Answer<UserDialog>(() => t.Item("userButton5ToolStripMenuItem").PerformClick(), d => {
					d.UTBTitel.Text = "Liste";
					d.UTBFunktion.Text = "LIST";
					Terminal.Press(d, "OK");
				});
				// The 7 bytes are LIST, CR LF and one more LF, the same pattern as the fixed
				// command buttons.
				Assert.Equal("LIST\r\n\n", t.Sent(() => t.Click("UBtn5"), 7));
			}
		}

		[Fact]
		public void BeendenWritesTheConfigAndClosesTheWindow()
		{
			using (var t = new Terminal()) {
				// Beenden disposes the form and writes the config, which names the port in use.
				t.Item("beendenToolStripMenuItem").PerformClick();
				Assert.True(t.Form.IsDisposed);
				Assert.Equal("COM1", t.Config(2));
				// The file is deleted so that EndBtn must write it anew, which shows that it saves
				// the config just as Beenden does.
				File.Delete("BasTerm.cfg");
				t.Start();
				t.Click("EndBtn");
				Assert.True(t.Form.IsDisposed);
				Assert.Equal("COM1", t.Config(2));
			}
		}
	}
}
