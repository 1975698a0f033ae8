/*
 * Shows a fixed-size dialog that lists the serial port names reported by SerialPort.GetPortNames.
 * OK and Abbrechen end it with DialogResult OK or Cancel, and Enter and Escape press them.
 */
using System;
using System.IO.Ports;

namespace IS51BasicTerminal
{
	/// <summary>
	/// Einstellungen > Schnittstelle: lists the serial ports of the machine. After OK, Form1 takes
	/// the port name from the selected item of SioListBox.
	/// </summary>
	public class SioDialog : System.Windows.Forms.Form
	{
		public System.Windows.Forms.ListBox SioListBox;
		private System.Windows.Forms.Button OkBtn;
		private System.Windows.Forms.Button AbbrechenBtn;

		public SioDialog()
		{
			InitializeComponent();
			// The list box is filled only after InitializeComponent has created it, so this call
			// must stay behind that one.
			SioListBox.Items.AddRange(SerialPort.GetPortNames());
		}

#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.SioListBox = (new System.Windows.Forms.ListBox());
			this.OkBtn = (new System.Windows.Forms.Button());
			this.AbbrechenBtn = (new System.Windows.Forms.Button());
			this.SuspendLayout();
			// 
			// SioListBox
			// 
			this.SioListBox.Location = new System.Drawing.Point(12, 12);
			this.SioListBox.Name = "SioListBox";
			this.SioListBox.Size = new System.Drawing.Size(160, 130);
			this.SioListBox.TabIndex = 0;
			// 
			// OkBtn
			// 
			this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OkBtn.Location = new System.Drawing.Point(184, 12);
			this.OkBtn.Name = "OkBtn";
			this.OkBtn.Size = new System.Drawing.Size(100, 28);
			this.OkBtn.TabIndex = 1;
			this.OkBtn.Text = "OK";
			this.OkBtn.UseVisualStyleBackColor = true;
			// 
			// AbbrechenBtn
			// 
			this.AbbrechenBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.AbbrechenBtn.Location = new System.Drawing.Point(184, 46);
			this.AbbrechenBtn.Name = "AbbrechenBtn";
			this.AbbrechenBtn.Size = new System.Drawing.Size(100, 28);
			this.AbbrechenBtn.TabIndex = 2;
			this.AbbrechenBtn.Text = "Abbrechen";
			this.AbbrechenBtn.UseVisualStyleBackColor = true;
			// 
			// SioDialog
			// 
			this.AcceptButton = this.OkBtn;
			this.CancelButton = this.AbbrechenBtn;
			this.ClientSize = new System.Drawing.Size(296, 156);
			this.Controls.Add(this.AbbrechenBtn);
			this.Controls.Add(this.OkBtn);
			this.Controls.Add(this.SioListBox);
			this.Font = (new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
				((byte)(0))));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SioDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Schnittstelle";
			this.ResumeLayout(false);

		}
#endregion
	}
}
