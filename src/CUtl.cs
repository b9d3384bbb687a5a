using System;
using System.Runtime.InteropServices;

namespace SysLogMgr
{
	/// <summary> Helpers around the Windows API </summary>
	public class CUtl
	{
		[DllImport("winmm.dll")]
		private static extern bool PlaySound(string pszSound, IntPtr hmod, int fdwSound);

		/// <summary> Plays a wave file; intFlags are PlaySound's SND_ flags </summary>
		public static void Play(string strFile, int intFlags)
		{
			PlaySound(strFile, IntPtr.Zero, intFlags);
		}
	}
}
