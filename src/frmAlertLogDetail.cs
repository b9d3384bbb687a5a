using System;
using System.Windows.Forms;

namespace SysLogMgr
{
	/// <summary>
	/// A row of the alarm view, opened by a double-click on it: its fields, read-only, in the
	/// fields of frmSysLogMsgDetail.
	/// </summary>
	public class frmAlertLogDetail : frmSysLogMsgDetail
	{
		public frmAlertLogDetail()
		{
			m_lblHost.Text = "Alert Method:";
			m_lblFacility.Text = "Receiver:";
			m_lblSeverity.Text = "Status:";
			m_lblDescription.Text = "Message Text:";
			this.Name = "frmAlertLogDetail";
			this.Text = "Alarm";
		}

		public string AlertMethod
		{
			get { return Host; }
			set { Host = value; }
		}

		public string Receiver
		{
			get { return Facility; }
			set { Facility = value; }
		}

		public string Status
		{
			get { return Severity; }
			set { Severity = value; }
		}

		public string Message
		{
			get { return Description; }
			set { Description = value; }
		}
	}
}
