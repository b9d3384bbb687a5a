/*
 * Shows one log record in five read-only text boxes. The caller sets the five string properties,
 * each of which reads and writes the Text of its box, and then shows the form. Close is also the
 * Cancel button, so Escape closes it. The labels are protected so that a derived form can change
 * their captions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SysLogMgr
{
	/// <summary>
	/// A row of the SysLog view, opened by a double-click on it: its fields, read-only.
	/// frmAlertLogDetail shows a row of the alarm view in the same fields.
	/// </summary>
	public class frmSysLogMsgDetail : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label m_lblDateTime;
		private System.Windows.Forms.TextBox m_txtDateTime;
		protected System.Windows.Forms.Label m_lblHost;
		private System.Windows.Forms.TextBox m_txtHost;
		protected System.Windows.Forms.Label m_lblFacility;
		private System.Windows.Forms.TextBox m_txtFacility;
		protected System.Windows.Forms.Label m_lblSeverity;
		private System.Windows.Forms.TextBox m_txtSeverity;
		protected System.Windows.Forms.Label m_lblDescription;
		private System.Windows.Forms.TextBox m_txtDescription;
		private System.Windows.Forms.Button m_btnClose;

		public frmSysLogMsgDetail()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Inside this class the name DateTime means this property, so any use of the
		/// System.DateTime type here must be written in full.
		/// </summary>
		public string DateTime
		{
			get { return m_txtDateTime.Text; }
			set { m_txtDateTime.Text = value; }
		}

		public string Host
		{
			get { return m_txtHost.Text; }
			set { m_txtHost.Text = value; }
		}

		public string Facility
		{
			get { return m_txtFacility.Text; }
			set { m_txtFacility.Text = value; }
		}

		public string Severity
		{
			get { return m_txtSeverity.Text; }
			set { m_txtSeverity.Text = value; }
		}

		/// <summary>
		/// Its box is multiline with a vertical scroll bar, so a long description wraps and can be
		/// scrolled.
		/// </summary>
		public string Description
		{
			get { return m_txtDescription.Text; }
			set { m_txtDescription.Text = value; }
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
			this.m_lblHost = new System.Windows.Forms.Label();
			this.m_txtHost = new System.Windows.Forms.TextBox();
			this.m_lblFacility = new System.Windows.Forms.Label();
			this.m_txtFacility = new System.Windows.Forms.TextBox();
			this.m_lblSeverity = new System.Windows.Forms.Label();
			this.m_txtSeverity = new System.Windows.Forms.TextBox();
			this.m_lblDescription = new System.Windows.Forms.Label();
			this.m_txtDescription = new System.Windows.Forms.TextBox();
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
			// m_lblHost
			// 
			this.m_lblHost.Location = new System.Drawing.Point(16, 47);
			this.m_lblHost.Name = "m_lblHost";
			this.m_lblHost.Size = new System.Drawing.Size(96, 16);
			this.m_lblHost.TabIndex = 2;
			this.m_lblHost.Text = "Host:";
			// 
			// m_txtHost
			// 
			this.m_txtHost.ForeColor = System.Drawing.Color.Navy;
			this.m_txtHost.Location = new System.Drawing.Point(120, 45);
			this.m_txtHost.Name = "m_txtHost";
			this.m_txtHost.ReadOnly = true;
			this.m_txtHost.Size = new System.Drawing.Size(360, 21);
			this.m_txtHost.TabIndex = 3;
			this.m_txtHost.Text = "";
			// 
			// m_lblFacility
			// 
			this.m_lblFacility.Location = new System.Drawing.Point(16, 76);
			this.m_lblFacility.Name = "m_lblFacility";
			this.m_lblFacility.Size = new System.Drawing.Size(96, 16);
			this.m_lblFacility.TabIndex = 4;
			this.m_lblFacility.Text = "Facility:";
			// 
			// m_txtFacility
			// 
			this.m_txtFacility.ForeColor = System.Drawing.Color.Navy;
			this.m_txtFacility.Location = new System.Drawing.Point(120, 74);
			this.m_txtFacility.Name = "m_txtFacility";
			this.m_txtFacility.ReadOnly = true;
			this.m_txtFacility.Size = new System.Drawing.Size(360, 21);
			this.m_txtFacility.TabIndex = 5;
			this.m_txtFacility.Text = "";
			// 
			// m_lblSeverity
			// 
			this.m_lblSeverity.Location = new System.Drawing.Point(16, 105);
			this.m_lblSeverity.Name = "m_lblSeverity";
			this.m_lblSeverity.Size = new System.Drawing.Size(96, 16);
			this.m_lblSeverity.TabIndex = 6;
			this.m_lblSeverity.Text = "Severity:";
			// 
			// m_txtSeverity
			// 
			this.m_txtSeverity.ForeColor = System.Drawing.Color.Navy;
			this.m_txtSeverity.Location = new System.Drawing.Point(120, 103);
			this.m_txtSeverity.Name = "m_txtSeverity";
			this.m_txtSeverity.ReadOnly = true;
			this.m_txtSeverity.Size = new System.Drawing.Size(360, 21);
			this.m_txtSeverity.TabIndex = 7;
			this.m_txtSeverity.Text = "";
			// 
			// m_lblDescription
			// 
			this.m_lblDescription.Location = new System.Drawing.Point(16, 134);
			this.m_lblDescription.Name = "m_lblDescription";
			this.m_lblDescription.Size = new System.Drawing.Size(96, 16);
			this.m_lblDescription.TabIndex = 8;
			this.m_lblDescription.Text = "Description:";
			// 
			// m_txtDescription
			// 
			this.m_txtDescription.ForeColor = System.Drawing.Color.Navy;
			this.m_txtDescription.Location = new System.Drawing.Point(120, 132);
			this.m_txtDescription.Multiline = true;
			this.m_txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_txtDescription.Name = "m_txtDescription";
			this.m_txtDescription.ReadOnly = true;
			this.m_txtDescription.Size = new System.Drawing.Size(360, 88);
			this.m_txtDescription.TabIndex = 9;
			this.m_txtDescription.Text = "";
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
			// frmSysLogMsgDetail
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_btnClose;
			this.ClientSize = new System.Drawing.Size(496, 276);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
														  this.m_lblDateTime,
														  this.m_txtDateTime,
														  this.m_lblHost,
														  this.m_txtHost,
														  this.m_lblFacility,
														  this.m_txtFacility,
														  this.m_lblSeverity,
														  this.m_txtSeverity,
														  this.m_lblDescription,
														  this.m_txtDescription,
														  this.m_btnClose});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSysLogMsgDetail";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SysLog Message";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
