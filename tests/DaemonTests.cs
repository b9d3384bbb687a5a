/*
 * Sends syslog datagrams to the running daemon and checks three results: the row in its view, the
 * line in the daily system log, and the alarm rows for sounds, forwarding and e-mail. DaemonTests
 * shares one DaemonFixture through the Program collection and sets only the keys each test needs,
 * with Ini.Set or by saving the Filter dialog. DaemonExitTests builds its own fixture on a free
 * port and exits it.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using netDumbster.smtp;
using Xunit;

namespace SysLogMgr.Tests
{
	/// <summary> Datagrams through the running daemon: rows, the system log and the alarms </summary>
	[Collection("Program")]
	public class DaemonTests
	{
		DaemonFixture daemon;

		/// <summary>
		/// xUnit builds a new instance for each test, so this runs before every test and the
		/// settings and alarms of one test do not carry into the next.
		/// </summary>
		public DaemonTests(DaemonFixture d)
		{
			daemon = d;
			Ini.Reset();
			daemon.AlarmView.Items.Clear();
		}

		static string[] Fields(ListViewItem row)
		{
			return row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
		}

		[Fact]
		public void BsdDatagramBecomesRowAndLogLine()
		{
			// PRI 10 is two digits wide: user level, critical
			ListViewItem row = daemon.SendAndWait("<10>Dec 14 03:25:19 myhost disk full, sda1", "disk full, sda1");
			// There are six fields: the fifth, empty here, sits between severity and description,
			// and the comma in the description survives.
			Assert.Equal(new[] { "Dec 14 03:25:19", "myhost", "User Level", "Critical", "", "disk full, sda1" }, Fields(row));
			string strLog = Path.Combine(Ini.LogFolder, "S" + DateTime.Now.ToString("yyyyMMdd") + ".log");
			// The log line joins the same fields with commas and no quoting, which is why a reader
			// must split it at most six ways.
			Assert.Contains("Dec 14 03:25:19,myhost,User Level,Critical,,disk full, sda1", File.ReadAllLines(strLog));
		}

		/// <summary>
		/// PRI is facility times 8 plus severity: 4 = 0 × 8 + 4 gives kernel and warning, and 100 =
		/// 12 × 8 + 4 gives facility 12 and warning.
		/// </summary>
		[Theory]
		[InlineData("<4>Dec 14 03:25:19 h1 one digit", "Kernel", "Warning", "h1", "one digit")]
		[InlineData("<100>Dec 14 03:25:19 h3 three digits", "NTP", "Warning", "h3", "three digits")]
		public void PriWidthIsRead(string strMsg, string strFacility, string strSeverity, string strHost, string strDesc)
		{
			ListViewItem row = daemon.SendAndWait(strMsg, strDesc);
			Assert.Equal(new[] { "Dec 14 03:25:19", strHost, strFacility, strSeverity, "", strDesc }, Fields(row));
		}

		[Fact]
		public void DateFormTakesTheSenderAsHost()
		{
			// PRI 134 = 16 × 8 + 6 gives local use zero and informational. This form has no host
			// field, so the host column holds the sender's loopback address, and date and time are
			// joined by a space.
			ListViewItem row = daemon.SendAndWait("<134>date=2026-12-14 time=10:11:12 devname=fw1 src=10.0.0.5 port blocked", "port blocked");
			Assert.Equal(new[] { "2026-12-14 10:11:12", "127.0.0.1", "Local Use Zero", "Informational" }, Fields(row).Take(4).ToArray());
		}

		/// <summary> Beep alarms on, as the Alarm dialog saves them </summary>
		static void BeepOn()
		{
			Ini.Set("Sound", "Enable", "True");
			Ini.Set("Channel", "2", "True");
		}

		/// <summary> Sends a datagram from a host and returns the alarm rows it gave </summary>
		string[] Alarms(string strHost)
		{
			// A fresh Guid makes the description unique, so SendAndWait matches this datagram's
			// row and no earlier one.
			string strDesc = "from " + strHost + " " + Guid.NewGuid();
			daemon.SendAndWait("<13>Dec 14 10:00:00 " + strHost + " " + strDesc, strDesc);
			// The alarm follows the row in the same callback; the next datagram's row shows it is done
			daemon.SendAndWait("<13>Dec 14 10:00:00 marker " + strDesc + "+", strDesc + "+");
			return daemon.AlarmRows();
		}

		bool Beeps(string strHost)
		{
			return Alarms(strHost).Contains("Beep||Success");
		}

		[Theory]
		[InlineData("2", "Beep||Success")]
		[InlineData("3", "Wave||Success")]
		public void SoundChannelGivesItsAlarm(string strChannel, string strRow)
		{
			Ini.Set("Sound", "Enable", "True");
			Ini.Set("Channel", strChannel, "True");
			// Alarms sends two datagrams, so the same row may appear more than once; Distinct lets
			// the test check only which kind of row came.
			Assert.Equal(new[] { strRow }, Alarms("somehost").Distinct());
		}

		/// <summary> Saves the Filter dialog after fill has set its controls </summary>
		static void SaveFilter(Action<Form> fill)
		{
			Ui.ShowAndClick(new frmAlertDefineSetup(), fill, "m_btnOK");
		}

		[Theory]
		[InlineData("m_rdoAllHosts", "other", true)]
		[InlineData("m_rdoAlertHostOnly", "listed", true)]
		[InlineData("m_rdoAlertHostOnly", "other", false)]
		[InlineData("m_rdoExceptHostOnly", "listed", false)]
		[InlineData("m_rdoExceptHostOnly", "other", true)]
		public void HostFilterChosenInFilterDialog(string strMode, string strHost, bool boolBeeps)
		{
			BeepOn();
			SaveFilter(f =>
			{
				Ui.Field<RadioButton>(f, strMode).Checked = true;
				Ui.Field<TextBox>(f, "m_txtAlertHosts").Text = "first\r\nlisted";
				Ui.Field<TextBox>(f, "m_txtExceptHosts").Text = "first\r\nlisted";
			});
			Assert.Equal(boolBeeps, Beeps(strHost));
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void ScheduleGatesHourAndDay(bool boolHourOff)
		{
			BeepOn();
			// DayOfWeek counts from Sunday as 0; adding 6 modulo 7 counts from Monday instead, so
			// Sunday 0 becomes 6 and Monday 1 becomes 0.
			int intDay = ((int)DateTime.Now.DayOfWeek + 6) % 7;
			int intHour = DateTime.Now.Hour;
			SaveFilter(f =>
			{
				CheckBox[,] schedule = Ui.Field<CheckBox[,]>(f, "m_chkSchedule");
				for (int h = 0; h < 24; h++)
					for (int d = 0; d < 7; d++)
						schedule[h, d].Checked = boolHourOff ? h != intHour : d != intDay;
			});
			Assert.False(Beeps("somehost"));
		}

		[Fact]
		public void AlarmForwardsTheDatagram()
		{
			using (UdpClient receiver = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
			{
				// Without a timeout Receive would block for ever if nothing is forwarded; with it,
				// Receive throws after ten seconds.
				receiver.Client.ReceiveTimeout = 10000;
				Ini.Set("SysLogServer", "Enabled", "True");
				Ini.Set("SysLogServer", "IP", "127.0.0.1");
				Ini.Set("SysLogServer", "Port", ((IPEndPoint)receiver.Client.LocalEndPoint).Port.ToString());
				daemon.Send("<13>Dec 14 10:00:00 fwdhost forward me");
				IPEndPoint from = null;
				Assert.Equal("<13>Dec 14 10:00:00 fwdhost forward me", Encoding.ASCII.GetString(receiver.Receive(ref from)));
			}
		}

		/// <summary> E-mail on for facility 1 (user level) and severity 2 (critical) </summary>
		static void MailOn(int intPort)
		{
			Ini.Set("EmailServer", "Enabled", "True");
			Ini.Set("EmailServer", "IP", "127.0.0.1");
			Ini.Set("EmailServer", "Port", intPort.ToString());
			Ini.Set("EmailServer", "ConnectionTimeOut", "2000");
			Ini.Set("EmailServer", "ReadTimeOut", "2000");
			Ini.Set("Email", "SendFm", "daemon@mail.example");
			Ini.Set("Email", "SendTo", "admin@mail.example");
			// Facility 1 and severity 2 are what PRI 10 = 1 × 8 + 2 carries; PRI 11 has severity
			// 3, which is not ticked.
			Ini.Set("Filter Facility", "1", "True");
			Ini.Set("Filter Severity", "2", "True");
		}

		[Fact]
		public void AlarmMailsTheMessage()
		{
			int intPort = Ini.FreeUdpPort();
			using (SimpleSmtpServer server = SimpleSmtpServer.Start(intPort))
			{
				MailOn(intPort);
				daemon.Send("<10>Dec 14 10:00:00 mailhost raid degraded");
				Ui.WaitFor(() => daemon.AlarmRows().Contains("Email|admin@mail.example|Success"), "the Email row");
				Assert.Equal(1, server.ReceivedEmailCount);
				Assert.Contains("mailhost", server.ReceivedEmail[0].Subject);
				Assert.Contains("raid degraded", server.ReceivedEmail[0].Data);
				Assert.Equal("admin@mail.example", server.ReceivedEmail[0].ToAddresses[0].Address);

				// A severity that is not ticked is not mailed
				daemon.SendAndWait("<11>Dec 14 10:00:00 mailhost just an error", "just an error");
				daemon.SendAndWait("<10>Dec 14 10:00:00 mailhost second", "second");
				// Had the severity 3 message been mailed, it would be the second mail, so the
				// check on its data shows that it was skipped.
				Ui.WaitFor(() => server.ReceivedEmailCount == 2, "the second mail");
				Assert.DoesNotContain("just an error", server.ReceivedEmail[1].Data);
			}
		}

		[Fact]
		public void MailThatCannotGoOutGivesFailRow()
		{
			MailOn(Ini.FreeUdpPort());
			Ini.Set("EmailServer", "Retry", "1");
			daemon.Send("<10>Dec 14 10:00:00 mailhost nobody listens");
			Ui.WaitFor(() => daemon.AlarmRows().Contains("Email|admin@mail.example|Fail"), "the Fail row");
		}
	}
}

namespace SysLogMgr.Tests
{
	/// <summary> Exit with the daemon running, outside the shared daemon's collection </summary>
	public class DaemonExitTests
	{
		[Fact]
		public void ExitStopsListening()
		{
			int intPort = Ini.FreeUdpPort();
			DaemonFixture daemon = new DaemonFixture(intPort);
			Assert.EndsWith("127.0.0.1:" + intPort + " Started", Ui.Field<StatusBar>(daemon.Main, "m_statusBar").Text);
			Ui.Menu(daemon.Main, "Exit").PerformClick();
			using (UdpClient probe = new UdpClient())
			{
				// A datagram to a port that nobody listens on is refused
				probe.Connect(IPAddress.Loopback, intPort);
				probe.Client.ReceiveTimeout = 5000;
				probe.Send(new byte[] { 0 }, 1);
				IPEndPoint from = null;
				SocketException refused = Assert.Throws<SocketException>(() => probe.Receive(ref from));
				Assert.Equal(SocketError.ConnectionRefused, refused.SocketErrorCode);
			}
		}
	}
}
