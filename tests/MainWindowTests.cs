/*
 * Drives the main window through its menu items: the dialogs they open, the window sizes they set,
 * the views they clear and how Start and Stop switch the daemon. Every test gets the one
 * DaemonFixture of the "Program" collection, so the main window, its rows and its size carry over
 * between tests, and only the settings file is put back.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SysLogMgr.Tests
{
	/// <summary> The main window's own jobs, reached through its NiceMenu items </summary>
	[Collection("Program")]
	public class MainWindowTests
	{
		DaemonFixture daemon;

		public MainWindowTests(DaemonFixture d)
		{
			daemon = d;
			// Ini.Reset copies Shipped.ini back and writes the test port and log folders, so keys
			// saved by an earlier test are gone.
			Ini.Reset();
		}

		[Theory]
		[InlineData("Setup", typeof(frmGeneralSetup))]
		[InlineData("Alarm", typeof(frmEmailDetail))]
		[InlineData("Filter", typeof(frmAlertDefineSetup))]
		[InlineData("SysLog Enquiry", typeof(frmLogEnquiry))]
		[InlineData("Alarm Log Enquiry", typeof(frmAlertLogEnquirycs))]
		[InlineData("About SysLog Daemon ...", typeof(frmAbout))]
		[InlineData("Register", typeof(frmRegister))]
		public void MenuChoiceOpensItsDialog(string strItem, Type dialog)
		{
			// This is the value that RegisterShowsTheEvaluation shows as registered. It is set on
			// every row because other tests change it on the shared window.
			daemon.Main.strExpireDate = "99999999";
			Form shown = Ui.WithDialog(() => Ui.Menu(daemon.Main, strItem).PerformClick(), f => f.Close());
			Assert.IsType(dialog, shown);
			// Titled from the designer's item, whose image number NiceMenu took off
			Assert.Equal(strItem, shown.Text);
		}

		/// <summary>
		/// The expected height is not the item's second number: 600 gives 566 and 768 gives 732.
		/// </summary>
		[Theory]
		[InlineData("800 x 600", 800, 566)]
		[InlineData("1024 x 768", 1024, 732)]
		public void ViewMenuSetsWindowSize(string strItem, int intWidth, int intHeight)
		{
			// The window is maximized first, so the test also shows that the item puts it back to
			// Normal.
			daemon.Main.WindowState = FormWindowState.Maximized;
			Ui.Menu(daemon.Main, strItem).PerformClick();
			Assert.Equal(FormWindowState.Normal, daemon.Main.WindowState);
			Assert.Equal(intWidth, daemon.Main.Width);
			Assert.Equal(intHeight, daemon.Main.Height);
		}

		[Theory]
		[InlineData("Clear SysLog View", DialogResult.Yes, 0, 1)]
		[InlineData("Clear Alarm View", DialogResult.Yes, 1, 0)]
		[InlineData("Clear All Messages (SysLog  Alarm)", DialogResult.Yes, 0, 0)]
		[InlineData("Clear All Messages (SysLog  Alarm)", DialogResult.No, 1, 1)]
		public void EditMenuClearsViews(string strItem, DialogResult answer, int intSysLogRows, int intAlarmRows)
		{
			// Both views start from exactly one row each, which the two adds below put in.
			daemon.SysLogView.Items.Clear();
			daemon.AlarmView.Items.Clear();
			daemon.Main.AddSysLogItem("Dec 14 10:00:00", "host", "Kernel", "Alert", "", "row");
			daemon.Main.AddProcessLog("2026/12/14 10:00:00", "row", "Sound", "", "Success");

			// Ui.Answer fails unless a message box comes up, so every one of these items asks
			// first. Answering No leaves both rows.
			Ui.Answer(() => Ui.Menu(daemon.Main, strItem).PerformClick(), answer);
			Assert.Equal(intSysLogRows, daemon.SysLogView.Items.Count);
			Assert.Equal(intAlarmRows, daemon.AlarmView.Items.Count);
		}

		[Fact]
		public void StartAndStopFollowTheDaemon()
		{
			StatusBar status = Ui.Field<StatusBar>(daemon.Main, "m_statusBar");
			string strAt = "SysLog Daemon at: 127.0.0.1:" + Ini.Port;
			Assert.Equal("Version: 1.5   " + strAt + " Started", status.Text);
			Ui.Answer(() => Ui.Menu(daemon.Main, "Start").PerformClick(), DialogResult.OK);

			Ui.Menu(daemon.Main, "Stop").PerformClick();
			Assert.Equal("Version: 1.5   " + strAt + " Stopped", status.Text);
			Assert.False(Ui.Menu(daemon.Main, "Stop").Enabled);
			Assert.True(Ui.Menu(daemon.Main, "Start").Enabled);
			// This datagram is sent while the daemon is stopped, and the last line checks that it
			// never got a row.
			daemon.Send("<13>Dec 14 10:00:00 paused ignored");
			Ui.Answer(() => Ui.Menu(daemon.Main, "Stop").PerformClick(), DialogResult.OK);

			Ui.Menu(daemon.Main, "Start").PerformClick();
			Assert.Equal("Version: 1.5   " + strAt + " Started", status.Text);
			Assert.False(Ui.Menu(daemon.Main, "Start").Enabled);
			// PRI 13 is user level (1 × 8) plus notice (5). Waiting for this row gives the earlier
			// datagram time to show up before the null check.
			daemon.SendAndWait("<13>Dec 14 10:00:01 resumed shown", "shown");
			Assert.Null(daemon.Row("ignored"));
		}
	}
}
