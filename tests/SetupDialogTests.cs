/*
 * Checks the Setup, Filter and Alarm dialogs against the settings file. Each test writes keys with
 * Ini.Set and opens a dialog so its Load reads them. It then checks and edits controls through
 * their private fields, clicks OK and reads the keys back with Ini.Get, which gives "(missing)"
 * for an absent key. A refused value raises a message box that the test answers, and then no key
 * is written. The Alarm dialog's two test buttons are checked against a loopback UDP socket and a
 * local netDumbster SMTP server.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using netDumbster.smtp;
using Xunit;

namespace SysLogMgr.Tests
{
	/// <summary> The Setup, Filter and Alarm dialogs: what they load, save and refuse </summary>
	[Collection("Program")]
	public class SetupDialogTests
	{
		DaemonFixture daemon;

		public SetupDialogTests(DaemonFixture d)
		{
			daemon = d;
			Ini.Reset();
		}

		/// <summary>
		/// This is shorthand for Ui.Field. T can be any field type, as with the CheckBox[,]
		/// schedule grid.
		/// </summary>
		static T Control<T>(Form f, string strName)
		{
			return Ui.Field<T>(f, strName);
		}

		[Fact]
		public void SetupLoadsAndSaves()
		{
			// LogFile values are a log's name, '|', then its path, and the dialog shows only the
			// path.
			Ini.Set("LogFile", "1", "Internal Error Log|/var/log/errors");
			Ini.Set("General", "Initial Start", "N");
			Ui.ShowAndClick(new frmGeneralSetup(), f =>
			{
				Assert.Equal("/var/log/errors", Control<TextBox>(f, "m_txtErrorLogPath").Text);
				Assert.Equal(Ini.Port.ToString(), Control<TextBox>(f, "m_txtPort").Text);
				Assert.False(Control<CheckBox>(f, "m_chkInitialStart").Checked);
				Assert.False(Control<CheckBox>(f, "m_chkRunAsService").Checked);
				Control<TextBox>(f, "m_txtSysLogPath").Text = "/var/log/sys";
				// A blank Alarm path is not refused; it is saved as "Alarm Log|".
				Control<TextBox>(f, "m_txtAlarmLogPath").Text = "";
				Control<TextBox>(f, "m_txtPort").Text = "1514";
				Control<CheckBox>(f, "m_chkRunAsService").Checked = true;
			}, "m_btnOK");
			Assert.Equal("System Log|/var/log/sys", Ini.Get("LogFile", "0"));
			Assert.Equal("Internal Error Log|/var/log/errors", Ini.Get("LogFile", "1"));
			Assert.Equal("Alarm Log|", Ini.Get("LogFile", "2"));
			Assert.Equal("1514", Ini.Get("Network", "Port"));
			// Initial Start keeps the "N" loaded above, while the ticked box is saved as "Y".
			Assert.Equal("N", Ini.Get("General", "Initial Start"));
			Assert.Equal("Y", Ini.Get("General", "Run as Service"));
		}

		[Fact]
		public void SetupRefusesPortThatIsNotANumber()
		{
			frmGeneralSetup dialog = new frmGeneralSetup();
			Ui.WithDialog(() => dialog.ShowDialog(), f =>
			{
				Control<TextBox>(f, "m_txtSysLogPath").Text = "/elsewhere";
				Control<TextBox>(f, "m_txtPort").Text = "51x";
				// The OK click raises a message box and leaves the dialog up. The asserts below
				// show that the path changed above was not saved either, so the port is checked
				// before any key is written.
				Ui.Answer(() => Control<Button>(f, "m_btnOK").PerformClick(), DialogResult.OK);
				Assert.True(f.Visible);
				f.Close();
			});
			Assert.Equal(Ini.Port.ToString(), Ini.Get("Network", "Port"));
			Assert.Equal("Log|" + Ini.LogFolder, Ini.Get("LogFile", "0"));
		}

		[Fact]
		public void FilterLoadsAndSaves()
		{
			// Filter keys are list positions in syslog numbering: facility 3 is System Daemon and
			// severity 7 is Debug.
			Ini.Set("Filter Facility", "3", "True");
			Ini.Set("Filter Severity", "7", "True");
			Ini.Set("IP", "Except host only", "True");
			Ini.Set("IP", "Except0", "a");
			Ini.Set("IP", "Except1", "b");
			Ini.Set("IP", "Except2", "c");
			// One Schedule row is seven flags, split on '|' into m_chkSchedule[5, 0] to [5, 6].
			Ini.Set("Schedule", "5", "False|True|False|True|False|True|False");
			Ui.ShowAndClick(new frmAlertDefineSetup(), f =>
			{
				CheckedListBox facility = Control<CheckedListBox>(f, "m_lstFacility");
				CheckedListBox severity = Control<CheckedListBox>(f, "m_lstSeverity");
				Assert.Equal("System Daemon", facility.Items[3]);
				Assert.Equal(new[] { 3 }, facility.CheckedIndices.Cast<int>().ToArray());
				Assert.Equal("Debug", severity.Items[7]);
				Assert.Equal(new[] { 7 }, severity.CheckedIndices.Cast<int>().ToArray());
				Assert.True(Control<RadioButton>(f, "m_rdoExceptHostOnly").Checked);
				// These are the Except0 to Except2 hosts, each followed by \r\n, the last one too.
				Assert.Equal("a\r\nb\r\nc\r\n", Control<TextBox>(f, "m_txtExceptHosts").Text);
				CheckBox[,] schedule = Control<CheckBox[,]>(f, "m_chkSchedule");
				Assert.False(schedule[5, 0].Checked);
				Assert.True(schedule[5, 1].Checked);

				facility.SetItemChecked(3, false);
				facility.SetItemChecked(23, true);
				// Picking Alert host only saves both IP flags, Except host only as False and Alert
				// host only as True.
				Control<RadioButton>(f, "m_rdoAlertHostOnly").Checked = true;
				Control<TextBox>(f, "m_txtExceptHosts").Text = "z";
				schedule[5, 0].Checked = true;
			}, "m_btnOK");
			Assert.Equal("False", Ini.Get("Filter Facility", "3"));
			Assert.Equal("True", Ini.Get("Filter Facility", "23"));
			Assert.Equal("True", Ini.Get("Filter Severity", "7"));
			Assert.Equal("False", Ini.Get("IP", "Except host only"));
			Assert.Equal("True", Ini.Get("IP", "Alert host only"));
			// The shorter list ends with an empty entry
			Assert.Equal("z", Ini.Get("IP", "Except0"));
			Assert.Equal("", Ini.Get("IP", "Except1"));
			// Only the first flag of row 5 changed, from False to True.
			Assert.Equal("True|True|False|True|False|True|False", Ini.Get("Schedule", "5"));
		}

		[Fact]
		public void AlarmDialogSavesAndLoads()
		{
			Ui.ShowAndClick(new frmEmailDetail(), f =>
			{
				Control<CheckBox>(f, "m_chkEnabled").Checked = true;
				Control<TextBox>(f, "m_txtServerName").Text = "127.0.0.1";
				Control<TextBox>(f, "m_txtPort").Text = "2525";
				Control<TextBox>(f, "m_txtUsername").Text = "alice";
				Control<TextBox>(f, "m_txtReceiver").Text = "admin@mail.example";
				Control<CheckBox>(f, "m_chkSysLogEnabled").Checked = true;
				Control<TextBox>(f, "m_txtSysLogPort").Text = "1514";
				Control<CheckBox>(f, "m_chkEnableSound").Checked = true;
				Control<RadioButton>(f, "m_rdoBeep").Checked = true;
				Control<TextBox>(f, "m_txtFreq").Text = "800";
			}, "m_btnOK");
			Assert.Equal("True", Ini.Get("EmailServer", "Enabled"));
			Assert.Equal("alice", Ini.Get("EmailServer", "Username"));
			Assert.Equal("True", Ini.Get("SysLogServer", "Enabled"));
			// The compare is ordinal, so the lowercase "false" of channel 3 must match as written.
			Assert.Equal("True", Ini.Get("Channel", "2"));
			Assert.Equal("false", Ini.Get("Channel", "3"));

			Ui.WithDialog(() => new frmEmailDetail().ShowDialog(), f =>
			{
				Assert.True(Control<CheckBox>(f, "m_chkEnabled").Checked);
				Assert.Equal("2525", Control<TextBox>(f, "m_txtPort").Text);
				Assert.Equal("alice", Control<TextBox>(f, "m_txtUsername").Text);
				Assert.Equal("admin@mail.example", Control<TextBox>(f, "m_txtReceiver").Text);
				Assert.Equal("1514", Control<TextBox>(f, "m_txtSysLogPort").Text);
				Assert.True(Control<RadioButton>(f, "m_rdoBeep").Checked);
				Assert.Equal("800", Control<TextBox>(f, "m_txtFreq").Text);
				f.Close();
			});
		}

		/// <summary>
		/// A frequency of 499 or blank, a duration of 3001, and a wav path that does not exist are
		/// each refused.
		/// </summary>
		[Theory]
		[InlineData("m_txtFreq", "499")]
		[InlineData("m_txtFreq", "")]
		[InlineData("m_txtDuration", "3001")]
		[InlineData("m_txtWavFile", "/no/such/alarm.wav")]
		public void AlarmDialogRefusesValue(string strField, string strValue)
		{
			Ui.WithDialog(() => new frmEmailDetail().ShowDialog(), f =>
			{
				Control<TextBox>(f, strField).Text = strValue;
				Ui.Answer(() => Control<Button>(f, "m_btnOK").PerformClick(), DialogResult.OK);
				f.Close();
			});
			// The shipped settings have no Sound Frequency key, so "(missing)" shows that the
			// refused OK wrote nothing.
			Assert.Equal("(missing)", Ini.Get("Sound", "Frequency"));
		}

		[Fact]
		public void AlarmDialogSendsTestDatagram()
		{
			// Port 0 lets the system pick a free loopback port. The 10 second timeout makes
			// Receive throw rather than hang if nothing arrives.
			using (UdpClient receiver = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
			{
				receiver.Client.ReceiveTimeout = 10000;
				string strPort = ((IPEndPoint)receiver.Client.LocalEndPoint).Port.ToString();
				Ini.Set("SysLogServer", "Enabled", "True");
				Ini.Set("SysLogServer", "Port", strPort);
				Ui.WithDialog(() => new frmEmailDetail().ShowDialog(), f =>
				{
					Control<TabControl>(f, "m_tab").SelectedIndex = 1;
					// Facility 1 and severity 2 give the syslog PRI 1 × 8 + 2 = 10, the "<10>"
					// checked below.
					Control<ComboBox>(f, "m_cboFacility").SelectedIndex = 1;
					Control<ComboBox>(f, "m_cboSeverity").SelectedIndex = 2;
					Control<TextBox>(f, "m_txtMessage").Text = "test message";
					// A port that is not a number is reported, and the dialog stays
					Control<TextBox>(f, "m_txtSysLogPort").Text = "";
					Ui.Answer(() => Control<Button>(f, "m_btnSysLogTestConnection").PerformClick(), DialogResult.OK);
					Control<TextBox>(f, "m_txtSysLogPort").Text = strPort;
					Control<Button>(f, "m_btnSysLogTestConnection").PerformClick();
					f.Close();
				});
				IPEndPoint from = null;
				string strMsg = Encoding.UTF8.GetString(receiver.Receive(ref from));
				Assert.StartsWith("<10>", strMsg);
				// The message ends with the sending address and the typed text.
				Assert.EndsWith(" 127.0.0.1 test message", strMsg);
			}
		}

		[Fact]
		public void AlarmDialogSendsTestMail()
		{
			int intPort = Ini.FreeUdpPort();
			using (SimpleSmtpServer server = SimpleSmtpServer.Start(intPort))
			{
				// The view is cleared so that the Email row found below can only come from this
				// send.
				daemon.AlarmView.Items.Clear();
				Ini.Set("EmailServer", "Enabled", "True");
				Ini.Set("EmailServer", "IP", "127.0.0.1");
				Ini.Set("EmailServer", "Port", intPort.ToString());
				frmEmailDetail dialog = new frmEmailDetail();
				// With the shared main window set, the mail's result is logged in its alarm view.
				dialog.m_frmMain = daemon.Main;
				Ui.WithDialog(() => dialog.ShowDialog(), f =>
				{
					Control<TextBox>(f, "m_txtTestSender").Text = "me@mail.example";
					Control<TextBox>(f, "m_txtTestReceipent").Text = "you@mail.example";
					Control<TextBox>(f, "m_txtMsgText").Text = "hello";
					Control<Button>(f, "m_btnTestConnection").PerformClick();
					f.Close();
				});
				// The alarm row is filled in on the daemon's thread, so the test polls for its
				// method, receiver and status.
				Ui.WaitFor(() => daemon.AlarmRows().Contains("Email|you@mail.example|Success"), "the Email row");
				Assert.Equal(1, server.ReceivedEmailCount);
				Assert.Contains("hello", server.ReceivedEmail[0].Data);
			}
		}
	}
}
