using System;
using System.Collections;
using System.IO;

namespace SysLogMgr
{
	/// <summary>
	/// A log of one type ("S" system, "E" internal error, "A" alarm) kept in a folder as one
	/// file a day, for example S20261214.log. Writes from several threads go one at a time.
	/// </summary>
	public class CLog
	{
		private static object m_lock = new object();
		private string m_strFolder;
		private string m_strType;

		public CLog(string strFolder, bool boolCreate, string strType)
		{
			m_strFolder = strFolder;
			m_strType = strType;
			if (boolCreate && !Directory.Exists(strFolder))
				Directory.CreateDirectory(strFolder);
		}

		private static string getFileName(string strFolder, string strType, DateTime dt)
		{
			return Path.Combine(strFolder, strType + dt.ToString("yyyyMMdd") + ".log");
		}

		/// <summary> Writes the line as given to the day's file </summary>
		public void WriteLine(string strLine)
		{
			lock (m_lock)
			{
				StreamWriter sw = File.AppendText(getFileName(m_strFolder, m_strType, DateTime.Now));
				sw.WriteLine(strLine);
				sw.Close();
			}
		}

		/// <summary> Writes the text with the date and time </summary>
		public void LogEvent(string strEvent)
		{
			WriteLine(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " " + strEvent);
		}

		/// <summary> The lines of a log type from the day of dtFrom to the day of dtTo </summary>
		public static ArrayList ReadLines(string strFolder, string strType, DateTime dtFrom, DateTime dtTo)
		{
			ArrayList lines = new ArrayList();
			lock (m_lock)
			{
				for (DateTime dt = dtFrom.Date; dt <= dtTo.Date; dt = dt.AddDays(1))
					if (File.Exists(getFileName(strFolder, strType, dt)))
						lines.AddRange(File.ReadAllLines(getFileName(strFolder, strType, dt)));
			}
			return lines;
		}
	}
}
