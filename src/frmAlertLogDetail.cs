using System;
using System.Drawing;
using System.Windows.Forms;

namespace SysLogMgr
{
	/// <summary>
	/// A row of the alarm view, opened by a double-click on it: its fields, read-only.
	/// </summary>
	public class frmAlertLogDetail : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label m_lblDateTime;
		private System.Windows.Forms.TextBox m_txtDateTime;
		private System.Windows.Forms.Label m_lblAlertMethod;
		private System.Windows.Forms.TextBox m_txtAlertMethod;
		private System.Windows.Forms.Label m_lblReceiver;
		private System.Windows.Forms.TextBox m_txtReceiver;
		private System.Windows.Forms.Label m_lblStatus;
		private System.Windows.Forms.TextBox m_txtStatus;
		private System.Windows.Forms.Label m_lblMessage;
		private System.Windows.Forms.TextBox m_txtMessage;
		private System.Windows.Forms.Button m_btnClose;

		public frmAlertLogDetail()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public string DateTime
		{
			get { return m_txtDateTime.Text; }
			set { m_txtDateTime.Text = value; }
		}

		public string AlertMethod
		{
			get { return m_txtAlertMethod.Text; }
			set { m_txtAlertMethod.Text = value; }
		}

		public string Receiver
		{
			get { return m_txtReceiver.Text; }
			set { m_txtReceiver.Text = value; }
		}

		public string Status
		{
			get { return m_txtStatus.Text; }
			set { m_txtStatus.Text = value; }
		}

		public string Message
		{
			get { return m_txtMessage.Text; }
			set { m_txtMessage.Text = value; }
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_lblDateTime = new System.Windows.Forms.Label();
			this.m_txtDateTime = new System.Windows.Forms.TextBox();
			this.m_lblAlertMethod = new System.Windows.Forms.Label();
			this.m_txtAlertMethod = new System.Windows.Forms.TextBox();
			this.m_lblReceiver = new System.Windows.Forms.Label();
			this.m_txtReceiver = new System.Windows.Forms.TextBox();
			this.m_lblStatus = new System.Windows.Forms.Label();
			this.m_txtStatus = new System.Windows.Forms.TextBox();
			this.m_lblMessage = new System.Windows.Forms.Label();
			this.m_txtMessage = new System.Windows.Forms.TextBox();
			this.m_btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_lblDateTime
			// 
			this.m_lblDateTime.Location = new System.Drawing.Point(16, 18);
			this.m_lblDateTime.Name = "m_lblDateTime";
			this.m_lblDateTime.Size = new System.Drawing.Size(96, 16);
			this.m_lblDateTime.TabIndex = 0;
			this.m_lblDateTime.Text = "DateTime:";
			// 
			// m_txtDateTime
			// 
			this.m_txtDateTime.ForeColor = System.Drawing.Color.Navy;
			this.m_txtDateTime.Location = new System.Drawing.Point(120, 16);
			this.m_txtDateTime.Name = "m_txtDateTime";
			this.m_txtDateTime.ReadOnly = true;
			this.m_txtDateTime.Size = new System.Drawing.Size(360, 21);
			this.m_txtDateTime.TabIndex = 1;
			this.m_txtDateTime.Text = "";
			// 
			// m_lblAlertMethod
			// 
			this.m_lblAlertMethod.Location = new System.Drawing.Point(16, 47);
			this.m_lblAlertMethod.Name = "m_lblAlertMethod";
			this.m_lblAlertMethod.Size = new System.Drawing.Size(96, 16);
			this.m_lblAlertMethod.TabIndex = 2;
			this.m_lblAlertMethod.Text = "Alert Method:";
			// 
			// m_txtAlertMethod
			// 
			this.m_txtAlertMethod.ForeColor = System.Drawing.Color.Navy;
			this.m_txtAlertMethod.Location = new System.Drawing.Point(120, 45);
			this.m_txtAlertMethod.Name = "m_txtAlertMethod";
			this.m_txtAlertMethod.ReadOnly = true;
			this.m_txtAlertMethod.Size = new System.Drawing.Size(360, 21);
			this.m_txtAlertMethod.TabIndex = 3;
			this.m_txtAlertMethod.Text = "";
			// 
			// m_lblReceiver
			// 
			this.m_lblReceiver.Location = new System.Drawing.Point(16, 76);
			this.m_lblReceiver.Name = "m_lblReceiver";
			this.m_lblReceiver.Size = new System.Drawing.Size(96, 16);
			this.m_lblReceiver.TabIndex = 4;
			this.m_lblReceiver.Text = "Receiver:";
			// 
			// m_txtReceiver
			// 
			this.m_txtReceiver.ForeColor = System.Drawing.Color.Navy;
			this.m_txtReceiver.Location = new System.Drawing.Point(120, 74);
			this.m_txtReceiver.Name = "m_txtReceiver";
			this.m_txtReceiver.ReadOnly = true;
			this.m_txtReceiver.Size = new System.Drawing.Size(360, 21);
			this.m_txtReceiver.TabIndex = 5;
			this.m_txtReceiver.Text = "";
			// 
			// m_lblStatus
			// 
			this.m_lblStatus.Location = new System.Drawing.Point(16, 105);
			this.m_lblStatus.Name = "m_lblStatus";
			this.m_lblStatus.Size = new System.Drawing.Size(96, 16);
			this.m_lblStatus.TabIndex = 6;
			this.m_lblStatus.Text = "Status:";
			// 
			// m_txtStatus
			// 
			this.m_txtStatus.ForeColor = System.Drawing.Color.Navy;
			this.m_txtStatus.Location = new System.Drawing.Point(120, 103);
			this.m_txtStatus.Name = "m_txtStatus";
			this.m_txtStatus.ReadOnly = true;
			this.m_txtStatus.Size = new System.Drawing.Size(360, 21);
			this.m_txtStatus.TabIndex = 7;
			this.m_txtStatus.Text = "";
			// 
			// m_lblMessage
			// 
			this.m_lblMessage.Location = new System.Drawing.Point(16, 134);
			this.m_lblMessage.Name = "m_lblMessage";
			this.m_lblMessage.Size = new System.Drawing.Size(96, 16);
			this.m_lblMessage.TabIndex = 8;
			this.m_lblMessage.Text = "Message Text:";
			// 
			// m_txtMessage
			// 
			this.m_txtMessage.ForeColor = System.Drawing.Color.Navy;
			this.m_txtMessage.Location = new System.Drawing.Point(120, 132);
			this.m_txtMessage.Multiline = true;
			this.m_txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_txtMessage.Name = "m_txtMessage";
			this.m_txtMessage.ReadOnly = true;
			this.m_txtMessage.Size = new System.Drawing.Size(360, 88);
			this.m_txtMessage.TabIndex = 9;
			this.m_txtMessage.Text = "";
			// 
			// m_btnClose
			// 
			this.m_btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnClose.Location = new System.Drawing.Point(400, 236);
			this.m_btnClose.Name = "m_btnClose";
			this.m_btnClose.Size = new System.Drawing.Size(80, 24);
			this.m_btnClose.TabIndex = 10;
			this.m_btnClose.Text = "&Close";
			// 
			// frmAlertLogDetail
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_btnClose;
			this.ClientSize = new System.Drawing.Size(496, 276);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
														  this.m_lblDateTime,
														  this.m_txtDateTime,
														  this.m_lblAlertMethod,
														  this.m_txtAlertMethod,
														  this.m_lblReceiver,
														  this.m_txtReceiver,
														  this.m_lblStatus,
														  this.m_txtStatus,
														  this.m_lblMessage,
														  this.m_txtMessage,
														  this.m_btnClose});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAlertLogDetail";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Alarm";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
