using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// One daemon a process (the monitor's socket is static), so every test runs in one collection
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SysLogMgr.Tests
{
	/// <summary> The settings file beside SysLogMgr.exe, as the tests set it </summary>
	static class Ini
	{
		[DllImport("kernel32")]
		static extern bool WritePrivateProfileString(string section, string key, string val, string filePath);

		public static readonly int Port = FreeUdpPort();
		public static readonly string LogFolder = NewFolder();

		public static int FreeUdpPort()
		{
			using (UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
				return ((IPEndPoint)udp.Client.LocalEndPoint).Port;
		}

		public static string NewFolder()
		{
			string strFolder = Path.Combine(Path.GetTempPath(), "SysLogMgr.Tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(strFolder);
			return strFolder;
		}

		/// <summary> The shipped settings, with the test port and log folder </summary>
		public static void Reset()
		{
			File.Copy(Path.Combine(Path.GetDirectoryName(CSysConfig.getSysIniFilePath()), "Shipped.ini"), CSysConfig.getSysIniFilePath(), true);
			Set("Network", "Port", Port.ToString());
			for (int i = 0; i < 3; i++)
				Set("LogFile", i.ToString(), "Log|" + LogFolder);
		}

		public static void Set(string strSection, string strKey, string strValue)
		{
			WritePrivateProfileString(strSection, strKey, strValue, CSysConfig.getSysIniFilePath());
		}

		public static string Get(string strSection, string strKey)
		{
			return CSysConfig.getSetting(strSection, strKey, "(missing)");
		}
	}

	/// <summary> Reaching into the program's forms </summary>
	static class Ui
	{
		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		public static T Field<T>(object o, string strName)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(strName, Any);
				if (f != null)
					return (T)f.GetValue(o);
			}
			throw new MissingFieldException(o.GetType().Name, strName);
		}

		public static void Raise(Control c, string strEvent)
		{
			typeof(Control).GetMethod("On" + strEvent, Any).Invoke(c, new object[] { EventArgs.Empty });
		}

		/// <summary> The item of the main menu, at any level, whose text without '&' is given </summary>
		public static MenuItem Menu(Form f, string strText)
		{
			MenuItem found = Find(f.Menu.MenuItems, strText);
			Assert.True(found != null, "no menu item " + strText);
			return found;
		}

		static MenuItem Find(Menu.MenuItemCollection items, string strText)
		{
			foreach (MenuItem item in items)
			{
				if (item.Text.Replace("&", "") == strText)
					return item;
				MenuItem found = Find(item.MenuItems, strText);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// Runs open, which shows a modal dialog or message box, and hands that to onShown once
		/// it is up; onShown must close it. Returns the dialog.
		/// </summary>
		public static Form WithDialog(Action open, Action<Form> onShown)
		{
			Form shown = null;
			Exception error = null;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
				if (f == null || shown != null)
					return;
				shown = f;
				timer.Stop();
				try { onShown(f); }
				catch (Exception ex) { error = ex; f.Close(); }
			};
			timer.Start();
			try { open(); }
			finally { timer.Stop(); }
			if (error != null)
				throw new Exception("in the dialog", error);
			Assert.True(shown != null, "no dialog was shown");
			return shown;
		}

		/// <summary> Answers a message box, and asserts that one came up </summary>
		public static void Answer(Action open, DialogResult answer)
		{
			Form box = WithDialog(open, f => f.DialogResult = answer);
			Assert.Contains("MessageBox", box.GetType().Name);
		}

		/// <summary> Runs a dialog's own Load, then clicks its button, answering any message box </summary>
		public static void ShowAndClick(Form dialog, Action<Form> fill, string strButton)
		{
			WithDialog(() => dialog.ShowDialog(), f =>
			{
				fill(f);
				Button button = Field<Button>(f, strButton);
				// A message box that the button raises is answered on the next tick
				System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer();
				answer.Interval = 50;
				answer.Tick += delegate
				{
					Form box = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x != f);
					if (box != null) { box.DialogResult = DialogResult.OK; }
				};
				answer.Start();
				button.PerformClick();
				answer.Stop();
				if (!f.IsDisposed && f.Visible)
					f.Close();
			});
		}

		public static void WaitFor(Func<bool> condition, string strWhat)
		{
			DateTime end = DateTime.Now.AddSeconds(10);
			while (!condition() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			Assert.True(condition(), "timed out waiting for " + strWhat);
		}
	}

	/// <summary>
	/// The main window with its daemon started as frmMain_Load starts it behind the evaluation
	/// check: settings and logs loaded, then Deamon > Start.
	/// </summary>
	public class DaemonFixture : IDisposable
	{
		public frmMain Main;

		public DaemonFixture() : this(Ini.Port)
		{
		}

		/// <summary> The daemon on another port </summary>
		internal DaemonFixture(int intPort)
		{
			Ini.Reset();
			Ini.Set("Network", "Port", intPort.ToString());
			Main = new frmMain();
			CSysConfig.Load();
			frmMain.m_ErrorLog = new CLog(Ini.LogFolder, true, "E");
			frmMain.m_AlertLog = new CLog(Ini.LogFolder, true, "A");
			Ui.Menu(Main, "Start").PerformClick();
		}

		public ListView SysLogView { get { return Ui.Field<ListView>(Main, "m_lstViewRight"); } }
		public ListView AlarmView { get { return Ui.Field<ListView>(Main, "m_lstProcessView"); } }

		public void Send(string strMsg)
		{
			using (UdpClient udp = new UdpClient())
				udp.Send(Encoding.ASCII.GetBytes(strMsg), strMsg.Length, "127.0.0.1", Ini.Port);
		}

		/// <summary> Sends a datagram and waits for its row, which shows that it was handled </summary>
		public ListViewItem SendAndWait(string strMsg, string strDesc)
		{
			Send(strMsg);
			Ui.WaitFor(() => Row(strDesc) != null, "the row of " + strDesc);
			return Row(strDesc);
		}

		/// <summary> The rows of the SysLog view that the daemon's thread has filled in </summary>
		public ListViewItem[] SysLogRows()
		{
			return SysLogView.Items.Cast<ListViewItem>().Where(i => i.SubItems.Count == 6).ToArray();
		}

		public ListViewItem Row(string strDesc)
		{
			return SysLogRows().FirstOrDefault(i => i.SubItems[5].Text == strDesc);
		}

		public string[] AlarmRows()
		{
			// A row is filled in after it is inserted, on the daemon's thread
			return AlarmView.Items.Cast<ListViewItem>().Where(i => i.SubItems.Count == 5).Select(i => i.SubItems[2].Text + "|" + i.SubItems[3].Text + "|" + i.SubItems[4].Text).ToArray();
		}

		public void Dispose()
		{
			foreach (CSysMonitorThread monitor in Ui.Field<CSysMonitorThread[]>(Main, "monitor"))
				if (monitor != null)
					monitor.StopIndLogMonitorThread();
		}
	}

	[CollectionDefinition("Program")]
	public class ProgramCollection : ICollectionFixture<DaemonFixture>
	{
	}
}
