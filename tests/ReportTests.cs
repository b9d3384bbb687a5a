/*
 * Checks the enquiry dialogs that list log files by day, the detail forms that a double-click on a
 * row opens, and the Register dialog's text and its quit paths. Search drives an enquiry through
 * its private fields and flattens each listed row to its column texts joined by '|'. Tests that
 * end with a window disposed, or that need rows of their own, build a new frmMain instead of using
 * the shared one.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SysLogMgr.Tests
{
	/// <summary> The log enquiries, the detail views and the Register dialog </summary>
	[Collection("Program")]
	public class ReportTests
	{
		DaemonFixture daemon;

		public ReportTests(DaemonFixture d)
		{
			daemon = d;
			Ini.Reset();
		}

		/// <summary> The rows that the enquiry of the Report menu lists for the days given </summary>
		string[] Search(string strItem, DateTime dtFrom, DateTime dtTo)
		{
			// This is assigned inside the handler. WithDialog rethrows the handler's failures and
			// asserts that a dialog came up, so null is never returned.
			string[] rows = null;
			Ui.WithDialog(() => Ui.Menu(daemon.Main, strItem).PerformClick(), f =>
			{
				Ui.Field<DateTimePicker>(f, "m_dtpFrom").Value = dtFrom;
				Ui.Field<DateTimePicker>(f, "m_dtpTo").Value = dtTo;
				Ui.Field<Button>(f, "m_btnSearch").PerformClick();
				rows = Ui.Field<ListView>(f, "m_lstLog").Items.Cast<ListViewItem>()
					.Select(i => String.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
				f.Close();
			});
			return rows;
		}

		/// <summary>
		/// The empty fifth field of a SysLog line is not listed, and the comma inside the last
		/// field survives: six fields on file become five columns in the row.
		/// </summary>
		[Theory]
		[InlineData("SysLog Enquiry", "0", "S", "Dec 14 10:00:00,today,User Level,Notice,,disk full, sda1",
			"Dec 14 10:00:00|today|User Level|Notice|disk full, sda1")]
		[InlineData("Alarm Log Enquiry", "2", "A", "2026/12/14 10:00:00,disk full, sda1,Email,admin@mail.example,Success",
			"2026/12/14 10:00:00|disk full, sda1|Email|admin@mail.example|Success")]
		public void EnquiryListsTheChosenDays(string strItem, string strLogFile, string strType, string strLine, string strRow)
		{
			// A fresh folder means only the two files written below can be found.
			string strFolder = Ini.NewFolder();
			// Key 0 is the SysLog log and key 2 the Alarm log, each stored as name|path.
			Ini.Set("LogFile", strLogFile, "Log|" + strFolder);
			new CLog(strFolder, true, strType).WriteLine(strLine);
			DateTime dtOld = DateTime.Today.AddDays(-2);
			// This writes a file for two days ago, named with the type letter and then yyyyMMdd,
			// as the enquiry reads it. Its time is 09:00:00, so its row can be told apart from
			// today's.
			File.WriteAllText(Path.Combine(strFolder, strType + dtOld.ToString("yyyyMMdd") + ".log"), strLine.Replace("10:00:00", "09:00:00") + "\n");

			Assert.Equal(new[] { strRow }, Search(strItem, DateTime.Today, DateTime.Today));
			// Rows come oldest day first. The day between has no file, so the last search lists
			// nothing.
			Assert.Equal(new[] { strRow.Replace("10:00:00", "09:00:00"), strRow }, Search(strItem, dtOld, DateTime.Today));
			Assert.Empty(Search(strItem, dtOld.AddDays(1), dtOld.AddDays(1)));
		}

		/// <summary>
		/// The same six values go into both views. The alarm view's five columns take them in
		/// order, so each detail property is checked against its own column.
		/// </summary>
		[Theory]
		[InlineData("m_lstViewRight", typeof(frmSysLogMsgDetail), "DateTime=Dec 14 10:00:00|Host=h|Facility=Kernel|Severity=Alert|Description=d")]
		[InlineData("m_lstProcessView", typeof(frmAlertLogDetail), "DateTime=Dec 14 10:00:00|Message=h|AlertMethod=Kernel|Receiver=Alert|Status=d")]
		public void DoubleClickShowsTheRow(string strView, Type detail, string strFields)
		{
			frmMain main = new frmMain();
			main.AddSysLogItem("Dec 14 10:00:00", "h", "Kernel", "Alert", "m", "d");
			main.AddProcessLog("Dec 14 10:00:00", "h", "Kernel", "Alert", "d");
			ListView view = Ui.Field<ListView>(main, strView);
			// A row is selected only in a list that has its window
			IntPtr handle = view.Handle;
			view.Items[0].Selected = true;

			// Ui.Raise invokes the protected OnDoubleClick by reflection.
			Form shown = Ui.WithDialog(() => Ui.Raise(view, "DoubleClick"), f => f.Close());
			Assert.IsType(detail, shown);
			foreach (string strField in strFields.Split('|'))
				Assert.Equal(strField.Split('=')[1], detail.GetProperty(strField.Split('=')[0]).GetValue(shown, null));
		}

		/// <summary>
		/// The expire date is read as yyyyMMdd, and "99999999" gives the registered text.
		/// </summary>
		[Theory]
		[InlineData("20991231", "ends on 31 December 2099")]
		[InlineData("99999999", "is registered")]
		public void RegisterShowsTheEvaluation(string strExpireDate, string strShown)
		{
			daemon.Main.strExpireDate = strExpireDate;
			Ui.WithDialog(() => Ui.Menu(daemon.Main, "Register").PerformClick(), f =>
			{
				Assert.Contains(strShown, Ui.Field<Label>(f, "m_lblStatus").Text);
				Ui.Field<Button>(f, "m_btnContinue").PerformClick();
			});
			// Continue leaves the shared main window open.
			Assert.False(daemon.Main.IsDisposed);
		}

		[Theory]
		[InlineData("20991231", "m_btnQuit")]
		// An ended evaluation offers no Continue, and closing the dialog ends the program too
		[InlineData("20261104", null)]
		public void RegisterQuitClosesTheMainWindow(string strExpireDate, string strButton)
		{
			frmMain main = new frmMain();
			// The test uses a window of its own, since both cases end with it disposed.
			IntPtr handle = main.Handle;
			main.strExpireDate = strExpireDate;
			frmRegister shown = (frmRegister)Ui.WithDialog(() => Ui.Menu(main, "Register").PerformClick(), f =>
			{
				Assert.Equal(strButton != null, Ui.Field<Button>(f, "m_btnContinue").Visible);
				if (strButton != null)
					Ui.Field<Button>(f, strButton).PerformClick();
				else
				{
					Assert.Contains("ended on 4 November 2026", Ui.Field<Label>(f, "m_lblStatus").Text);
					f.Close();
				}
			});
			Assert.True(shown.m_ret);
			Assert.True(main.IsDisposed);
		}
	}
}
