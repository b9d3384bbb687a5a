using System;
using System.Drawing;
using System.Windows.Forms;

namespace SysLogMgr
{
	/// <summary>
	/// Help > Register, also opened when the evaluation is over: shows whether this copy is
	/// registered or when its evaluation ends, and lets the user go on or quit the program.
	/// Once the evaluation has ended, only quitting is offered.
	/// </summary>
	public class frmRegister : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label m_lblStatus;
		private System.Windows.Forms.Button m_btnContinue;
		private System.Windows.Forms.Button m_btnQuit;

		/// <summary> "99999999" for a registered copy, else the evaluation's end as yyyyMMdd </summary>
		public string m_strExpireDate = "";
		/// <summary> True when the program is to end: the user chose Quit, or the evaluation has ended </summary>
		public bool m_ret = false;

		public frmRegister()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_lblStatus = new System.Windows.Forms.Label();
			this.m_btnContinue = new System.Windows.Forms.Button();
			this.m_btnQuit = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_lblStatus
			// 
			this.m_lblStatus.ForeColor = System.Drawing.Color.Navy;
			this.m_lblStatus.Location = new System.Drawing.Point(16, 16);
			this.m_lblStatus.Name = "m_lblStatus";
			this.m_lblStatus.Size = new System.Drawing.Size(320, 40);
			this.m_lblStatus.TabIndex = 0;
			// 
			// m_btnContinue
			// 
			this.m_btnContinue.Location = new System.Drawing.Point(88, 72);
			this.m_btnContinue.Name = "m_btnContinue";
			this.m_btnContinue.Size = new System.Drawing.Size(80, 24);
			this.m_btnContinue.TabIndex = 1;
			this.m_btnContinue.Text = "&Continue";
			this.m_btnContinue.Click += new System.EventHandler(this.m_btnContinue_Click);
			// 
			// m_btnQuit
			// 
			this.m_btnQuit.Location = new System.Drawing.Point(184, 72);
			this.m_btnQuit.Name = "m_btnQuit";
			this.m_btnQuit.Size = new System.Drawing.Size(80, 24);
			this.m_btnQuit.TabIndex = 2;
			this.m_btnQuit.Text = "&Quit";
			this.m_btnQuit.Click += new System.EventHandler(this.m_btnQuit_Click);
			// 
			// frmRegister
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(352, 112);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_lblStatus,
																		  this.m_btnContinue,
																		  this.m_btnQuit});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmRegister";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.frmRegister_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmRegister_Load(object sender, System.EventArgs e)
		{
			if (m_strExpireDate == "99999999")
				m_lblStatus.Text = "This copy of SysLog Daemon is registered.";
			else
			{
				// An ended evaluation ends the program however the dialog is closed
				m_ret = m_strExpireDate.CompareTo(DateTime.Now.ToString("yyyyMMdd")) < 0;
				m_btnContinue.Visible = !m_ret;
				m_lblStatus.Text = "This is an evaluation copy of SysLog Daemon. The evaluation " +
					(m_ret ? "ended" : "ends") + " on " +
					DateTime.ParseExact(m_strExpireDate, "yyyyMMdd", null).ToString("d MMMM yyyy") + ".";
			}
		}

		private void m_btnContinue_Click(object sender, System.EventArgs e)
		{
			m_ret = false;
			this.Close();
		}

		private void m_btnQuit_Click(object sender, System.EventArgs e)
		{
			m_ret = true;
			this.Close();
		}
	}
}
