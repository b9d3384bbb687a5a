/*
 * Lists the saved syslog records of a range of days in a grid. Search empties the grid and reads
 * the chosen days' lines through CLog.ReadLines, from the folder CSysConfig.getLogFolder gives for
 * m_intLogFile and for the log type in m_strLogType. SplitRecord turns each line into a row, and
 * lines it rejects are skipped. A derived form can set the two protected fields and override
 * SplitRecord to read another log into the same five columns.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace SysLogMgr
{
	/// <summary>
	/// Report > SysLog Enquiry: the syslog records saved on the days chosen, read from the daily
	/// system logs in the [LogFile] 0 folder. frmAlertLogEnquirycs does the same for the alert log.
	/// </summary>
	public class frmLogEnquiry : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label m_lblFrom;
		private System.Windows.Forms.DateTimePicker m_dtpFrom;
		private System.Windows.Forms.Label m_lblTo;
		private System.Windows.Forms.DateTimePicker m_dtpTo;
		private System.Windows.Forms.Button m_btnSearch;
		protected System.Windows.Forms.ListView m_lstLog;
		private System.Windows.Forms.ColumnHeader m_col1;
		private System.Windows.Forms.ColumnHeader m_col2;
		private System.Windows.Forms.ColumnHeader m_col3;
		private System.Windows.Forms.ColumnHeader m_col4;
		private System.Windows.Forms.ColumnHeader m_col5;
		private System.Windows.Forms.Button m_btnClose;

		/// <summary> The [LogFile] entry and the CLog type of the log read </summary>
		protected int m_intLogFile = 0;
		protected string m_strLogType = "S";

		public frmLogEnquiry()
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
			this.m_lblFrom = new System.Windows.Forms.Label();
			this.m_dtpFrom = new System.Windows.Forms.DateTimePicker();
			this.m_lblTo = new System.Windows.Forms.Label();
			this.m_dtpTo = new System.Windows.Forms.DateTimePicker();
			this.m_btnSearch = new System.Windows.Forms.Button();
			this.m_lstLog = new System.Windows.Forms.ListView();
			this.m_col1 = new System.Windows.Forms.ColumnHeader();
			this.m_col2 = new System.Windows.Forms.ColumnHeader();
			this.m_col3 = new System.Windows.Forms.ColumnHeader();
			this.m_col4 = new System.Windows.Forms.ColumnHeader();
			this.m_col5 = new System.Windows.Forms.ColumnHeader();
			this.m_btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_lblFrom
			// 
			this.m_lblFrom.Location = new System.Drawing.Point(8, 12);
			this.m_lblFrom.Name = "m_lblFrom";
			this.m_lblFrom.Size = new System.Drawing.Size(40, 16);
			this.m_lblFrom.TabIndex = 0;
			this.m_lblFrom.Text = "From:";
			// 
			// m_dtpFrom
			// 
			this.m_dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.m_dtpFrom.Location = new System.Drawing.Point(48, 8);
			this.m_dtpFrom.Name = "m_dtpFrom";
			this.m_dtpFrom.Size = new System.Drawing.Size(120, 21);
			this.m_dtpFrom.TabIndex = 1;
			// 
			// m_lblTo
			// 
			this.m_lblTo.Location = new System.Drawing.Point(184, 12);
			this.m_lblTo.Name = "m_lblTo";
			this.m_lblTo.Size = new System.Drawing.Size(24, 16);
			this.m_lblTo.TabIndex = 2;
			this.m_lblTo.Text = "To:";
			// 
			// m_dtpTo
			// 
			this.m_dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.m_dtpTo.Location = new System.Drawing.Point(208, 8);
			this.m_dtpTo.Name = "m_dtpTo";
			this.m_dtpTo.Size = new System.Drawing.Size(120, 21);
			this.m_dtpTo.TabIndex = 3;
			// 
			// m_btnSearch
			// 
			this.m_btnSearch.Location = new System.Drawing.Point(344, 7);
			this.m_btnSearch.Name = "m_btnSearch";
			this.m_btnSearch.Size = new System.Drawing.Size(80, 24);
			this.m_btnSearch.TabIndex = 4;
			this.m_btnSearch.Text = "&Search";
			this.m_btnSearch.Click += new System.EventHandler(this.m_btnSearch_Click);
			// 
			// m_lstLog
			// 
			this.m_lstLog.BackColor = System.Drawing.Color.Azure;
			this.m_lstLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.m_col1,
																					   this.m_col2,
																					   this.m_col3,
																					   this.m_col4,
																					   this.m_col5});
			this.m_lstLog.ForeColor = System.Drawing.Color.Navy;
			this.m_lstLog.FullRowSelect = true;
			this.m_lstLog.GridLines = true;
			this.m_lstLog.Location = new System.Drawing.Point(8, 40);
			this.m_lstLog.Name = "m_lstLog";
			this.m_lstLog.Size = new System.Drawing.Size(776, 376);
			this.m_lstLog.TabIndex = 5;
			this.m_lstLog.View = System.Windows.Forms.View.Details;
			// 
			// m_col1
			// 
			this.m_col1.Text = "DateTime";
			this.m_col1.Width = 118;
			// 
			// m_col2
			// 
			this.m_col2.Text = "Host";
			this.m_col2.Width = 144;
			// 
			// m_col3
			// 
			this.m_col3.Text = "Facility";
			this.m_col3.Width = 100;
			// 
			// m_col4
			// 
			this.m_col4.Text = "Severity";
			this.m_col4.Width = 100;
			// 
			// m_col5
			// 
			this.m_col5.Text = "Description";
			this.m_col5.Width = 550;
			// 
			// m_btnClose
			// 
			this.m_btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnClose.Location = new System.Drawing.Point(704, 424);
			this.m_btnClose.Name = "m_btnClose";
			this.m_btnClose.Size = new System.Drawing.Size(80, 24);
			this.m_btnClose.TabIndex = 6;
			this.m_btnClose.Text = "&Close";
			// 
			// frmLogEnquiry
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_btnClose;
			this.ClientSize = new System.Drawing.Size(792, 456);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_lblFrom,
																		  this.m_dtpFrom,
																		  this.m_lblTo,
																		  this.m_dtpTo,
																		  this.m_btnSearch,
																		  this.m_lstLog,
																		  this.m_btnClose});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLogEnquiry";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary> Lists the records of the days from m_dtpFrom to m_dtpTo </summary>
		private void m_btnSearch_Click(object sender, System.EventArgs e)
		{
			// Emptied first so that a second search replaces the rows of the first instead of
			// adding to them.
			m_lstLog.Items.Clear();
			foreach (string strLine in CLog.ReadLines(CSysConfig.getLogFolder(m_intLogFile), m_strLogType,
				m_dtpFrom.Value, m_dtpTo.Value))
			{
				string[] arr = SplitRecord(strLine);
				if (arr != null)
					m_lstLog.Items.Add(new ListViewItem(arr));
			}
		}

		/// <summary>
		/// The columns of a record "DateTime,Host,Facility,Severity,Mnemonic,Description" (the
		/// description may hold commas; the mnemonic is not shown), or null for another line.
		/// </summary>
		protected virtual string[] SplitRecord(string strLine)
		{
			// The count of 6 stops splitting after the fifth comma, so "t,h,f,s,m,a,b" gives t, h,
			// f, s, m and "a,b".
			string[] arr = strLine.Split(new char[] {','}, 6);
			if (arr.Length < 6)
				return null;
			// Dropping arr[4] leaves five strings, one for each column in order.
			return new string[] {arr[0], arr[1], arr[2], arr[3], arr[5]};
		}
	}
}
