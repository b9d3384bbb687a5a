using System;
using System.ComponentModel;
using System.Net;
using System.Net.Mail;
using System.Threading;

namespace SysLogMgr
{
	/// <summary>
	/// Sends one alarm by e-mail through the SMTP server that the Alarm dialog saves under
	/// [EmailServer], and reports the outcome as a row of the alarm view. SendMail is meant to
	/// run on a thread of its own.
	/// </summary>
	public class CEmailSender
	{
		private string m_strFrom, m_strTo, m_strTimeStamp, m_strHost;
		private string m_strFacility, m_strSeverity, m_strMnemonic, m_strDesc;
		private int m_intTried;
		private frmMain m_frmMain;
		private ManualResetEvent m_sent = null;
		private Exception m_sendError = null;

		public CEmailSender(string strFrom, string strTo, string strTimeStamp, string strHost,
			string strFacility, string strSeverity, string strMnemonic, string strDesc,
			int intTried, frmMain fm)
		{
			m_strFrom = strFrom;
			m_strTo = strTo;
			m_strTimeStamp = strTimeStamp;
			m_strHost = strHost;
			m_strFacility = strFacility;
			m_strSeverity = strSeverity;
			m_strMnemonic = strMnemonic;
			m_strDesc = strDesc;
			m_intTried = intTried;
			m_frmMain = fm;
		}

		/// <summary> An [EmailServer] value, or the default when it is missing or empty </summary>
		private static string getServerSetting(string strKey, string strDefault)
		{
			string strValue = CSysConfig.getSetting("EmailServer", strKey, "");
			return strValue == "" ? strDefault : strValue;
		}

		/// <summary> Sends the mail, tried again up to [EmailServer] Retry times </summary>
		public void SendMail()
		{
			string strStatus = "Fail";
			try
			{
				int intRetry = int.Parse(getServerSetting("Retry", "0"));
				for (; strStatus != "Success"; m_intTried++)
				{
					try
					{
						Send();
						strStatus = "Success";
					}
					catch (Exception)
					{
						if (m_intTried >= intRetry) throw;
					}
				}
			}
			catch (Exception ex)
			{
				frmMain.m_ErrorLog.LogEvent(ex.ToString());
			}
			m_frmMain.AddProcessLog(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), m_strDesc, "Email", m_strTo, strStatus);
		}

		private void Send()
		{
			SmtpClient client = new SmtpClient(getServerSetting("IP", ""), int.Parse(getServerSetting("Port", "25")));
			// The connection and the server's replies get ConnectionTimeOut and ReadTimeOut
			// milliseconds between them. The wait below keeps that bound where the runtime's
			// SmtpClient ignores Timeout.
			client.Timeout = int.Parse(getServerSetting("ConnectionTimeOut", "5000")) +
				int.Parse(getServerSetting("ReadTimeOut", "5000"));
			string strUser = getServerSetting("Username", "");
			if (strUser != "")
				client.Credentials = new NetworkCredential(strUser, getServerSetting("Password", ""));

			MailMessage mail = new MailMessage(m_strFrom, m_strTo);
			mail.Subject = ("SysLog Alarm: " + m_strHost + " " + m_strFacility + " " + m_strSeverity).Trim();
			mail.Body = "DateTime: " + m_strTimeStamp + "\r\nHost: " + m_strHost +
				"\r\nFacility: " + m_strFacility + "\r\nSeverity: " + m_strSeverity +
				"\r\nMnemonic: " + m_strMnemonic + "\r\nDescription: " + m_strDesc + "\r\n";

			m_sent = new ManualResetEvent(false);
			m_sendError = null;
			client.SendCompleted += new SendCompletedEventHandler(client_SendCompleted);
			client.SendAsync(mail, m_sent);
			if (!m_sent.WaitOne(client.Timeout, false))
			{
				client.SendAsyncCancel();
				throw new TimeoutException("No answer from the mail server " + client.Host + ":" + client.Port);
			}
			if (m_sendError != null)
				throw m_sendError;
		}

		private void client_SendCompleted(object sender, AsyncCompletedEventArgs e)
		{
			// A late answer to an attempt that timed out is not this attempt's
			if (e.UserState != m_sent) return;
			m_sendError = e.Error;
			m_sent.Set();
		}
	}
}
