/*
 * A Windows Forms terminal for a BASIC interpreter on a serial line. A timer polls the port and
 * appends received text to the rich text box. Typed lines, fixed commands, six user-defined
 * strings and whole files are written back to the port. Port name, baud rate, the chosen file and
 * the six user button settings live in BasTerm.cfg in the working directory. The constructor reads
 * that file before opening the port, and each handler that changes a setting rewrites the whole
 * file through WriteConfig. The file upload blocks the UI thread while it waits for the device's
 * reply to each line.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace IS51BasicTerminal
{
	/// <summary>
	/// Holds both the UI and the serial session, and its public string fields double as the
	/// in-memory copy of BasTerm.cfg.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		// Variablen
		public ushort wVar;		// Statusflags
		/// <summary>
		/// Baud rate parsed from the third config line; ReadConfig only sets it if the file exists.
		/// </summary>
		public int iBaud;					// Baudrate-Variabel
		/// <summary>
		/// Characters typed into RTBox since the last Enter; it starts as null and is reset to ""
		/// after each send.
		/// </summary>
		public string sKey;
		/// <summary>
		/// Path of the file to upload, as read from the first config line.
		/// </summary>
		public string cfgPath;
		// Neue Variablen für Config-Datei
		public string sSioNr;				// SIO Schnittstellenname
		/// <summary>
		/// Baud rate text exactly as stored in the config file; it is shown in the status bar with
		/// " Baud" appended.
		/// </summary>
		public string sBaud;				// Baud Baudrate
		/// <summary>
		/// Text each user button sends (the dialog's Funktion field); it stays null until a config
		/// file or the dialog sets it.
		/// </summary>
		public string sUser1, sUser2, sUser3, sUser4, sUser5, sUser6;		// BezeichnungUser-Button aus eeprom
		/// <summary>
		/// Captions of the six user buttons; the caption "User N" or an empty caption means the
		/// slot is unused.
		/// </summary>
		public string sUTit1, sUTit2, sUTit3, sUTit4, sUTit5, sUTit6;
		/// <summary>
		/// Tooltips of the six user buttons.
		/// </summary>
		public string sUTip1, sUTip2, sUTip3, sUTip4, sUTip5, sUTip6;

		private System.Windows.Forms.ToolStripMenuItem userButton4ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem userButton5ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem userButton6ToolStripMenuItem;

		private System.Windows.Forms.Button UBtn2;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ToolStripMenuItem aktionToolStripMenuItem;

		/// <summary>
		/// Set up in the designer with 115200 baud and 100 ms read and write timeouts;
		/// LoadBtn_Click reuses ReadTimeout as its quiet-time limit.
		/// </summary>
		private System.IO.Ports.SerialPort serialPort1;

		/// <summary>
		/// Both dialogs are created once and reused, so their fields keep the last values until a
		/// handler refills them.
		/// </summary>
		private SioDialog sioDialog;
		private UserDialog userDialog;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem dateiLadenToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem beendenToolStripMenuItem;

		private System.Windows.Forms.Button InitBtn;
		private System.Windows.Forms.RichTextBox RTBox;
		private System.Windows.Forms.ToolStripMenuItem einstellungenToolStripMenuItem;

		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.Button StartBtn;
		private System.Windows.Forms.Button StopBtn;
		private System.Windows.Forms.ToolStripMenuItem hilfeToolStripMenuItem;
		private System.Windows.Forms.Button LoadBtn;
		private System.Windows.Forms.Timer Timer;

		private System.Windows.Forms.ToolStripMenuItem baudrateToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;

		private System.Windows.Forms.ToolStripStatusLabel tSBaudLabel;
		private System.Windows.Forms.Button EndBtn;
		private System.Windows.Forms.ToolStripMenuItem öffnenToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.OpenFileDialog OpenFileDlg;

		private System.Windows.Forms.ToolStripStatusLabel sTFileLabel;
		private System.Windows.Forms.ToolStripMenuItem schnittstelleToolStripMenuItem;
		private System.Windows.Forms.ToolStripStatusLabel tSSioLabel;
		private System.Windows.Forms.Button ListBtn;
		private System.Windows.Forms.Button ContBtn;
		private System.Windows.Forms.Button NeuBtn;
		private System.Windows.Forms.Button EraBtn;
		private System.Windows.Forms.Button ProgBtn;
		private System.Windows.Forms.Button DispClrBtn;
		private System.Windows.Forms.Button UBtn4;
		private System.Windows.Forms.Button UBtn5;
		private System.Windows.Forms.Button UBtn6;
		private System.Windows.Forms.Button Btn10;
		private System.Windows.Forms.Button Btn11;
		private System.Windows.Forms.Button Btn12;
		private System.Windows.Forms.Button Btn13;
		private System.Windows.Forms.Button Btn14;
		private System.Windows.Forms.Button Btn15;
		private System.Windows.Forms.Button Btn16;
		private System.Windows.Forms.Button Btn17;
		private System.Windows.Forms.Button UBtn1;
		private System.Windows.Forms.Button UBtn3;
		private System.Windows.Forms.ToolStripMenuItem button1ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem button2ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem button3ToolStripMenuItem;

		private System.ComponentModel.IContainer components;

		public Form1()
		{
			// Must run first, because ReadConfig writes into the controls created here.
			InitializeComponent();
			sioDialog = new SioDialog();
			userDialog = new UserDialog();
			// Without a config file, the designer defaults stay in place: COM1, 115200 baud, no
			// file, and all user buttons disabled.
			if (File.Exists("BasTerm.cfg")) {
				ReadConfig();
			}
			// Checks the menu item whose text equals the current rate, e.g. "9600" for 9600; a
			// rate read from the config that no item shows leaves every item unchecked.
			foreach (System.Windows.Forms.ToolStripMenuItem baudItem in baudrateToolStripMenuItem.DropDownItems) {
				baudItem.Checked = baudItem.Text == serialPort1.BaudRate.ToString();
			}
			// Opened last, so the port uses the name and rate that ReadConfig may have set.
			OpenPort();
		}

		/// <summary>
		/// Opens the port that tSSioLabel names. A port that is in use or missing stays closed;
		/// the message says why.
		/// </summary>
		private void OpenPort() {
			// Setting PortName on an open SerialPort throws InvalidOperationException, so callers
			// must close the port first.
			serialPort1.PortName = tSSioLabel.Text;
			try {
				serialPort1.Open();
			} catch (Exception ex) {
				MessageBox.Show(ex.Message, "Meldung");
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
				finally
				{
					// Sits in finally so the form's own resources are released even if disposing
					// the components throws.
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

#region Windows Form Designer generated code

		// Benötigt zum Designer, nicht entfernen oder ändern!
		private void InitializeComponent()
		{
			this.components = (new System.ComponentModel.Container());
			this.menuStrip1 = (new System.Windows.Forms.MenuStrip());
			this.dateiLadenToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.öffnenToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.toolStripMenuItem1 = (new System.Windows.Forms.ToolStripSeparator());
			this.beendenToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.einstellungenToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.schnittstelleToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.baudrateToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.toolStripMenuItem2 = (new System.Windows.Forms.ToolStripMenuItem());
			this.toolStripMenuItem3 = (new System.Windows.Forms.ToolStripMenuItem());
			this.toolStripMenuItem4 = (new System.Windows.Forms.ToolStripMenuItem());
			this.toolStripMenuItem5 = (new System.Windows.Forms.ToolStripMenuItem());
			this.toolStripMenuItem6 = (new System.Windows.Forms.ToolStripMenuItem());
			this.toolStripMenuItem7 = (new System.Windows.Forms.ToolStripMenuItem());
			this.toolStripMenuItem8 = (new System.Windows.Forms.ToolStripMenuItem());
			this.toolStripMenuItem9 = (new System.Windows.Forms.ToolStripMenuItem());
			this.toolStripMenuItem10 = (new System.Windows.Forms.ToolStripMenuItem());
			this.button1ToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.button2ToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.button3ToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.userButton4ToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.userButton5ToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.userButton6ToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.aktionToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.hilfeToolStripMenuItem = (new System.Windows.Forms.ToolStripMenuItem());
			this.serialPort1 = (new System.IO.Ports.SerialPort(this.components));
			this.InitBtn = (new System.Windows.Forms.Button());
			this.RTBox = (new System.Windows.Forms.RichTextBox());
			this.statusStrip1 = (new System.Windows.Forms.StatusStrip());
			this.tSSioLabel = (new System.Windows.Forms.ToolStripStatusLabel());
			this.tSBaudLabel = (new System.Windows.Forms.ToolStripStatusLabel());
			this.sTFileLabel = (new System.Windows.Forms.ToolStripStatusLabel());
			this.StartBtn = (new System.Windows.Forms.Button());
			this.StopBtn = (new System.Windows.Forms.Button());
			this.LoadBtn = (new System.Windows.Forms.Button());
			this.Timer = (new System.Windows.Forms.Timer(this.components));
			this.EndBtn = (new System.Windows.Forms.Button());
			this.OpenFileDlg = (new System.Windows.Forms.OpenFileDialog());
			this.ListBtn = (new System.Windows.Forms.Button());
			this.ContBtn = (new System.Windows.Forms.Button());
			this.NeuBtn = (new System.Windows.Forms.Button());
			this.EraBtn = (new System.Windows.Forms.Button());
			this.ProgBtn = (new System.Windows.Forms.Button());
			this.DispClrBtn = (new System.Windows.Forms.Button());
			this.UBtn4 = (new System.Windows.Forms.Button());
			this.UBtn5 = (new System.Windows.Forms.Button());
			this.UBtn6 = (new System.Windows.Forms.Button());
			this.UBtn3 = (new System.Windows.Forms.Button());
			this.Btn10 = (new System.Windows.Forms.Button());
			this.Btn11 = (new System.Windows.Forms.Button());
			this.Btn12 = (new System.Windows.Forms.Button());
			this.Btn13 = (new System.Windows.Forms.Button());
			this.Btn14 = (new System.Windows.Forms.Button());
			this.Btn15 = (new System.Windows.Forms.Button());
			this.Btn16 = (new System.Windows.Forms.Button());
			this.Btn17 = (new System.Windows.Forms.Button());
			this.UBtn1 = (new System.Windows.Forms.Button());
			this.UBtn2 = (new System.Windows.Forms.Button());
			this.toolTip1 = (new System.Windows.Forms.ToolTip(this.components));
			this.menuStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Font = (new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
				((byte)(0))));
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.dateiLadenToolStripMenuItem, this.einstellungenToolStripMenuItem,
					this.aktionToolStripMenuItem, this.hilfeToolStripMenuItem
			});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
			this.menuStrip1.Size = new System.Drawing.Size(669, 27);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
			// 
			// dateiLadenToolStripMenuItem
			// 
			this.dateiLadenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.öffnenToolStripMenuItem,
					this.toolStripMenuItem1, this.beendenToolStripMenuItem
			});
			this.dateiLadenToolStripMenuItem.Name = "dateiLadenToolStripMenuItem";
			this.dateiLadenToolStripMenuItem.Size = new System.Drawing.Size(56, 23);
			this.dateiLadenToolStripMenuItem.Text = "&Datei";
			this.dateiLadenToolStripMenuItem.ToolTipText = "Dateioperationen";
			// 
			// öffnenToolStripMenuItem
			// 
			this.öffnenToolStripMenuItem.Name = "öffnenToolStripMenuItem";
			this.öffnenToolStripMenuItem.Size = new System.Drawing.Size(136, 24);
			this.öffnenToolStripMenuItem.Text = "Ö&ffnen";
			this.öffnenToolStripMenuItem.Click += new System.EventHandler(this.öffnenToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(133, 6);
			// 
			// beendenToolStripMenuItem
			// 
			this.beendenToolStripMenuItem.Name = "beendenToolStripMenuItem";
			this.beendenToolStripMenuItem.Size = new System.Drawing.Size(136, 24);
			this.beendenToolStripMenuItem.Text = "&Beenden";
			this.beendenToolStripMenuItem.Click += new System.EventHandler(this.beendenToolStripMenuItem_Click);
			// 
			// einstellungenToolStripMenuItem
			// 
			this.einstellungenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.schnittstelleToolStripMenuItem,
					this.baudrateToolStripMenuItem, this.button1ToolStripMenuItem, this.button2ToolStripMenuItem, this.button3ToolStripMenuItem,
					this.userButton4ToolStripMenuItem, this.userButton5ToolStripMenuItem, this.userButton6ToolStripMenuItem
			});
			this.einstellungenToolStripMenuItem.Name = "einstellungenToolStripMenuItem";
			this.einstellungenToolStripMenuItem.Size = new System.Drawing.Size(108, 23);
			this.einstellungenToolStripMenuItem.Text = "&Einstellungen";
			this.einstellungenToolStripMenuItem.ToolTipText = "Einstellungen des Programms";
			// 
			// schnittstelleToolStripMenuItem
			// 
			this.schnittstelleToolStripMenuItem.Name = "schnittstelleToolStripMenuItem";
			this.schnittstelleToolStripMenuItem.Size = new System.Drawing.Size(164, 24);
			this.schnittstelleToolStripMenuItem.Text = "Schnittstelle";
			this.schnittstelleToolStripMenuItem.Click += new System.EventHandler(this.schnittstelleToolStripMenuItem_Click);
			// 
			// baudrateToolStripMenuItem
			// 
			this.baudrateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem2,
					this.toolStripMenuItem3, this.toolStripMenuItem4, this.toolStripMenuItem5, this.toolStripMenuItem6, this.toolStripMenuItem7,
					this.toolStripMenuItem8, this.toolStripMenuItem9, this.toolStripMenuItem10
			});
			this.baudrateToolStripMenuItem.Name = "baudrateToolStripMenuItem";
			this.baudrateToolStripMenuItem.Size = new System.Drawing.Size(164, 24);
			this.baudrateToolStripMenuItem.Text = "&Baudrate";
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(126, 24);
			this.toolStripMenuItem2.Text = "600";
			this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(126, 24);
			this.toolStripMenuItem3.Text = "1200";
			this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(126, 24);
			this.toolStripMenuItem4.Text = "2400";
			this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(126, 24);
			this.toolStripMenuItem5.Text = "4800";
			this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new System.Drawing.Size(126, 24);
			this.toolStripMenuItem6.Text = "9600";
			this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
			// 
			// toolStripMenuItem7
			// 
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			this.toolStripMenuItem7.Size = new System.Drawing.Size(126, 24);
			this.toolStripMenuItem7.Text = "19200";
			this.toolStripMenuItem7.Click += new System.EventHandler(this.toolStripMenuItem7_Click);
			// 
			// toolStripMenuItem8
			// 
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			this.toolStripMenuItem8.Size = new System.Drawing.Size(126, 24);
			this.toolStripMenuItem8.Text = "38400";
			this.toolStripMenuItem8.Click += new System.EventHandler(this.toolStripMenuItem8_Click);
			// 
			// toolStripMenuItem9
			// 
			this.toolStripMenuItem9.Name = "toolStripMenuItem9";
			this.toolStripMenuItem9.Size = new System.Drawing.Size(126, 24);
			this.toolStripMenuItem9.Text = "57600";
			this.toolStripMenuItem9.Click += new System.EventHandler(this.toolStripMenuItem9_Click);
			// 
			// toolStripMenuItem10
			// 
			this.toolStripMenuItem10.Name = "toolStripMenuItem10";
			this.toolStripMenuItem10.Size = new System.Drawing.Size(126, 24);
			this.toolStripMenuItem10.Text = "115200";
			this.toolStripMenuItem10.Click += new System.EventHandler(this.toolStripMenuItem10_Click);
			// 
			// button1ToolStripMenuItem
			// 
			this.button1ToolStripMenuItem.Name = "button1ToolStripMenuItem";
			this.button1ToolStripMenuItem.Size = new System.Drawing.Size(164, 24);
			this.button1ToolStripMenuItem.Text = "UserButton &1";
			this.button1ToolStripMenuItem.Click += new System.EventHandler(this.button1ToolStripMenuItem_Click);
			// 
			// button2ToolStripMenuItem
			// 
			this.button2ToolStripMenuItem.Name = "button2ToolStripMenuItem";
			this.button2ToolStripMenuItem.Size = new System.Drawing.Size(164, 24);
			this.button2ToolStripMenuItem.Text = "UserButton &2";
			this.button2ToolStripMenuItem.Click += new System.EventHandler(this.button2ToolStripMenuItem_Click);
			// 
			// button3ToolStripMenuItem
			// 
			this.button3ToolStripMenuItem.Name = "button3ToolStripMenuItem";
			this.button3ToolStripMenuItem.Size = new System.Drawing.Size(164, 24);
			this.button3ToolStripMenuItem.Text = "UserButton &3";
			this.button3ToolStripMenuItem.Click += new System.EventHandler(this.button3ToolStripMenuItem_Click);
			// 
			// userButton4ToolStripMenuItem
			// 
			this.userButton4ToolStripMenuItem.Name = "userButton4ToolStripMenuItem";
			this.userButton4ToolStripMenuItem.Size = new System.Drawing.Size(164, 24);
			this.userButton4ToolStripMenuItem.Text = "UserButton &4";
			this.userButton4ToolStripMenuItem.Click += new System.EventHandler(this.userButton4ToolStripMenuItem_Click);
			// 
			// userButton5ToolStripMenuItem
			// 
			this.userButton5ToolStripMenuItem.Name = "userButton5ToolStripMenuItem";
			this.userButton5ToolStripMenuItem.Size = new System.Drawing.Size(164, 24);
			this.userButton5ToolStripMenuItem.Text = "UserButton &5";
			this.userButton5ToolStripMenuItem.Click += new System.EventHandler(this.userButton5ToolStripMenuItem_Click);
			// 
			// userButton6ToolStripMenuItem
			// 
			this.userButton6ToolStripMenuItem.Name = "userButton6ToolStripMenuItem";
			this.userButton6ToolStripMenuItem.Size = new System.Drawing.Size(164, 24);
			this.userButton6ToolStripMenuItem.Text = "UserButton &6";
			this.userButton6ToolStripMenuItem.Click += new System.EventHandler(this.userButton6ToolStripMenuItem_Click);
			// 
			// aktionToolStripMenuItem
			// 
			this.aktionToolStripMenuItem.Enabled = false;
			this.aktionToolStripMenuItem.Name = "aktionToolStripMenuItem";
			this.aktionToolStripMenuItem.Size = new System.Drawing.Size(65, 23);
			this.aktionToolStripMenuItem.Text = "&Aktion";
			this.aktionToolStripMenuItem.ToolTipText = "Aktion ausführen";
			// 
			// hilfeToolStripMenuItem
			// 
			this.hilfeToolStripMenuItem.Enabled = false;
			this.hilfeToolStripMenuItem.Name = "hilfeToolStripMenuItem";
			this.hilfeToolStripMenuItem.Size = new System.Drawing.Size(53, 23);
			this.hilfeToolStripMenuItem.Text = "&Hilfe";
			this.hilfeToolStripMenuItem.ToolTipText = "Hilfe anzeigen";
			// 
			// serialPort1
			// 
			this.serialPort1.BaudRate = 115200;
			this.serialPort1.ReadTimeout = 100;
			this.serialPort1.WriteTimeout = 100;
			// 
			// InitBtn
			// 
			this.InitBtn.Font = (new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
				((byte)(0))));
			this.InitBtn.Location = new System.Drawing.Point(525, 63);
			this.InitBtn.Margin = new System.Windows.Forms.Padding(4);
			this.InitBtn.Name = "InitBtn";
			this.InitBtn.Size = new System.Drawing.Size(136, 28);
			this.InitBtn.TabIndex = 1;
			this.InitBtn.Text = "Initialisieren";
			this.toolTip1.SetToolTip(this.InitBtn, "Initcode 20H zum Basic senden");
			this.InitBtn.UseVisualStyleBackColor = true;
			this.InitBtn.Click += new System.EventHandler(this.InitBtn_Click);
			// 
			// RTBox
			// 
			this.RTBox.AcceptsTab = true;
			this.RTBox.Location = new System.Drawing.Point(143, 33);
			this.RTBox.Name = "RTBox";
			this.RTBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
			this.RTBox.ShowSelectionMargin = true;
			this.RTBox.Size = new System.Drawing.Size(375, 380);
			this.RTBox.TabIndex = 2;
			this.RTBox.Text = " ";
			this.RTBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
			this.RTBox.TextChanged += new System.EventHandler(this.RTBox_TextChanged);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Font = (new System.Drawing.Font("Segoe UI", 10F));
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tSSioLabel, this.tSBaudLabel,
					this.sTFileLabel
			});
			this.statusStrip1.Location = new System.Drawing.Point(0, 414);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(669, 24);
			this.statusStrip1.TabIndex = 7;
			// 
			// tSSioLabel
			// 
			this.tSSioLabel.Name = "tSSioLabel";
			this.tSSioLabel.Size = new System.Drawing.Size(50, 19);
			this.tSSioLabel.Text = "COM1";
			// 
			// tSBaudLabel
			// 
			this.tSBaudLabel.Font = (new System.Drawing.Font("Segoe UI", 10F));
			this.tSBaudLabel.Name = "tSBaudLabel";
			this.tSBaudLabel.Size = new System.Drawing.Size(92, 19);
			this.tSBaudLabel.Text = "115200 Baud";
			// 
			// sTFileLabel
			// 
			this.sTFileLabel.Name = "sTFileLabel";
			this.sTFileLabel.Size = new System.Drawing.Size(35, 19);
			this.sTFileLabel.Text = "Leer";
			// 
			// StartBtn
			// 
			this.StartBtn.Font = (new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
				((byte)(0))));
			this.StartBtn.Location = new System.Drawing.Point(3, 33);
			this.StartBtn.Name = "StartBtn";
			this.StartBtn.Size = new System.Drawing.Size(136, 23);
			this.StartBtn.TabIndex = 4;
			this.StartBtn.Text = "Start";
			this.toolTip1.SetToolTip(this.StartBtn, "Programmausführung starten - Befehl RUN");
			this.StartBtn.UseVisualStyleBackColor = true;
			this.StartBtn.Click += new System.EventHandler(this.StartBtn_Click);
			// 
			// StopBtn
			// 
			this.StopBtn.Font = (new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
				((byte)(0))));
			this.StopBtn.Location = new System.Drawing.Point(3, 63);
			this.StopBtn.Name = "StopBtn";
			this.StopBtn.Size = new System.Drawing.Size(136, 28);
			this.StopBtn.TabIndex = 5;
			this.StopBtn.Text = "Stop";
			this.toolTip1.SetToolTip(this.StopBtn, "Programmausführung stoppen - Kommando STOP");
			this.StopBtn.UseVisualStyleBackColor = true;
			this.StopBtn.Click += new System.EventHandler(this.StopBtn_Click);
			// 
			// LoadBtn
			// 
			this.LoadBtn.Enabled = false;
			this.LoadBtn.Font = (new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
				((byte)(0))));
			this.LoadBtn.Location = new System.Drawing.Point(524, 97);
			this.LoadBtn.Name = "LoadBtn";
			this.LoadBtn.Size = new System.Drawing.Size(136, 23);
			this.LoadBtn.TabIndex = 6;
			this.LoadBtn.Text = "Datei senden";
			this.toolTip1.SetToolTip(this.LoadBtn, "Gewählte Datei zum Basic senden");
			this.LoadBtn.UseVisualStyleBackColor = true;
			this.LoadBtn.Click += new System.EventHandler(this.LoadBtn_Click);
			// 
			// Timer
			// 
			this.Timer.Enabled = true;
			this.Timer.Tick += new System.EventHandler(this.Timer_Tick);
			// 
			// EndBtn
			// 
			this.EndBtn.Font = (new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
				((byte)(0))));
			this.EndBtn.Location = new System.Drawing.Point(521, 388);
			this.EndBtn.Name = "EndBtn";
			this.EndBtn.Size = new System.Drawing.Size(136, 23);
			this.EndBtn.TabIndex = 8;
			this.EndBtn.Text = "Beenden";
			this.toolTip1.SetToolTip(this.EndBtn, "Programm beenden");
			this.EndBtn.UseVisualStyleBackColor = true;
			this.EndBtn.Click += new System.EventHandler(this.beendenToolStripMenuItem_Click);
			// 
			// OpenFileDlg
			// 
			this.OpenFileDlg.DefaultExt = "BAS";
			this.OpenFileDlg.FileName = "BASICNEU";
			this.OpenFileDlg.Filter = "Basic (*.BAS)|*.BAS|Basic (*.LIS)|*.LIS|Text (*.TXT)|*.TXT|Alle (*.*)|*.*";
			this.OpenFileDlg.RestoreDirectory = true;
			// 
			// ListBtn
			// 
			this.ListBtn.Font = (new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
				((byte)(0))));
			this.ListBtn.Location = new System.Drawing.Point(3, 126);
			this.ListBtn.Name = "ListBtn";
			this.ListBtn.Size = new System.Drawing.Size(136, 23);
			this.ListBtn.TabIndex = 9;
			this.ListBtn.Text = "LIST";
			this.toolTip1.SetToolTip(this.ListBtn, "Programm anzeigen - Befehl LIST");
			this.ListBtn.UseVisualStyleBackColor = true;
			this.ListBtn.Click += new System.EventHandler(this.ListBtn_Click);
			// 
			// ContBtn
			// 
			this.ContBtn.Font = (new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
				((byte)(0))));
			this.ContBtn.Location = new System.Drawing.Point(3, 97);
			this.ContBtn.Name = "ContBtn";
			this.ContBtn.Size = new System.Drawing.Size(136, 23);
			this.ContBtn.TabIndex = 10;
			this.ContBtn.Text = "Weiter";
			this.toolTip1.SetToolTip(this.ContBtn, "Unterbrochenes Programm weiter ausführen - Befehl CONT");
			this.ContBtn.UseVisualStyleBackColor = true;
			this.ContBtn.Click += new System.EventHandler(this.ContBtn_Click);
			// 
			// NeuBtn
			// 
			this.NeuBtn.Font = (new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
				((byte)(0))));
			this.NeuBtn.Location = new System.Drawing.Point(2, 155);
			this.NeuBtn.Name = "NeuBtn";
			this.NeuBtn.Size = new System.Drawing.Size(136, 23);
			this.NeuBtn.TabIndex = 11;
			this.NeuBtn.Text = "Neu";
			this.toolTip1.SetToolTip(this.NeuBtn, "Programm im RAM löschen - Befehl NEW");
			this.NeuBtn.UseVisualStyleBackColor = true;
			this.NeuBtn.Click += new System.EventHandler(this.NeuBtn_Click);
			// 
			// EraBtn
			// 
			this.EraBtn.Font = (new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
				((byte)(0))));
			this.EraBtn.Location = new System.Drawing.Point(4, 388);
			this.EraBtn.Name = "EraBtn";
			this.EraBtn.Size = new System.Drawing.Size(137, 23);
			this.EraBtn.TabIndex = 12;
			this.EraBtn.Text = "EEPR Löschen";
			this.toolTip1.SetToolTip(this.EraBtn, "Speicherbaustein löschen - Befehl ERASE");
			this.EraBtn.UseVisualStyleBackColor = true;
			this.EraBtn.Click += new System.EventHandler(this.EraBtn_Click);
			// 
			// ProgBtn
			// 
			this.ProgBtn.Font = (new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
				((byte)(0))));
			this.ProgBtn.Location = new System.Drawing.Point(1, 184);
			this.ProgBtn.Name = "ProgBtn";
			this.ProgBtn.Size = new System.Drawing.Size(136, 23);
			this.ProgBtn.TabIndex = 13;
			this.ProgBtn.Text = "PROG";
			this.toolTip1.SetToolTip(this.ProgBtn, "Programm speichern - Befehl PROG");
			this.ProgBtn.UseVisualStyleBackColor = true;
			this.ProgBtn.Click += new System.EventHandler(this.ProgBtn_Click);
			// 
			// DispClrBtn
			// 
			this.DispClrBtn.Font = (new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
				((byte)(0))));
			this.DispClrBtn.Location = new System.Drawing.Point(524, 33);
			this.DispClrBtn.Name = "DispClrBtn";
			this.DispClrBtn.Size = new System.Drawing.Size(137, 23);
			this.DispClrBtn.TabIndex = 14;
			this.DispClrBtn.Text = "DisplayClear";
			this.toolTip1.SetToolTip(this.DispClrBtn, "Anzeigefenster löschen");
			this.DispClrBtn.UseVisualStyleBackColor = true;
			this.DispClrBtn.Click += new System.EventHandler(this.DispClrBtn_Click);
			// 
			// UBtn4
			// 
			this.UBtn4.BackColor = System.Drawing.SystemColors.Info;
			this.UBtn4.Enabled = false;
			this.UBtn4.Font = (new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
				((byte)(0))));
			this.UBtn4.Location = new System.Drawing.Point(2, 300);
			this.UBtn4.Name = "UBtn4";
			this.UBtn4.Size = new System.Drawing.Size(135, 23);
			this.UBtn4.TabIndex = 15;
			this.UBtn4.Text = "User 4";
			this.UBtn4.UseVisualStyleBackColor = false;
			this.UBtn4.Click += new System.EventHandler(this.UBtn4_Click);
			// 
			// UBtn5
			// 
			this.UBtn5.BackColor = System.Drawing.SystemColors.Info;
			this.UBtn5.Enabled = false;
			this.UBtn5.Font = (new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
				((byte)(0))));
			this.UBtn5.Location = new System.Drawing.Point(3, 329);
			this.UBtn5.Name = "UBtn5";
			this.UBtn5.Size = new System.Drawing.Size(135, 26);
			this.UBtn5.TabIndex = 17;
			this.UBtn5.Text = "User 5";
			this.UBtn5.UseVisualStyleBackColor = false;
			this.UBtn5.Click += new System.EventHandler(this.UBtn5_Click);
			// 
			// UBtn6
			// 
			this.UBtn6.BackColor = System.Drawing.SystemColors.Info;
			this.UBtn6.Enabled = false;
			this.UBtn6.Font = (new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
				((byte)(0))));
			this.UBtn6.Location = new System.Drawing.Point(3, 359);
			this.UBtn6.Name = "UBtn6";
			this.UBtn6.Size = new System.Drawing.Size(134, 23);
			this.UBtn6.TabIndex = 18;
			this.UBtn6.Text = "User 6";
			this.UBtn6.UseVisualStyleBackColor = false;
			this.UBtn6.Click += new System.EventHandler(this.UBtn6_Click);
			// 
			// UBtn3
			// 
			this.UBtn3.BackColor = System.Drawing.SystemColors.Info;
			this.UBtn3.Enabled = false;
			this.UBtn3.Font = (new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
				((byte)(0))));
			this.UBtn3.Location = new System.Drawing.Point(3, 271);
			this.UBtn3.Name = "UBtn3";
			this.UBtn3.Size = new System.Drawing.Size(134, 23);
			this.UBtn3.TabIndex = 16;
			this.UBtn3.Text = "User 3";
			this.UBtn3.UseVisualStyleBackColor = false;
			this.UBtn3.Click += new System.EventHandler(this.UBtn3_Click);
			// 
			// Btn10
			// 
			this.Btn10.Font = (new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
				((byte)(0))));
			this.Btn10.Location = new System.Drawing.Point(525, 126);
			this.Btn10.Name = "Btn10";
			this.Btn10.Size = new System.Drawing.Size(132, 23);
			this.Btn10.TabIndex = 21;
			this.Btn10.Text = "button1";
			this.Btn10.UseVisualStyleBackColor = true;
			this.Btn10.Visible = false;
			this.Btn10.Click += new System.EventHandler(this.Btn10_Click);
			// 
			// Btn11
			// 
			this.Btn11.Font = (new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
				((byte)(0))));
			this.Btn11.Location = new System.Drawing.Point(525, 155);
			this.Btn11.Name = "Btn11";
			this.Btn11.Size = new System.Drawing.Size(132, 23);
			this.Btn11.TabIndex = 22;
			this.Btn11.Text = "button2";
			this.Btn11.UseVisualStyleBackColor = true;
			this.Btn11.Visible = false;
			this.Btn11.Click += new System.EventHandler(this.Btn11_Click);
			// 
			// Btn12
			// 
			this.Btn12.Font = (new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
				((byte)(0))));
			this.Btn12.Location = new System.Drawing.Point(524, 184);
			this.Btn12.Name = "Btn12";
			this.Btn12.Size = new System.Drawing.Size(132, 25);
			this.Btn12.TabIndex = 24;
			this.Btn12.Text = "button3";
			this.Btn12.UseVisualStyleBackColor = true;
			this.Btn12.Visible = false;
			this.Btn12.Click += new System.EventHandler(this.Btn12_Click);
			// 
			// Btn13
			// 
			this.Btn13.Font = (new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
				((byte)(0))));
			this.Btn13.Location = new System.Drawing.Point(525, 213);
			this.Btn13.Name = "Btn13";
			this.Btn13.Size = new System.Drawing.Size(132, 25);
			this.Btn13.TabIndex = 25;
			this.Btn13.Text = "button4";
			this.Btn13.UseVisualStyleBackColor = true;
			this.Btn13.Visible = false;
			this.Btn13.Click += new System.EventHandler(this.Btn13_Click);
			// 
			// Btn14
			// 
			this.Btn14.Font = (new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
				((byte)(0))));
			this.Btn14.Location = new System.Drawing.Point(525, 244);
			this.Btn14.Name = "Btn14";
			this.Btn14.Size = new System.Drawing.Size(132, 25);
			this.Btn14.TabIndex = 26;
			this.Btn14.Text = "button5";
			this.Btn14.UseVisualStyleBackColor = true;
			this.Btn14.Visible = false;
			this.Btn14.Click += new System.EventHandler(this.Btn14_Click);
			// 
			// Btn15
			// 
			this.Btn15.Font = (new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
				((byte)(0))));
			this.Btn15.Location = new System.Drawing.Point(525, 275);
			this.Btn15.Name = "Btn15";
			this.Btn15.Size = new System.Drawing.Size(132, 25);
			this.Btn15.TabIndex = 27;
			this.Btn15.Text = "button6";
			this.Btn15.UseVisualStyleBackColor = true;
			this.Btn15.Visible = false;
			this.Btn15.Click += new System.EventHandler(this.Btn15_Click);
			// 
			// Btn16
			// 
			this.Btn16.Font = (new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
				((byte)(0))));
			this.Btn16.Location = new System.Drawing.Point(525, 306);
			this.Btn16.Name = "Btn16";
			this.Btn16.Size = new System.Drawing.Size(132, 25);
			this.Btn16.TabIndex = 28;
			this.Btn16.Text = "button7";
			this.Btn16.UseVisualStyleBackColor = true;
			this.Btn16.Visible = false;
			this.Btn16.Click += new System.EventHandler(this.Btn16_Click);
			// 
			// Btn17
			// 
			this.Btn17.Font = (new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
				((byte)(0))));
			this.Btn17.Location = new System.Drawing.Point(525, 337);
			this.Btn17.Name = "Btn17";
			this.Btn17.Size = new System.Drawing.Size(132, 25);
			this.Btn17.TabIndex = 29;
			this.Btn17.Text = "button8";
			this.Btn17.UseVisualStyleBackColor = true;
			this.Btn17.Visible = false;
			this.Btn17.Click += new System.EventHandler(this.Btn17_Click);
			// 
			// UBtn1
			// 
			this.UBtn1.BackColor = System.Drawing.SystemColors.Info;
			this.UBtn1.Enabled = false;
			this.UBtn1.Font = (new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
				((byte)(0))));
			this.UBtn1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.UBtn1.Location = new System.Drawing.Point(3, 213);
			this.UBtn1.Name = "UBtn1";
			this.UBtn1.Size = new System.Drawing.Size(134, 23);
			this.UBtn1.TabIndex = 30;
			this.UBtn1.Text = "User 1";
			this.UBtn1.UseVisualStyleBackColor = false;
			this.UBtn1.Click += new System.EventHandler(this.UBtn1_Click);
			// 
			// UBtn2
			// 
			this.UBtn2.BackColor = System.Drawing.SystemColors.Info;
			this.UBtn2.Enabled = false;
			this.UBtn2.Font = (new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
				((byte)(0))));
			this.UBtn2.Location = new System.Drawing.Point(3, 242);
			this.UBtn2.Name = "UBtn2";
			this.UBtn2.Size = new System.Drawing.Size(135, 23);
			this.UBtn2.TabIndex = 31;
			this.UBtn2.Text = "User 2";
			this.UBtn2.UseVisualStyleBackColor = false;
			this.UBtn2.Click += new System.EventHandler(this.UBtn2_Click);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(669, 438);
			this.Controls.Add(this.UBtn2);
			this.Controls.Add(this.Btn17);
			this.Controls.Add(this.Btn16);
			this.Controls.Add(this.Btn15);
			this.Controls.Add(this.Btn14);
			this.Controls.Add(this.Btn13);
			this.Controls.Add(this.Btn12);
			this.Controls.Add(this.Btn11);
			this.Controls.Add(this.Btn10);
			this.Controls.Add(this.UBtn3);
			this.Controls.Add(this.UBtn1);
			this.Controls.Add(this.UBtn6);
			this.Controls.Add(this.UBtn5);
			this.Controls.Add(this.UBtn4);
			this.Controls.Add(this.DispClrBtn);
			this.Controls.Add(this.ProgBtn);
			this.Controls.Add(this.EraBtn);
			this.Controls.Add(this.NeuBtn);
			this.Controls.Add(this.ContBtn);
			this.Controls.Add(this.ListBtn);
			this.Controls.Add(this.EndBtn);
			this.Controls.Add(this.LoadBtn);
			this.Controls.Add(this.StopBtn);
			this.Controls.Add(this.StartBtn);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.RTBox);
			this.Controls.Add(this.InitBtn);
			this.Controls.Add(this.menuStrip1);
			this.Font = (new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
				((byte)(0))));
			this.MainMenuStrip = this.menuStrip1;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "Form1";
			this.Text = "IS51Basic Terminal";
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
#endregion

		private void menuStrip1_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e) {
		}

		private void beendenToolStripMenuItem_Click(object sender, System.EventArgs e) {
			// Saves before closing so the current settings survive; EndBtn is wired to this same
			// handler.
			WriteConfig();
			Close();
			serialPort1.Close();
		}

		private void InitBtn_Click(object sender, System.EventArgs e) {
			// Sends one space (byte 0x20) with no line ending. Like the other send handlers, it
			// needs an open port, since SerialPort.Write throws InvalidOperationException on a
			// closed one.
			serialPort1.Write(" ");
		}

		/// <summary>
		/// Runs on the UI thread, so received text can go straight into RTBox without Invoke.
		/// </summary>
		private void Timer_Tick(object sender, System.EventArgs e) {

			// Neue Routine
			string sStr;
			int iCnt;

			// The IsOpen test comes first because BytesToRead throws on a closed port, which
			// happens when OpenPort failed.
			iCnt = serialPort1.IsOpen ? serialPort1.BytesToRead : 0;	// Bytes im Eingangspuffer?
			// Skips the read and the scroll when nothing arrived or the port could not be opened,
			// so an idle port causes no UI updates.
			if (iCnt != 0) {
				// Takes everything buffered so far, which may end partway through a line; the rest
				// is appended on a later tick.
				sStr = serialPort1.ReadExisting();
				RTBox.AppendText(sStr);
				RTBox.ScrollToCaret();
			}
		}

		/// <summary>
		/// Each of the nine baud items follows the same pattern: it sets the rate on serialPort1
		/// without reopening the port, checks itself and unchecks the rest, updates the status
		/// label and saves the config.
		/// </summary>
		private void toolStripMenuItem2_Click(object sender, System.EventArgs e) {

			serialPort1.BaudRate = 600;
			toolStripMenuItem2.Checked = true;
			toolStripMenuItem3.Checked = false;
			toolStripMenuItem4.Checked = false;
			toolStripMenuItem5.Checked = false;
			toolStripMenuItem6.Checked = false;
			toolStripMenuItem7.Checked = false;
			toolStripMenuItem8.Checked = false;
			toolStripMenuItem9.Checked = false;
			toolStripMenuItem10.Checked = false;
			tSBaudLabel.Text = "600 Baud";
			WriteConfig();
		}

		private void toolStripMenuItem3_Click(object sender, System.EventArgs e) {
			serialPort1.BaudRate = 1200;
			toolStripMenuItem2.Checked = false;
			toolStripMenuItem3.Checked = true;
			toolStripMenuItem4.Checked = false;
			toolStripMenuItem5.Checked = false;
			toolStripMenuItem6.Checked = false;
			toolStripMenuItem7.Checked = false;
			toolStripMenuItem8.Checked = false;
			toolStripMenuItem9.Checked = false;
			toolStripMenuItem10.Checked = false;
			tSBaudLabel.Text = "1200 Baud";
			WriteConfig();
		}

		private void toolStripMenuItem4_Click(object sender, System.EventArgs e) {
			serialPort1.BaudRate = 2400;
			toolStripMenuItem2.Checked = false;
			toolStripMenuItem3.Checked = false;
			toolStripMenuItem4.Checked = true;
			toolStripMenuItem5.Checked = false;
			toolStripMenuItem6.Checked = false;
			toolStripMenuItem7.Checked = false;
			toolStripMenuItem8.Checked = false;
			toolStripMenuItem9.Checked = false;
			toolStripMenuItem10.Checked = false;
			tSBaudLabel.Text = "2400 Baud";
			WriteConfig();
		}

		private void toolStripMenuItem5_Click(object sender, System.EventArgs e) {
			serialPort1.BaudRate = 4800;
			toolStripMenuItem2.Checked = false;
			toolStripMenuItem3.Checked = false;
			toolStripMenuItem4.Checked = false;
			toolStripMenuItem5.Checked = true;
			toolStripMenuItem6.Checked = false;
			toolStripMenuItem7.Checked = false;
			toolStripMenuItem8.Checked = false;
			toolStripMenuItem9.Checked = false;
			toolStripMenuItem10.Checked = false;
			tSBaudLabel.Text = "4800 Baud";
			WriteConfig();
		}

		private void toolStripMenuItem6_Click(object sender, System.EventArgs e) {
			serialPort1.BaudRate = 9600;
			toolStripMenuItem2.Checked = false;
			toolStripMenuItem3.Checked = false;
			toolStripMenuItem4.Checked = false;
			toolStripMenuItem5.Checked = false;
			toolStripMenuItem6.Checked = true;
			toolStripMenuItem7.Checked = false;
			toolStripMenuItem8.Checked = false;
			toolStripMenuItem9.Checked = false;
			toolStripMenuItem10.Checked = false;
			tSBaudLabel.Text = "9600 Baud";
			WriteConfig();
		}

		private void toolStripMenuItem7_Click(object sender, System.EventArgs e) {
			serialPort1.BaudRate = 19200;
			toolStripMenuItem2.Checked = false;
			toolStripMenuItem3.Checked = false;
			toolStripMenuItem4.Checked = false;
			toolStripMenuItem5.Checked = false;
			toolStripMenuItem6.Checked = false;
			toolStripMenuItem7.Checked = true;
			toolStripMenuItem8.Checked = false;
			toolStripMenuItem9.Checked = false;
			toolStripMenuItem10.Checked = false;
			tSBaudLabel.Text = "19200 Baud";
			WriteConfig();
		}

		private void toolStripMenuItem8_Click(object sender, System.EventArgs e) {
			serialPort1.BaudRate = 38400;
			toolStripMenuItem2.Checked = false;
			toolStripMenuItem3.Checked = false;
			toolStripMenuItem4.Checked = false;
			toolStripMenuItem5.Checked = false;
			toolStripMenuItem6.Checked = false;
			toolStripMenuItem7.Checked = false;
			toolStripMenuItem8.Checked = true;
			toolStripMenuItem9.Checked = false;
			toolStripMenuItem10.Checked = false;
			tSBaudLabel.Text = "38400 Baud";
			WriteConfig();
		}

		private void toolStripMenuItem9_Click(object sender, System.EventArgs e) {
			serialPort1.BaudRate = 57600;
			toolStripMenuItem2.Checked = false;
			toolStripMenuItem3.Checked = false;
			toolStripMenuItem4.Checked = false;
			toolStripMenuItem5.Checked = false;
			toolStripMenuItem6.Checked = false;
			toolStripMenuItem7.Checked = false;
			toolStripMenuItem8.Checked = false;
			toolStripMenuItem9.Checked = true;
			toolStripMenuItem10.Checked = false;
			tSBaudLabel.Text = "57600 Baud";
			WriteConfig();
		}

		private void toolStripMenuItem10_Click(object sender, System.EventArgs e) {
			serialPort1.BaudRate = 115200;
			toolStripMenuItem2.Checked = false;
			toolStripMenuItem3.Checked = false;
			toolStripMenuItem4.Checked = false;
			toolStripMenuItem5.Checked = false;
			toolStripMenuItem6.Checked = false;
			toolStripMenuItem7.Checked = false;
			toolStripMenuItem8.Checked = false;
			toolStripMenuItem9.Checked = false;
			toolStripMenuItem10.Checked = true;
			tSBaudLabel.Text = "115200 Baud";
			WriteConfig();
		}

		private void öffnenToolStripMenuItem_Click(object sender, System.EventArgs e) {
			// Cancelling leaves the label, LoadBtn and the config unchanged.
			if (OpenFileDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				// The status label text serves as the stored upload path; both LoadBtn_Click and
				// WriteConfig read it from there.
				sTFileLabel.Text = OpenFileDlg.FileName;
				LoadBtn.Enabled = true;
				WriteConfig();
			}
		}

		private void schnittstelleToolStripMenuItem_Click(object sender, System.EventArgs e) {
			if (sioDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				// Only the label changes here; OpenPort copies it into serialPort1.PortName below.
				tSSioLabel.Text = sioDialog.SioListBox.SelectedItem.ToString();
			}
			// Runs even when the dialog was cancelled, so the port is always closed and reopened
			// under the label's name; closing an already closed port does nothing.
			serialPort1.Close();
			OpenPort();
			// Saves serialPort1.PortName, which OpenPort has already set even when the port failed
			// to open.
			WriteConfig();
		}

		/// <summary>
		/// Uploads the selected file line by line. After each line it blocks until the device has
		/// sent back at least as many bytes as were written, or until no further byte has come
		/// for the port's ReadTimeout, then shows that reply; with no reply at all it stops. The
		/// next line is sent only after this, so lines do not overrun the device. The file is
		/// closed even when sending fails.
		/// </summary>
		private void LoadBtn_Click(object sender, System.EventArgs e) {
			string sRl;
			StreamReader sReader;

			// A missing or unreadable file throws here, before the try, so no reader needs
			// closing.
			sReader = new StreamReader(sTFileLabel.Text);
			try {
				while (!sReader.EndOfStream) {
					// The line gets "\r\n" appended, and WriteLine then adds the port's NewLine
					// after it, which is "\n" by default.
					sRl = sReader.ReadLine() + "\r\n";
					// iLast starts at -1 so the first pass always counts as a change and starts
					// the quiet-time clock.
					int iBytesInBuffer, iLen, iLast = -1, iTick = 0;
					// Number of reply bytes to wait for. For the 10-character line "10 PRINT X",
					// sRl has 12 characters and the loop waits for 14 bytes.
					iLen = sRl.Length + 2;
					serialPort1.WriteLine(sRl);
					// Busy loop on the UI thread. The form does not repaint or react until enough
					// bytes have arrived, or the device has sent nothing more for ReadTimeout.
					do{
						iBytesInBuffer = serialPort1.BytesToRead;
						// iTick is reset each time the buffered count changes, so the timeout
						// measures quiet time since the last new byte. With ReadTimeout 100, five
						// bytes followed by 100 ms of silence end the loop at 5.
						if (iBytesInBuffer != iLast) {
							iLast = iBytesInBuffer;
							iTick = Environment.TickCount;
						}
					} while (iBytesInBuffer < iLen && Environment.TickCount - iTick < serialPort1.ReadTimeout);
					// Nothing came back at all: the device is off, so the rest is not sent.
					if (iBytesInBuffer == 0) {
						break;
					}
					// Shows everything buffered, which can be more than iLen bytes.
					sRl = serialPort1.ReadExisting();
					RTBox.AppendText(sRl);
					RTBox.ScrollToCaret();
				}
			} finally {
				sReader.Close();
			}

		}

		private void StartBtn_Click(object sender, System.EventArgs e) {
			// WriteLine adds the port's NewLine after the explicit "\r\n", as in the other command
			// buttons.
			serialPort1.WriteLine("RUN\r\n");
		}

		private void StopBtn_Click(object sender, System.EventArgs e) {
			// Sends the control character Ctrl+C (ASCII 3) followed by a line ending.
			serialPort1.WriteLine("\u0003\r\n");
		}
		private void ListBtn_Click(object sender, System.EventArgs e) {
			serialPort1.WriteLine("LIST\r\n");
		}

		private void ContBtn_Click(object sender, System.EventArgs e) {
			serialPort1.WriteLine("CONT\r\n");
		}

		private void NeuBtn_Click(object sender, System.EventArgs e) {
			serialPort1.WriteLine("NEW\r\n");
			// Clears the display as well, since the program it showed is being discarded.
			RTBox.Text = "";
		}

		private void EraBtn_Click(object sender, System.EventArgs e) {
			// ERASE is sent only after the user confirms with OK.
			if (MessageBox.Show("Speicher wirklich löschen?", "Meldung", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK) {
				serialPort1.WriteLine("ERASE\r\n");
			}
		}

		private void ProgBtn_Click(object sender, System.EventArgs e) {
			serialPort1.WriteLine("PROG\r\n");
		}

		private void DispClrBtn_Click(object sender, System.EventArgs e) {
			RTBox.Text = "";
		}

		private void UBtn1_Click(object sender, System.EventArgs e) {
			// Each user button sends its stored command followed by a line ending. A null command
			// concatenates to "", but a button with no command has normally been disabled by the
			// dialog or by ReadUserButton.
			serialPort1.WriteLine(sUser1 + "\r\n");
		}

		private void UBtn2_Click(object sender, System.EventArgs e) {
			serialPort1.WriteLine(sUser2 + "\r\n");
		}

		private void UBtn3_Click(object sender, System.EventArgs e) {
			serialPort1.WriteLine(sUser3 + "\r\n");
		}

		private void UBtn4_Click(object sender, System.EventArgs e) {
			serialPort1.WriteLine(sUser4 + "\r\n");
		}

		private void UBtn5_Click(object sender, System.EventArgs e) {
			serialPort1.WriteLine(sUser5 + "\r\n");
		}

		private void UBtn6_Click(object sender, System.EventArgs e) {
			serialPort1.WriteLine(sUser6 + "\r\n");
		}
		private void Btn10_Click(object sender, System.EventArgs e) {
		}
		private void Btn11_Click(object sender, System.EventArgs e) {
		}
		private void Btn12_Click(object sender, System.EventArgs e) {
		}
		private void Btn13_Click(object sender, System.EventArgs e) {
		}
		private void Btn14_Click(object sender, System.EventArgs e) {
		}
		private void Btn15_Click(object sender, System.EventArgs e) {
		}
		private void Btn16_Click(object sender, System.EventArgs e) {
		}
		private void Btn17_Click(object sender, System.EventArgs e) {
		}
		private void RTBox_TextChanged(object sender, System.EventArgs e) {
		}
		/// <summary>
		/// Each of the six user button handlers refills the shared dialog with this slot's title,
		/// command and tooltip. On OK, an empty title or the default "User N" resets the slot to
		/// defaults and disables the button; any other title stores all three values and enables
		/// it. Cancel changes nothing and writes no config.
		/// </summary>
		private void button1ToolStripMenuItem_Click(object sender, System.EventArgs e) {
			userDialog.UTBTitel.Text = sUTit1;	// Bezeichnung
			userDialog.UTBFunktion.Text = sUser1;	// Funktion
			userDialog.UTBTip.Text = sUTip1;		// ToolTip
			if (userDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				// This is the same reset rule that ReadUserButton applies when loading, so a slot
				// round-trips through the config unchanged.
				if (userDialog.UTBTitel.Text == "" || userDialog.UTBTitel.Text == "User 1") {
					UBtn1.Enabled = false;
					sUTit1 = "User 1";
					sUser1 = "";
					sUTip1 = "User 1";
					UBtn1.Text = sUTit1;
					toolTip1.SetToolTip(UBtn1, sUTip1);
				}
				else {
					UBtn1.Enabled = true;
					sUTit1 = userDialog.UTBTitel.Text;
					sUser1 = userDialog.UTBFunktion.Text;
					sUTip1 = userDialog.UTBTip.Text;
					UBtn1.Text = sUTit1;
					toolTip1.SetToolTip(UBtn1, sUTip1);
				}
				WriteConfig();
			}
		}
		private void button2ToolStripMenuItem_Click(object sender, System.EventArgs e) {
			userDialog.UTBTitel.Text = sUTit2;	// Bezeichnung
			userDialog.UTBFunktion.Text = sUser2;	// Funktion
			userDialog.UTBTip.Text = sUTip2;		// ToolTip
			if (userDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				if (userDialog.UTBTitel.Text == "" || userDialog.UTBTitel.Text == "User 2") {
					UBtn2.Enabled = false;
					sUTit2 = "User 2";
					sUser2 = "";
					sUTip2 = "User 2";
					UBtn2.Text = sUTit2;
					toolTip1.SetToolTip(UBtn2, sUTip2);
				}
				else {
					UBtn2.Enabled = true;
					sUTit2 = userDialog.UTBTitel.Text;
					sUser2 = userDialog.UTBFunktion.Text;
					sUTip2 = userDialog.UTBTip.Text;
					UBtn2.Text = sUTit2;
					toolTip1.SetToolTip(UBtn2, sUTip2);
				}
				WriteConfig();
			}
		}
		private void button3ToolStripMenuItem_Click(object sender, System.EventArgs e) {
			userDialog.UTBTitel.Text = sUTit3;
			userDialog.UTBFunktion.Text = sUser3;
			userDialog.UTBTip.Text = sUTip3;
			if (userDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				if (userDialog.UTBTitel.Text == "" || userDialog.UTBTitel.Text == "User 3") {
					UBtn3.Enabled = false;
					sUTit3 = "User 3";
					sUser3 = "";
					sUTip3 = "User 3";
					UBtn3.Text = sUTit3;
					toolTip1.SetToolTip(UBtn3, sUTip3);
				}
				else {
					UBtn3.Enabled = true;
					sUTit3 = userDialog.UTBTitel.Text;
					sUser3 = userDialog.UTBFunktion.Text;
					sUTip3 = userDialog.UTBTip.Text;
					UBtn3.Text = sUTit3;
					toolTip1.SetToolTip(UBtn3, sUTip3);
				}
				WriteConfig();
			}
		}
		private void userButton4ToolStripMenuItem_Click(object sender, System.EventArgs e) {
			userDialog.UTBTitel.Text = sUTit4;
			userDialog.UTBFunktion.Text = sUser4;
			userDialog.UTBTip.Text = sUTip4;
			if (userDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				if (userDialog.UTBTitel.Text == "" || userDialog.UTBTitel.Text == "User 4") {
					UBtn4.Enabled = false;
					sUTit4 = "User 4";
					sUser4 = "";
					sUTip4 = "User 4";
					UBtn4.Text = sUTit4;
					toolTip1.SetToolTip(UBtn4, sUTip4);
				}
				else {
					UBtn4.Enabled = true;
					sUTit4 = userDialog.UTBTitel.Text;
					sUser4 = userDialog.UTBFunktion.Text;
					sUTip4 = userDialog.UTBTip.Text;
					UBtn4.Text = sUTit4;
					toolTip1.SetToolTip(UBtn4, sUTip4);
				}
				WriteConfig();
			}
		}
		private void userButton5ToolStripMenuItem_Click(object sender, System.EventArgs e) {
			userDialog.UTBTitel.Text = sUTit5;
			userDialog.UTBFunktion.Text = sUser5;
			userDialog.UTBTip.Text = sUTip5;
			if (userDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				if (userDialog.UTBTitel.Text == "" || userDialog.UTBTitel.Text == "User 5") {
					UBtn5.Enabled = false;
					sUTit5 = "User 5";
					sUser5 = "";
					sUTip5 = "User 5";
					UBtn5.Text = sUTit5;
					toolTip1.SetToolTip(UBtn5, sUTip5);
				}
				else {
					UBtn5.Enabled = true;
					sUTit5 = userDialog.UTBTitel.Text;
					sUser5 = userDialog.UTBFunktion.Text;
					sUTip5 = userDialog.UTBTip.Text;
					UBtn5.Text = sUTit5;
					toolTip1.SetToolTip(UBtn5, sUTip5);
				}
				WriteConfig();
			}
		}
		private void userButton6ToolStripMenuItem_Click(object sender, System.EventArgs e) {
			userDialog.UTBTitel.Text = sUTit6;
			userDialog.UTBFunktion.Text = sUser6;
			userDialog.UTBTip.Text = sUTip6;
			if (userDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				if (userDialog.UTBTitel.Text == "" || userDialog.UTBTitel.Text == "User 6") {
					UBtn6.Enabled = false;
					sUTit6 = "User 6";
					sUser6 = "";
					sUTip6 = "User 6";
					UBtn6.Text = sUTit6;
					toolTip1.SetToolTip(UBtn6, sUTip6);
				}
				else {
					UBtn6.Enabled = true;
					sUTit6 = userDialog.UTBTitel.Text;
					sUser6 = userDialog.UTBFunktion.Text;
					sUTip6 = userDialog.UTBTip.Text;
					UBtn6.Text = sUTit6;
					toolTip1.SetToolTip(UBtn6, sUTip6);
				}
				WriteConfig();
			}
		}

		private void WriteConfig() {
			StreamWriter sWriter;

			// Creates or overwrites the file relative to the current working directory; null
			// fields are written as empty lines.
			sWriter = new StreamWriter("BasTerm.cfg");
			sWriter.WriteLine(sTFileLabel.Text);
			sWriter.WriteLine(serialPort1.PortName);
			sWriter.WriteLine(serialPort1.BaudRate);
			sWriter.WriteLine(sUTit1);
			sWriter.WriteLine(sUser1);
			sWriter.WriteLine(sUTip1);
			sWriter.WriteLine(sUTit2);
			sWriter.WriteLine(sUser2);
			sWriter.WriteLine(sUTip2);
			sWriter.WriteLine(sUTit3);
			sWriter.WriteLine(sUser3);
			sWriter.WriteLine(sUTip3);
			sWriter.WriteLine(sUTit4);
			sWriter.WriteLine(sUser4);
			sWriter.WriteLine(sUTip4);
			sWriter.WriteLine(sUTit5);
			sWriter.WriteLine(sUser5);
			sWriter.WriteLine(sUTip5);
			sWriter.WriteLine(sUTit6);
			sWriter.WriteLine(sUser6);
			sWriter.WriteLine(sUTip6);
			// Closing flushes the buffered text to disk; without it the file could stay
			// incomplete.
			sWriter.Close();
		}

		/// <summary>
		/// Reads BasTerm.cfg back in the order that WriteConfig writes it. A user button gets the
		/// same rule as in the UserButton handlers: an empty title or "User N" leaves it disabled.
		/// </summary>
		private void ReadConfig() {
			// Expects at least 21 lines; a shorter file makes an index below throw
			// IndexOutOfRangeException from the constructor.
			string[] sCfg = File.ReadAllLines("BasTerm.cfg");

			cfgPath = sCfg[0];
			sTFileLabel.Text = cfgPath;
			// The path is shown even when the file is gone, but sending is enabled only if the
			// file still exists.
			LoadBtn.Enabled = File.Exists(cfgPath);
			sSioNr = sCfg[1];
			// Only the label is set here; OpenPort later copies it into serialPort1.PortName.
			tSSioLabel.Text = sSioNr;
			sBaud = sCfg[2];
			// int.Parse throws FormatException if the third line is not a whole number.
			iBaud = int.Parse(sBaud);
			serialPort1.BaudRate = iBaud;
			tSBaudLabel.Text = sBaud + " Baud";
			ReadUserButton(sCfg, 1, UBtn1, out sUTit1, out sUser1, out sUTip1);
			ReadUserButton(sCfg, 2, UBtn2, out sUTit2, out sUser2, out sUTip2);
			ReadUserButton(sCfg, 3, UBtn3, out sUTit3, out sUser3, out sUTip3);
			ReadUserButton(sCfg, 4, UBtn4, out sUTit4, out sUser4, out sUTip4);
			ReadUserButton(sCfg, 5, UBtn5, out sUTit5, out sUser5, out sUTip5);
			ReadUserButton(sCfg, 6, UBtn6, out sUTit6, out sUser6, out sUTip6);
		}

		private void ReadUserButton(string[] sCfg, int iNr, System.Windows.Forms.Button uBtn, out string sUTit, out string sUser, out string sUTip) {
			string sDefault = "User " + iNr;

			sUTit = sCfg[3 * iNr];
			sUser = sCfg[3 * iNr + 1];
			sUTip = sCfg[3 * iNr + 2];
			// An empty or default title resets the slot, so the command and tooltip read from the
			// file are dropped.
			if (sUTit == "" || sUTit == sDefault) {
				sUTit = sDefault;
				sUser = "";
				sUTip = sDefault;
			}
			// After the reset above, any non-default title enables the button.
			uBtn.Enabled = sUTit != sDefault;
			uBtn.Text = sUTit;
			toolTip1.SetToolTip(uBtn, sUTip);
		}

		/// <summary>
		/// Collects each character typed in RTBox and sends the collected line when Enter arrives.
		/// The box still shows the keystrokes itself, since e.Handled is not set.
		/// </summary>
		private void OnKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {

			char wcKey;

			wcKey = e.KeyChar;
			// Every character is appended, including '\r' and backspace ('\b'), so both reach the
			// device as typed.
			sKey += wcKey;
			if (wcKey == '\r') {
				// Typing "RUN" and Enter sends "RUN\r" followed by the port's NewLine.
				serialPort1.WriteLine(sKey);
				sKey = "";
			}
		}
	}
}
