using System;
using System.Windows.Forms;

namespace SysLogMgr
{
	/// <summary>
	/// Report > Alarm Log Enquiry: the alarms saved on the days chosen, read from the daily
	/// alert logs that AddProcessLog writes in the [LogFile] 2 folder.
	/// </summary>
	public class frmAlertLogEnquirycs : frmLogEnquiry
	{
		public frmAlertLogEnquirycs()
		{
			m_intLogFile = 2;
			m_strLogType = "A";
			m_lstLog.Columns[0].Width = 170;
			m_lstLog.Columns[1].Text = "Message Text";
			m_lstLog.Columns[1].Width = 320;
			m_lstLog.Columns[2].Text = "Alert Method";
			m_lstLog.Columns[3].Text = "Receiver";
			m_lstLog.Columns[3].Width = 180;
			m_lstLog.Columns[4].Text = "Status";
			m_lstLog.Columns[4].Width = 80;
		}

		/// <summary>
		/// The columns of a record "DateTime,Message Text,Alert Method,Receiver,Status" (the
		/// message text may hold commas), or null for another line.
		/// </summary>
		protected override string[] SplitRecord(string strLine)
		{
			string[] arr = strLine.Split(',');
			int n = arr.Length;
			if (n < 5)
				return null;
			return new string[] {arr[0], String.Join(",", arr, 1, n-4), arr[n-3], arr[n-2], arr[n-1]};
		}
	}
}
