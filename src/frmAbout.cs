/*
 * A fixed-size dialog laid out entirely by InitializeComponent; its OK button carries
 * DialogResult.OK and is the AcceptButton, so Enter or a click closes it when it is shown with
 * ShowDialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SysLogMgr
{
	/// <summary>
	/// Help > About: the program's name and version.
	/// </summary>
	public class frmAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label m_lblName;
		private System.Windows.Forms.Label m_lblVersion;
		private System.Windows.Forms.Button m_btnOK;

		public frmAbout()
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
			this.m_lblName = new System.Windows.Forms.Label();
			this.m_lblVersion = new System.Windows.Forms.Label();
			this.m_btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_lblName
			// 
			this.m_lblName.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblName.ForeColor = System.Drawing.Color.Navy;
			this.m_lblName.Location = new System.Drawing.Point(16, 16);
			this.m_lblName.Name = "m_lblName";
			this.m_lblName.Size = new System.Drawing.Size(256, 24);
			this.m_lblName.TabIndex = 0;
			this.m_lblName.Text = "SysLog Daemon";
			// 
			// m_lblVersion
			// 
			this.m_lblVersion.Location = new System.Drawing.Point(16, 48);
			this.m_lblVersion.Name = "m_lblVersion";
			this.m_lblVersion.Size = new System.Drawing.Size(256, 16);
			this.m_lblVersion.TabIndex = 1;
			this.m_lblVersion.Text = "Version: 1.5";
			// 
			// m_btnOK
			// 
			this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_btnOK.Location = new System.Drawing.Point(104, 80);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(80, 24);
			this.m_btnOK.TabIndex = 2;
			this.m_btnOK.Text = "&OK";
			// 
			// frmAbout
			// 
			this.AcceptButton = this.m_btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(288, 120);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_lblName,
																		  this.m_lblVersion,
																		  this.m_btnOK});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAbout";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
