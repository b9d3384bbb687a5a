/*
 * Receives syslog datagrams over UDP, shows and stores each one, and can raise a sound, forward
 * the raw bytes or start an email for it, all driven by ini settings read through the kernel32
 * profile calls. CreateIndLogMonitorThread is the worker loop: unless the Monitor Type is File it
 * binds a UDP socket, then repeatedly starts one asynchronous receive and blocks on allDone until
 * AcceptCallback has handled the packet and set the event. The socket, the event, the log writer
 * and the form are static, so every instance shares them. StopIndLogMonitorThread ends the loop by
 * clearing the running flag, closing the socket and setting the event, while pausing only makes
 * the callback drop datagrams.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.IO;

namespace SysLogMgr
{
	public class CSysMonitorThread
	{
		// Variables
		private int m_cnt=0;
		/// <summary>
		/// Cleared by StopIndLogMonitorThread or by a failure; both the outer and the inner loop of
		/// CreateIndLogMonitorThread test it.
		/// </summary>
		private bool m_boolRunning=false;
		/// <summary>
		/// While true, AcceptCallback still completes each receive but discards the datagram, and
		/// the worker loop skips its status-bar refresh.
		/// </summary>
		private bool m_boolPause=false;
		/// <summary>
		/// Capacity of the receive buffer and the longest string any profile read here can return.
		/// </summary>
		private const int intMsgLength=1024;
		/// <summary>
		/// Static, so the folder given to a constructor is shared by all instances and is replaced
		/// by the LogFile entry once UDP mode starts.
		/// </summary>
		static string m_strLogPath="";
		/// <summary>
		/// One buffer for every receive; it can be reused only because the next receive starts
		/// after AcceptCallback sets allDone, and that happens after the bytes are parsed and
		/// forwarded.
		/// </summary>
		private byte[] byteData = new byte[intMsgLength];
		/// <summary>
		/// Set once the UDP socket is bound and cleared when the worker loop fails.
		/// </summary>
		public bool boolSuccess=false;
		static Socket listener = null;
		/// <summary>
		/// Handshake between the worker loop and AcceptCallback: reset before each receive, waited
		/// on, and set when the callback finishes or fails, or when the monitor stops.
		/// </summary>
		public static ManualResetEvent allDone = new ManualResetEvent(false);
		public static Socket CurrentConnectedSocket = null;
		private static frmMain m_frmMain;
		/// <summary>
		/// Writer for the local log file, created in UDP mode and written by AcceptCallback.
		/// </summary>
		static CLog m_SysLog=null;

		// API declaration
		[DllImport("kernel32", EntryPoint="GetPrivateProfileString")]
		private static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);
		[DllImport("kernel32", EntryPoint="WritePrivateProfileString")]
		private static extern bool WritePrivateProfileString(string section,string key,string val,string filePath);
		[DllImport("kernel32.dll")]
		public static extern bool Beep(int freq, int duration);


		// Constructors
		public CSysMonitorThread()
		{
			
		}

		/// <summary>
		/// The log folder and the form go into static fields, so constructing another instance
		/// replaces them for all.
		/// </summary>
		public CSysMonitorThread(int i, string strLogPath, frmMain fm)
		{
			m_cnt=i;
			m_strLogPath=strLogPath;
			m_frmMain=fm;
		}


		/// <summary>
		/// Maps a three-letter month abbreviation in any case to 1–12, e.g. "oct" gives 10;
		/// anything else gives -1.
		/// </summary>
		private int getMonthInt(string strMonth)
		{
			strMonth=strMonth.ToUpper();
			switch(strMonth)
			{
				case "JAN":
					return 1;
				case "FEB":
					return 2;
				case "MAR":
					return 3;
				case "APR":
					return 4;
				case "MAY":
					return 5;
				case "JUN":
					return 6;
				case "JUL":
					return 7;
				case "AUG":
					return 8;
				case "SEP":
					return 9;
				case "OCT":
					return 10;
				case "NOV":
					return 11;
				case "DEC":
					return 12;
				default:
					return -1;
			}
		}

		/// <summary>
		/// Orders two timestamps by month number first, then by a string compare of the text that
		/// follows; -1 means the second stamp is later.
		/// </summary>
		private int CompareTimeStamp(string strTimeStamp1, string strTimeStamp2)
		{
			string strMonth1, strDay1, strMonth2, strDay2;

			// Get the information from the strTimeStamp
			strMonth1=strTimeStamp1.Substring(0, 3);
			// Substring(6, 8) takes eight characters from index 6, so each stamp needs at least 14
			// characters or ArgumentOutOfRangeException is thrown.
			strDay1=strTimeStamp1.Substring(6, 8);
			strMonth2=strTimeStamp2.Substring(0, 3);
			strDay2=strTimeStamp2.Substring(6, 8);

			// Compare the month first
			int monthNo1=getMonthInt(strMonth1);
			int monthNo2=getMonthInt(strMonth2);
			if(monthNo2>monthNo1)
				return -1;
			if(monthNo1>monthNo2)
				return 1;

			// Compare the day
			if(strDay2.CompareTo(strDay1)>0)
				return -1;
			// Equal stamps also return 1, so the result is never 0.
			return 1;
		}

		// CreateIndLogMonitorThread
		public void CreateIndLogMonitorThread()
		{
			// Get Mail Information from ini File
			StringBuilder sb_mailfrom=new StringBuilder(intMsgLength);
			GetPrivateProfileString("Email", "SendFm", "sender@mail.example",
									sb_mailfrom, intMsgLength, CSysConfig.getSysIniFilePath());
			string strMailFrom=sb_mailfrom.ToString();

			StringBuilder sb_mailto=new StringBuilder(intMsgLength);
			GetPrivateProfileString("Email", "SendTo", "alerts@mail.example",
				sb_mailto, intMsgLength, CSysConfig.getSysIniFilePath());
			string strMailTo=sb_mailto.ToString();

			StringBuilder sb_monitortype=new StringBuilder(intMsgLength);
			// Any Monitor Type other than File switches the loop to UDP listening; with File each
			// pass only refreshes the status bar and sleeps.
			GetPrivateProfileString("Monitor", "Type", "File",
				sb_monitortype, intMsgLength, CSysConfig.getSysIniFilePath());
			string strMonitorType=sb_monitortype.ToString();

			m_boolRunning = true;
			string strAddress="";
			int intPort=0;

			// Loop until stopped
			while(m_boolRunning)
			{
				try
				{
					if(strMonitorType!="File")
					{
						// Read log file name
						StringBuilder sb_value=new StringBuilder(intMsgLength);
						GetPrivateProfileString("LogFile", "0", "",
												sb_value, intMsgLength, CSysConfig.getSysIniFilePath());
						// The LogFile entry is split on '|' and its second field is the folder,
						// e.g. "name|C:\Logs" gives C:\Logs; with no '|' the folder falls back to
						// Log under the current directory.
						string[] strValue=sb_value.ToString().Split('|');
						m_strLogPath=strValue.Length>1 ? strValue[1] : "";
						if(m_strLogPath=="")
							m_strLogPath=Environment.CurrentDirectory+"\\Log";
						// Create LogFolder if not exists
						m_SysLog=new CLog(m_strLogPath, true, "S");

						sb_value=null;
						String strName;
						// The socket is bound to the first address the local host name resolves
						// to, so only datagrams sent to that address arrive.
						strName=Dns.GetHostByName("localhost").HostName;
						IPHostEntry ipInfo = Dns.GetHostByName(strName);
						strAddress=ipInfo.AddressList[0].ToString();

						IPHostEntry IPHost = Dns.Resolve(Dns.GetHostName());
						String myIP = IPHost.AddressList[0].ToString() ;
						IPAddress ip = IPAddress.Parse(strAddress);

						sb_value=new StringBuilder(intMsgLength);
						GetPrivateProfileString("Network", "Port", "514",
							sb_value, intMsgLength, CSysConfig.getSysIniFilePath());
						// Port defaults to 514; a non-numeric entry makes int.Parse throw, which
						// lands in the catch and stops the monitor.
						intPort=int.Parse(sb_value.ToString());
						sb_value=null;
						IPEndPoint ep = new IPEndPoint(ip, intPort);
						listener = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

						// Bind to IPEdPoint
						listener.Bind(ep);
						boolSuccess=true;

						// Update the status bar
						m_frmMain.UpdateStatusBar(strAddress, intPort, "Started");
                        
						// When no exception in binding go ahead 
						// to accept the new client
						while(m_boolRunning)
						{
							// Reset before starting the receive so an earlier Set cannot let
							// WaitOne return early; one receive is outstanding at a time.
							allDone.Reset();
							StartReceive();
							// Blocks until AcceptCallback or StopIndLogMonitorThread sets the
							// event.
							allDone.WaitOne();
						}
					}

					// Reached on every pass in File mode, and in UDP mode once after the inner
					// loop ends; m_boolRunning is then false, so only the sleep runs before the
					// outer loop exits.
					if(m_boolRunning && !m_boolPause)
						m_frmMain.UpdateStatusBar(strAddress, intPort, "Started");
					Thread.Sleep(CSysConfig.getMonitorTimeInterval());
				}
				catch(Exception errEx)
				{
					// Any failure, such as a bind error or a bad port, ends both loops; closing
					// the socket releases the port.
					m_boolRunning=false;
					if(listener!=null) listener.Close();
					MessageBox.Show("Cannot blind the listen socket !", "Error");
					m_frmMain.UpdateStatusBar(strAddress, intPort, "Stopped");
					frmMain.m_ErrorLog.LogEvent(errEx.ToString());
					boolSuccess=false;
				}
			}//while true
		}
		/// <summary>
		/// Starts one asynchronous receive into byteData from any sender; AcceptCallback completes
		/// it with EndReceiveFrom.
		/// </summary>
		private void StartReceive()
		{
			// New created connection
			IPEndPoint IpEnd = new IPEndPoint(IPAddress.Any, 0);
			System.Net.EndPoint tmpIpEnd = IpEnd;
            
			// Async receive call
			listener.BeginReceiveFrom(this.byteData, 0, this.byteData.Length, SocketFlags.None,
				ref tmpIpEnd, new AsyncCallback(AcceptCallback), tmpIpEnd);
		}
		private void AcceptCallBackByThread(object stateInfo)
		{
			listener.BeginAccept(new AsyncCallback(AcceptCallback), listener);
		}

		/// <summary>
		/// Splits a syslog priority into facility (value / 8) and severity (value % 8) and names
		/// both, e.g. "34" gives facility 4, "Security One", and severity 2, "Critical". Facilities
		/// above 23 get an empty name, and a non-numeric string makes int.Parse throw.
		/// </summary>
		internal static void mapMsgType(string strMsgType, out string strFacility, out string strSeverity, out int intFacitity, out int intSeverity)
		{
			strFacility="";
			strSeverity="";
			int intSev=0;
			int intFac=0;

			// Convert to integer
			int intMsgType=int.Parse(strMsgType);
			intSev=intMsgType%8;
			intFac=intMsgType/8;
			intFacitity=intFac;
			intSeverity=intSev;

			// Convert the facility level
			switch(intFac)
			{
                case 0: strFacility="Kernel"; break;
				case 1: strFacility="User Level"; break;
				case 2: strFacility="Mail System"; break;
				case 3: strFacility="System Daemon"; break;
                case 4: strFacility="Security One"; break;
				case 5: strFacility="Syslogd"; break;
				case 6: strFacility="LPR"; break;
                case 7: strFacility="NNTP"; break;
				case 8: strFacility="UUCP"; break;
				case 9: strFacility="Clock Daemon One"; break;
                case 10: strFacility="Security Two"; break;
                case 11: strFacility="FTP Daemon"; break;
                case 12: strFacility="NTP"; break;
                case 13: strFacility="Log Audit"; break;
                case 14: strFacility="Log Alert"; break;
				case 15: strFacility="Clock Daemon Two"; break;
                case 16: strFacility="Local Use Zero"; break;
				case 17: strFacility="Local Use One"; break;
				case 18: strFacility="Local Use Two"; break;
                case 19: strFacility="Local Use Three"; break;
                case 20: strFacility="Local Use Four"; break;
                case 21: strFacility="Local Use Five"; break;
                case 22: strFacility="Local Use Six"; break;
				case 23: strFacility="Local Use Seven"; break;
                default: strFacility=""; break;
            }

			// Convert the severity level
			switch(intSev)
			{
				case 0: strSeverity="Emergency"; break;
				case 1: strSeverity="Alert"; break;
				case 2: strSeverity="Critical"; break;
                case 3: strSeverity="Error"; break;
                case 4: strSeverity="Warning"; break;
                case 5: strSeverity="Notice"; break;
                case 6: strSeverity="Informational"; break;
                case 7: strSeverity="Debug"; break;
                default: strSeverity=""; break;
			}
		}


		// Receive a datagram from the listening socket
		public void AcceptCallback(IAsyncResult ar) 
		{
			// Parses one datagram, shows and logs it, then applies the host filter, the hourly
			// weekday schedule, and the sound, forwarding and email rules; every path ends with
			// allDone.Set so the worker loop can start the next receive.
			try
			{
				// Header info for Email
				if(m_boolPause==false)
				{
					StringBuilder sb_value=new StringBuilder(intMsgLength);
					GetPrivateProfileString("Email", "SendFm", "sender@mail.example",
										sb_value, intMsgLength, CSysConfig.getSysIniFilePath());
					string strMailFrom=sb_value.ToString();
					sb_value=null;

					sb_value=new StringBuilder(intMsgLength);
					GetPrivateProfileString("Email", "SendTo", "alerts@mail.example",
						sb_value, intMsgLength, CSysConfig.getSysIniFilePath());
					string strMailTo=sb_value.ToString();
					sb_value=null;

					// Read channel data from ini file
					sb_value=new StringBuilder(intMsgLength);
					// Channels 2 and 3 gate the beep and the wave sound; their defaults are not
					// "True", so a missing entry leaves that sound off.
					GetPrivateProfileString("Channel", "2", "alerts@mail.example",
						sb_value, intMsgLength, CSysConfig.getSysIniFilePath());
					string strSoundBeepFlag=sb_value.ToString();
					sb_value=null;

					sb_value=new StringBuilder(intMsgLength);
					GetPrivateProfileString("Channel", "3", "alerts@mail.example",
						sb_value, intMsgLength, CSysConfig.getSysIniFilePath());
					string strSoundWaveFlag=sb_value.ToString();
					sb_value=null;

					DateTime dt=DateTime.Now;

					// Reception time, used only in the process-log rows for sounds.
					string strNow=dt.ToString("yyyy/MM/dd HH:mm:ss");

					// Receive the data from the connecting channel
					IPEndPoint sender = new IPEndPoint(IPAddress.Any, 0);
					EndPoint tmpRemote = sender;
					// Completes the receive; once StopIndLogMonitorThread has closed the socket
					// this throws, and the catch still sets allDone.
					int intReceived=listener.EndReceiveFrom(ar, ref tmpRemote);

					string strMsg="";
					// Each byte becomes the char with the same code, stopping at the byte count or
					// at the first zero byte.
					for(int i=0; i<intReceived && i<intMsgLength; i++)
					{
						if(byteData[i]==0)
							break;
						strMsg+=Convert.ToChar(byteData[i]);
					}

					// Check if it is the win2000 message
					int intValid=0;
					// Messages with "date=" after their first character take the key=value branch
					// below; IndexOf > 0 ignores a match at index 0.
					if(strMsg.IndexOf("date=")>0)
						intValid=1;

					// Trim the strMsg
					strMsg=strMsg.Trim();

					// Get the msg type
					int first=strMsg.IndexOf("<", 0);
					int second=strMsg.IndexOf(">", 0);
					int intOrder=0;
					string strMsgType="";
					// The priority is the text between the first '<' and the first '>'; without
					// them Substring throws and the datagram only reaches the error log.
					strMsgType=strMsg.Substring(first+1, second-first-1);
					// intOrder counts the priority digits beyond the first (1 digit gives 0, 2
					// give 1, 3 give 2) and shifts every fixed offset below.
					if(int.Parse(strMsgType)>=10 && int.Parse(strMsgType)<100) intOrder=1;	else if(int.Parse(strMsgType)>=100)intOrder=2;

					string strHostAddress="";
					string strDesc="";

					string strFacility, strSeverity;
					int intFacitity, intSeverity;
					mapMsgType(strMsgType, out strFacility, 
								out strSeverity, out intFacitity, out intSeverity);


					// Define timestamp
					String strTimeStamp="";

					if(intValid==0)
					{
						// For "<34>Oct 11 22:14:15 host1 su: failed", intOrder is 1, so the 15
						// characters from index 4 give "Oct 11 22:14:15" and the text from index
						// 20 starts at "host1".
						strTimeStamp=strMsg.Substring(3+intOrder, 15).Trim();
						// Get the host address
						strHostAddress=strMsg.Substring(19+intOrder, strMsg.Length-19-intOrder);
						second=strHostAddress.IndexOf(" ", 0);
                    
						string strTmp=strHostAddress;
						// The host is the text before the first space and the description is
						// everything after it; with no space the host is empty and the whole rest
						// becomes the description.
						strHostAddress=strHostAddress.Substring(0, second+1).Trim();

						// Get desc
						strDesc=strTmp.Substring(second+1, strTmp.Length-second-1);
						strDesc=strDesc.Replace("\r", "");
						strDesc=strDesc.Replace("\n", "");
					}
					else
					{
						// Get the TimeStamp
						strTimeStamp=strMsg.Substring(intOrder+8, 10).Trim() + " ";
						// The date part is 10 characters at offset 8 and the time 8 characters at
						// offset 24, both shifted by intOrder.
						strTimeStamp+=strMsg.Substring(intOrder+24, 8).Trim();

						first=strMsg.IndexOf("src=")+4;
						strHostAddress=strMsg.Substring(first);
						second=strHostAddress.IndexOf(" ", 0);
						strHostAddress=strHostAddress.Substring(0, second+1).Trim();

						int found=tmpRemote.ToString().IndexOf(":",0, tmpRemote.ToString().Length);
						// The host taken from src= is replaced by the sender's address, the
						// endpoint text before its first ':'.
						strHostAddress=tmpRemote.ToString().Substring(0, found);

						// Get mesage, the text after the src= value
						strDesc=strMsg.Substring(first+second+1);

						strDesc=strDesc.Replace("\r", "");
						strDesc=strDesc.Replace("\n", "");
					}

					// Add to List of Log Items
					m_frmMain.AddSysLogItem(strTimeStamp, strHostAddress, 
						strFacility, strSeverity, "", strDesc);
					// Comma-joined row for the local log; the empty field matches the empty column
					// given to AddSysLogItem, and commas inside the description are written as
					// they are.
					string strFind=strTimeStamp+","+strHostAddress+","+strFacility+","+
						strSeverity+","+""+","+strDesc;

					// Save into the local file
					m_SysLog.WriteLine(strFind);

					// Filter the machines
					dt=DateTime.Now;
					// In .NET formats MM is the month, so this gives the hour followed by the
					// month; 01–12 always fits the 00–59 bounds below, so only the hour picks the
					// branch, e.g. 14:30 in March gives "1403" and idxEmail 14.
					string strHHMM=dt.ToString("HHMM");
					int idxEmail=0;
					// Alerts continue only for hosts that FilteredMachines does not suppress.
					if(!FilteredMachines(strHostAddress))
					{
						if(strHHMM.CompareTo("0000")>=0 && strHHMM.CompareTo("0059")<=0)
							idxEmail=0;
						else if(strHHMM.CompareTo("0100")>=0 && strHHMM.CompareTo("0159")<=0)
							idxEmail=1;
						else if(strHHMM.CompareTo("0200")>=0 && strHHMM.CompareTo("0259")<=0)
							idxEmail=2;
						else if(strHHMM.CompareTo("0300")>=0 && strHHMM.CompareTo("0359")<=0)
							idxEmail=3;
						else if(strHHMM.CompareTo("0400")>=0 && strHHMM.CompareTo("0459")<=0)
							idxEmail=4;
						else if(strHHMM.CompareTo("0500")>=0 && strHHMM.CompareTo("0559")<=0)
							idxEmail=5;
						else if(strHHMM.CompareTo("0600")>=0 && strHHMM.CompareTo("0659")<=0)
							idxEmail=6;
						else if(strHHMM.CompareTo("0700")>=0 && strHHMM.CompareTo("0759")<=0)
							idxEmail=7;
						else if(strHHMM.CompareTo("0800")>=0 && strHHMM.CompareTo("0859")<=0)
							idxEmail=8;
						else if(strHHMM.CompareTo("0900")>=0 && strHHMM.CompareTo("0959")<=0)
							idxEmail=9;
						else if(strHHMM.CompareTo("1000")>=0 && strHHMM.CompareTo("1059")<=0)
							idxEmail=10;
						else if(strHHMM.CompareTo("1100")>=0 && strHHMM.CompareTo("1159")<=0)
							idxEmail=11;
						else if(strHHMM.CompareTo("1200")>=0 && strHHMM.CompareTo("1259")<=0)
							idxEmail=12;
						else if(strHHMM.CompareTo("1300")>=0 && strHHMM.CompareTo("1359")<=0)
							idxEmail=13;
						else if(strHHMM.CompareTo("1400")>=0 && strHHMM.CompareTo("1459")<=0)
							idxEmail=14;
						else if(strHHMM.CompareTo("1500")>=0 && strHHMM.CompareTo("1559")<=0)
							idxEmail=15;
						else if(strHHMM.CompareTo("1600")>=0 && strHHMM.CompareTo("1659")<=0)
							idxEmail=16;
						else if(strHHMM.CompareTo("1700")>=0 && strHHMM.CompareTo("1759")<=0)
							idxEmail=17;
						else if(strHHMM.CompareTo("1800")>=0 && strHHMM.CompareTo("1859")<=0)
							idxEmail=18;
						else if(strHHMM.CompareTo("1900")>=0 && strHHMM.CompareTo("1959")<=0)
							idxEmail=19;
						else if(strHHMM.CompareTo("2000")>=0 && strHHMM.CompareTo("2059")<=0)
							idxEmail=20;
						else if(strHHMM.CompareTo("2100")>=0 && strHHMM.CompareTo("2159")<=0)
							idxEmail=21;
						else if(strHHMM.CompareTo("2200")>=0 && strHHMM.CompareTo("2259")<=0)
							idxEmail=22;
						else if(strHHMM.CompareTo("2300")>=0 && strHHMM.CompareTo("2359")<=0)
							idxEmail=23;

						// Get the Day of Week
						dt=DateTime.Now;
						string strDayOfWeek=dt.DayOfWeek.ToString();
						int iDayOfWeek=0;
						// Monday maps to 1 and Sunday to 7; the value is later decremented to a
						// 0–6 index.
						switch(strDayOfWeek)
						{
							case "Monday": iDayOfWeek=1; break;
							case "Tuesday": iDayOfWeek=2; break;
							case "Wednesday": iDayOfWeek=3; break;
							case "Thursday": iDayOfWeek=4; break;
							case "Friday": iDayOfWeek=5; break;
							case "Saturday": iDayOfWeek=6; break;
							case "Sunday": iDayOfWeek=7; break;
						}	
						
						// Fire email
						StringBuilder sb=new StringBuilder(intMsgLength);
						GetPrivateProfileString("Schedule", idxEmail.ToString(), "False",
							sb, intMsgLength, CSysConfig.getSysIniFilePath());
						string strWeekDay=sb.ToString();
						// The Schedule entry for this hour needs seven '|'-separated fields,
						// Monday first; the default "False" has one, so on any day but Monday the
						// index throws and the catch logs it.
						string[] strSplit=strWeekDay.Split('|');
						iDayOfWeek--;
						string bSend=strSplit[iDayOfWeek];

						// Get the soundflag
						sb=new StringBuilder(intMsgLength);
						GetPrivateProfileString("Sound", "Enable", "False",
							sb, intMsgLength, CSysConfig.getSysIniFilePath());
						string strSoundFlag=sb.ToString();
						sb=null;

						// Only the exact text "True" in today's field enables sound, forwarding
						// and email for this datagram.
						if(bSend=="True")
						{
							// Sound logic 
							if(strSoundFlag=="True")
							{
								if(strSoundBeepFlag=="True")
								{
									sb=new StringBuilder(intMsgLength);
									GetPrivateProfileString("Sound", "Frequency", "500",
										sb, intMsgLength, CSysConfig.getSysIniFilePath());
									// sb is reused; each profile call overwrites its content, so
									// Duration is read into the same builder after Frequency is
									// parsed.
									int freq=int.Parse(sb.ToString());
									GetPrivateProfileString("Sound", "Duration", "100",
										sb, intMsgLength, CSysConfig.getSysIniFilePath());
									int duration=int.Parse(sb.ToString());
									sb=null;
									Beep(freq, duration);
									m_frmMain.AddProcessLog(strNow, "Sound", "Beep", "", "Success");
								}
								if(strSoundWaveFlag=="True")
								{
									sb=new StringBuilder(intMsgLength);
									GetPrivateProfileString("Wav File", "Path", "",
										sb, intMsgLength, CSysConfig.getSysIniFilePath());
									CUtl.Play(sb.ToString(), 1);
									m_frmMain.AddProcessLog(strNow, "Sound", "Wave", "", "Success");
								}
							}
						
							// Forward to syslog server
							sb=new StringBuilder(intMsgLength);
							GetPrivateProfileString("SysLogServer", "Enabled", "",
												sb, intMsgLength, CSysConfig.getSysIniFilePath());
							strWeekDay=sb.ToString();
							if(strWeekDay=="True")
							{
								GetPrivateProfileString("SysLogServer", "IP", "127.0.0.1",
													sb, intMsgLength, CSysConfig.getSysIniFilePath());
								string ipAddr=sb.ToString();
								GetPrivateProfileString("SysLogServer", "Port", "514",
													sb, intMsgLength, CSysConfig.getSysIniFilePath());
								int ipPort=int.Parse(sb.ToString());

								UdpClient udp=new UdpClient(ipAddr, ipPort);
								// Forwards the raw received bytes, not the parsed text; byteData
								// still holds them because the next receive has not started.
								udp.Send(byteData, intReceived);
								udp.Close();
							}

							// Send the email out if the email server is enabled, the
							// the filter is on
							sb=new StringBuilder(intMsgLength);
							GetPrivateProfileString("EmailServer", "Enabled", "",
								sb, intMsgLength, CSysConfig.getSysIniFilePath());
							strWeekDay=sb.ToString();
							if(strWeekDay=="True")
							{
								sb=new StringBuilder(intMsgLength);
								GetPrivateProfileString("Filter Facility", intFacitity.ToString(), "False",
									sb, intMsgLength, CSysConfig.getSysIniFilePath());
								string strFacFlag=sb.ToString();
								sb=null;
								sb=new StringBuilder(intMsgLength);
								GetPrivateProfileString("Filter Severity", intSeverity.ToString(), "False",
									sb, intMsgLength, CSysConfig.getSysIniFilePath());
								string strSevFlag=sb.ToString();
								sb=null;
								// Email needs the facility and the severity filter both set to
								// "True"; it runs on a background thread, so the callback reaches
								// allDone.Set without waiting for delivery.
								if(strFacFlag=="True" && strSevFlag=="True")
								{
									// Spin off the new thread
									CEmailSender es=
										new CEmailSender(strMailFrom, strMailTo, strTimeStamp, 
										strHostAddress, strFacility, strSeverity,
										"", strDesc, 
										0, m_frmMain);
									Thread et=new Thread(new ThreadStart(es.SendMail));
									et.IsBackground=true;
									et.Start();
								}//if
							}// emailserver
						}
					}
				}//if paused
				else
				{
					// End the receive of a datagram that is dropped while paused
					EndPoint tmpRemote=new IPEndPoint(IPAddress.Any, 0);
					// Paused datagrams are still taken off the socket with EndReceiveFrom and then
					// discarded.
					listener.EndReceiveFrom(ar, ref tmpRemote);
				}
				allDone.Set();
			}
			catch(Exception ex)
			{
				frmMain.m_ErrorLog.LogEvent(ex.ToString());
				// Set here too, or a parsing error would leave the worker blocked in WaitOne.
				allDone.Set();
			}
		}

		/// <summary>
		/// Returns true when alerts for the host are suppressed. The IP modes are checked in order
		/// and the first enabled one decides: Alert all hosts alerts for everyone, Alert host only
		/// allows just the names in Alert0, Alert1, …, and Except host only blocks the names in
		/// Except0, Except1, …; with none enabled every host alerts.
		/// </summary>
		private bool FilteredMachines(string strMachineName)
		{
			string strFiltered="";

			// Read from ini file
			StringBuilder sb_value=new StringBuilder(intMsgLength);
			GetPrivateProfileString("IP", "Alert all hosts", "False",
				sb_value, intMsgLength, CSysConfig.getSysIniFilePath());
			if(sb_value.ToString()=="True")
			{
				sb_value=null;
				return false;
			}
			sb_value=null;
			sb_value=new StringBuilder(intMsgLength);
			GetPrivateProfileString("IP", "Alert host only", "False",
				sb_value, intMsgLength, CSysConfig.getSysIniFilePath());
			if(sb_value.ToString()=="True")
			{
				sb_value=null;
				int i=0;
				while(true)
				{
					StringBuilder sb=new StringBuilder(intMsgLength);
					// Keys are read from index 0 upward until a value is empty, so a gap in the
					// numbering hides later entries; matching is exact and case-sensitive.
					GetPrivateProfileString("IP", "Alert"+i.ToString(), "",
						sb, intMsgLength, CSysConfig.getSysIniFilePath());
					strFiltered=sb.ToString();

					// Exit when no more entries
					if(strFiltered=="")
						break;

					// Host is in the list
					if(strFiltered==strMachineName)
					{
						sb=null;
						return false;
					}
					i++;
				}
				return true;
			}
			sb_value=null;

			sb_value=new StringBuilder(intMsgLength);
			GetPrivateProfileString("IP", "Except host only", "False",
				sb_value, intMsgLength, CSysConfig.getSysIniFilePath());
			if(sb_value.ToString()=="True")
			{
				sb_value=null;
				int i=0;
				while(true)
				{
					StringBuilder sb=new StringBuilder(intMsgLength);
					GetPrivateProfileString("IP", "Except"+i.ToString(), "",
						sb, intMsgLength, CSysConfig.getSysIniFilePath());
					strFiltered=sb.ToString();

					// Exit when no more entries
					if(strFiltered=="")
						break;

					// Host is in the list
					if(strFiltered==strMachineName)
					{
						sb=null;
						return true;
					}
					i++;
				}
				return false;
			}
			sb_value=null;
			return false;
		}
		// Stop Monitor the log
		public void StopIndLogMonitorThread()
		{
			// The flag is cleared first, so both worker loops exit once the Set below wakes
			// WaitOne; a receive still in flight fails in its callback, which also sets allDone.
			m_boolRunning=false;
			m_SysLog=null;
			// Free the port and wake the thread that waits for the next datagram
			if(listener!=null) listener.Close();
			allDone.Set();
		}
		// Pause the monitor
		public void PauseIndLogMonitorThread()
		{
			// Only AcceptCallback and the status-bar refresh read this flag; the socket stays
			// bound and receiving goes on.
			m_boolPause=true;
		}
		// Resume the Monitor
		public void ResumeIndLogMonitorThread()
		{
			m_boolPause=false;
		}
	}
}
