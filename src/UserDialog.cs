/*
 * Shows a fixed-size modal dialog with three public text boxes for a button's title, command and
 * tooltip. OK and Abbrechen end it with DialogResult OK or Cancel, and Enter and Escape press
 * them.
 */
using System;

namespace IS51BasicTerminal
{
	/// <summary>
	/// Einstellungen > UserButton 1 to 6: Form1 fills the three boxes before ShowDialog and
	/// takes them back after OK.
	/// </summary>
	public class UserDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// These boxes are public so that the caller can write and read them directly; the dialog
		/// itself never checks what they hold.
		/// </summary>
		public System.Windows.Forms.TextBox UTBTitel;		// Bezeichnung
		public System.Windows.Forms.TextBox UTBFunktion;	// Funktion
		public System.Windows.Forms.TextBox UTBTip;		// ToolTip
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button OkBtn;
		private System.Windows.Forms.Button AbbrechenBtn;

		public UserDialog()
		{
			InitializeComponent();
		}

#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.label1 = (new System.Windows.Forms.Label());
			this.UTBTitel = (new System.Windows.Forms.TextBox());
			this.label2 = (new System.Windows.Forms.Label());
			this.UTBFunktion = (new System.Windows.Forms.TextBox());
			this.label3 = (new System.Windows.Forms.Label());
			this.UTBTip = (new System.Windows.Forms.TextBox());
			this.OkBtn = (new System.Windows.Forms.Button());
			this.AbbrechenBtn = (new System.Windows.Forms.Button());
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 20);
			this.label1.Text = "Bezeichnung";
			// 
			// UTBTitel
			// 
			this.UTBTitel.Location = new System.Drawing.Point(118, 12);
			this.UTBTitel.Name = "UTBTitel";
			this.UTBTitel.Size = new System.Drawing.Size(260, 23);
			this.UTBTitel.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 47);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 20);
			this.label2.Text = "Funktion";
			// 
			// UTBFunktion
			// 
			this.UTBFunktion.Location = new System.Drawing.Point(118, 44);
			this.UTBFunktion.Name = "UTBFunktion";
			this.UTBFunktion.Size = new System.Drawing.Size(260, 23);
			this.UTBFunktion.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(12, 79);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 20);
			this.label3.Text = "ToolTip";
			// 
			// UTBTip
			// 
			this.UTBTip.Location = new System.Drawing.Point(118, 76);
			this.UTBTip.Name = "UTBTip";
			this.UTBTip.Size = new System.Drawing.Size(260, 23);
			this.UTBTip.TabIndex = 2;
			// 
			// OkBtn
			// 
			this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OkBtn.Location = new System.Drawing.Point(172, 112);
			this.OkBtn.Name = "OkBtn";
			this.OkBtn.Size = new System.Drawing.Size(100, 28);
			this.OkBtn.TabIndex = 3;
			this.OkBtn.Text = "OK";
			this.OkBtn.UseVisualStyleBackColor = true;
			// 
			// AbbrechenBtn
			// 
			this.AbbrechenBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.AbbrechenBtn.Location = new System.Drawing.Point(278, 112);
			this.AbbrechenBtn.Name = "AbbrechenBtn";
			this.AbbrechenBtn.Size = new System.Drawing.Size(100, 28);
			this.AbbrechenBtn.TabIndex = 4;
			this.AbbrechenBtn.Text = "Abbrechen";
			this.AbbrechenBtn.UseVisualStyleBackColor = true;
			// 
			// UserDialog
			// 
			this.AcceptButton = this.OkBtn;
			this.CancelButton = this.AbbrechenBtn;
			this.ClientSize = new System.Drawing.Size(390, 152);
			this.Controls.Add(this.AbbrechenBtn);
			this.Controls.Add(this.OkBtn);
			this.Controls.Add(this.UTBTip);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.UTBFunktion);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.UTBTitel);
			this.Controls.Add(this.label1);
			this.Font = (new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
				((byte)(0))));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UserDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "UserButton";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
#endregion
	}
}
