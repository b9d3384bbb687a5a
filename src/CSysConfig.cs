using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

namespace SysLogMgr
{
	/// <summary>
	/// Where the settings are kept (the INI file beside SysLogMgr.exe) and what the program
	/// keeps of them.
	/// </summary>
	public class CSysConfig
	{
		[DllImport("kernel32", EntryPoint="GetPrivateProfileString")]
		private static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);

		private static int m_intMonitorTimeInterval = 1000;

		public static string getSysIniFilePath()
		{
			return Path.Combine(Path.GetDirectoryName(typeof(CSysConfig).Assembly.Location), "SysLogMgr.ini");
		}

		/// <summary> The value of an INI key, or the default when it is missing </summary>
		public static string getSetting(string strSection, string strKey, string strDefault)
		{
			StringBuilder sb = new StringBuilder(1024);
			GetPrivateProfileString(strSection, strKey, strDefault, sb, 1024, getSysIniFilePath());
			return sb.ToString();
		}

		/// <summary> Reads the monitor interval, [Monitor] Interval, in seconds </summary>
		public static void Load()
		{
			m_intMonitorTimeInterval = int.Parse(getSetting("Monitor", "Interval", "1"))*1000;
		}

		/// <summary> The monitor interval in milliseconds </summary>
		public static int getMonitorTimeInterval()
		{
			return m_intMonitorTimeInterval;
		}

		/// <summary> The folder of a [LogFile] entry "type|folder"; an empty one means the Log folder </summary>
		public static string getLogFolder(int i)
		{
			string[] arr = getSetting("LogFile", i.ToString(), "").Split('|');
			if (arr.Length < 2 || arr[1] == "")
				return Environment.CurrentDirectory + "\\Log";
			return arr[1];
		}
	}
}
