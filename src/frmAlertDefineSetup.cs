/*
 * The constructor builds the lists and a 24-by-7 grid of schedule boxes, Load fills them from the
 * INI file, and OK writes every value back before closing, while Cancel writes nothing. List items
 * are saved by index under [Filter Facility] and [Filter Severity] as "True" or "False", so their
 * order must match the numbers they were built from. [Schedule] keeps one key per hour with seven
 * '|'-joined flags, Monday first, for example "True|True|True|True|True|False|False" for weekdays
 * only.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace SysLogMgr
{
	/// <summary>
	/// Options > Filter: which facilities and severities are mailed, which hosts raise alarms,
	/// and in which hours of which days alarms go out. It loads from and saves to the INI file
	/// returned by CSysConfig.getSysIniFilePath().
	/// </summary>
	public class frmAlertDefineSetup : System.Windows.Forms.Form
	{
		[DllImport("kernel32",EntryPoint="WritePrivateProfileString")]
		private static extern bool WritePrivateProfileString(string section,string key,string val,string filePath);

		private System.Windows.Forms.GroupBox m_grpFacility;
		private System.Windows.Forms.CheckedListBox m_lstFacility;
		private System.Windows.Forms.GroupBox m_grpSeverity;
		private System.Windows.Forms.CheckedListBox m_lstSeverity;
		private System.Windows.Forms.GroupBox m_grpHost;
		private System.Windows.Forms.RadioButton m_rdoAllHosts;
		private System.Windows.Forms.RadioButton m_rdoAlertHostOnly;
		private System.Windows.Forms.RadioButton m_rdoExceptHostOnly;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox m_txtAlertHosts;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox m_txtExceptHosts;
		private System.Windows.Forms.GroupBox m_grpSchedule;
		private System.Windows.Forms.Button m_btnOK;
		private System.Windows.Forms.Button m_btnCancel;

		/// <summary> [hour, day] with Monday as day 0 </summary>
		private System.Windows.Forms.CheckBox[,] m_chkSchedule = new System.Windows.Forms.CheckBox[24,7];

		public frmAlertDefineSetup()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The lists are named as the monitor names a message's facility and severity
			string strFacility, strSeverity;
			int intFacility, intSeverity;
			// In syslog's priority numbering, facility times eight plus severity, i*8 is facility
			// i at severity 0, so item i names facility i from 0 to 23; the severity loop below
			// passes 0 to 7, which is facility 0, and keeps only the severity name.
			for (int i=0; i<24; i++)
			{
				CSysMonitorThread.mapMsgType((i*8).ToString(), out strFacility, out strSeverity, out intFacility, out intSeverity);
				m_lstFacility.Items.Add(strFacility);
			}
			for (int i=0; i<8; i++)
			{
				CSysMonitorThread.mapMsgType(i.ToString(), out strFacility, out strSeverity, out intFacility, out intSeverity);
				m_lstSeverity.Items.Add(strSeverity);
			}

			// The schedule: a row of seven boxes, Monday first, for each hour of the day
			string[] strDays = {"Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Sun"};
			// Labels sit 28 pixels apart from x 44, each box sits 6 pixels right of its label, and
			// rows are 16 pixels apart, so Sunday's boxes are at x 218 and the 23:00 row is at y
			// 400, inside the 440-pixel group.
			for (int d=0; d<7; d++)
			{
				Label lbl = new Label();
				lbl.Text = strDays[d];
				lbl.SetBounds(44+d*28, 16, 28, 16);
				m_grpSchedule.Controls.Add(lbl);
			}
			for (int h=0; h<24; h++)
			{
				Label lbl = new Label();
				lbl.Text = h.ToString("00") + ":00";
				lbl.SetBounds(8, 33+h*16, 36, 16);
				m_grpSchedule.Controls.Add(lbl);
				for (int d=0; d<7; d++)
				{
					m_chkSchedule[h,d] = new CheckBox();
					m_chkSchedule[h,d].SetBounds(50+d*28, 32+h*16, 16, 16);
					m_grpSchedule.Controls.Add(m_chkSchedule[h,d]);
				}
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_grpFacility = new System.Windows.Forms.GroupBox();
			this.m_lstFacility = new System.Windows.Forms.CheckedListBox();
			this.m_grpSeverity = new System.Windows.Forms.GroupBox();
			this.m_lstSeverity = new System.Windows.Forms.CheckedListBox();
			this.m_grpHost = new System.Windows.Forms.GroupBox();
			this.m_rdoAllHosts = new System.Windows.Forms.RadioButton();
			this.m_rdoAlertHostOnly = new System.Windows.Forms.RadioButton();
			this.m_rdoExceptHostOnly = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.m_txtAlertHosts = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.m_txtExceptHosts = new System.Windows.Forms.TextBox();
			this.m_grpSchedule = new System.Windows.Forms.GroupBox();
			this.m_btnOK = new System.Windows.Forms.Button();
			this.m_btnCancel = new System.Windows.Forms.Button();
			this.m_grpFacility.SuspendLayout();
			this.m_grpSeverity.SuspendLayout();
			this.m_grpHost.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_grpFacility
			// 
			this.m_grpFacility.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.m_lstFacility});
			this.m_grpFacility.Location = new System.Drawing.Point(8, 8);
			this.m_grpFacility.Name = "m_grpFacility";
			this.m_grpFacility.Size = new System.Drawing.Size(200, 440);
			this.m_grpFacility.TabIndex = 0;
			this.m_grpFacility.TabStop = false;
			this.m_grpFacility.Text = "Email: Facility";
			// 
			// m_lstFacility
			// 
			this.m_lstFacility.CheckOnClick = true;
			this.m_lstFacility.Location = new System.Drawing.Point(8, 16);
			this.m_lstFacility.Name = "m_lstFacility";
			this.m_lstFacility.Size = new System.Drawing.Size(184, 412);
			this.m_lstFacility.TabIndex = 0;
			// 
			// m_grpSeverity
			// 
			this.m_grpSeverity.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.m_lstSeverity});
			this.m_grpSeverity.Location = new System.Drawing.Point(216, 8);
			this.m_grpSeverity.Name = "m_grpSeverity";
			this.m_grpSeverity.Size = new System.Drawing.Size(176, 160);
			this.m_grpSeverity.TabIndex = 1;
			this.m_grpSeverity.TabStop = false;
			this.m_grpSeverity.Text = "Email: Severity";
			// 
			// m_lstSeverity
			// 
			this.m_lstSeverity.CheckOnClick = true;
			this.m_lstSeverity.Location = new System.Drawing.Point(8, 16);
			this.m_lstSeverity.Name = "m_lstSeverity";
			this.m_lstSeverity.Size = new System.Drawing.Size(160, 132);
			this.m_lstSeverity.TabIndex = 0;
			// 
			// m_grpHost
			// 
			this.m_grpHost.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.m_rdoAllHosts,
																					this.m_rdoAlertHostOnly,
																					this.m_rdoExceptHostOnly,
																					this.label1,
																					this.m_txtAlertHosts,
																					this.label2,
																					this.m_txtExceptHosts});
			this.m_grpHost.Location = new System.Drawing.Point(216, 176);
			this.m_grpHost.Name = "m_grpHost";
			this.m_grpHost.Size = new System.Drawing.Size(176, 272);
			this.m_grpHost.TabIndex = 2;
			this.m_grpHost.TabStop = false;
			this.m_grpHost.Text = "Hosts";
			// 
			// m_rdoAllHosts
			// 
			this.m_rdoAllHosts.Location = new System.Drawing.Point(8, 16);
			this.m_rdoAllHosts.Name = "m_rdoAllHosts";
			this.m_rdoAllHosts.Size = new System.Drawing.Size(160, 20);
			this.m_rdoAllHosts.TabIndex = 0;
			this.m_rdoAllHosts.Text = "Alert all hosts";
			// 
			// m_rdoAlertHostOnly
			// 
			this.m_rdoAlertHostOnly.Location = new System.Drawing.Point(8, 36);
			this.m_rdoAlertHostOnly.Name = "m_rdoAlertHostOnly";
			this.m_rdoAlertHostOnly.Size = new System.Drawing.Size(160, 20);
			this.m_rdoAlertHostOnly.TabIndex = 1;
			this.m_rdoAlertHostOnly.Text = "Alert host only";
			// 
			// m_rdoExceptHostOnly
			// 
			this.m_rdoExceptHostOnly.Location = new System.Drawing.Point(8, 56);
			this.m_rdoExceptHostOnly.Name = "m_rdoExceptHostOnly";
			this.m_rdoExceptHostOnly.Size = new System.Drawing.Size(160, 20);
			this.m_rdoExceptHostOnly.TabIndex = 2;
			this.m_rdoExceptHostOnly.Text = "Except host only";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 82);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(160, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Alert hosts (one a line):";
			// 
			// m_txtAlertHosts
			// 
			this.m_txtAlertHosts.Location = new System.Drawing.Point(8, 98);
			this.m_txtAlertHosts.Multiline = true;
			this.m_txtAlertHosts.Name = "m_txtAlertHosts";
			this.m_txtAlertHosts.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_txtAlertHosts.Size = new System.Drawing.Size(160, 64);
			this.m_txtAlertHosts.TabIndex = 4;
			this.m_txtAlertHosts.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 170);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(160, 16);
			this.label2.TabIndex = 5;
			this.label2.Text = "Except hosts (one a line):";
			// 
			// m_txtExceptHosts
			// 
			this.m_txtExceptHosts.Location = new System.Drawing.Point(8, 186);
			this.m_txtExceptHosts.Multiline = true;
			this.m_txtExceptHosts.Name = "m_txtExceptHosts";
			this.m_txtExceptHosts.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_txtExceptHosts.Size = new System.Drawing.Size(160, 76);
			this.m_txtExceptHosts.TabIndex = 6;
			this.m_txtExceptHosts.Text = "";
			// 
			// m_grpSchedule
			// 
			this.m_grpSchedule.Location = new System.Drawing.Point(400, 8);
			this.m_grpSchedule.Name = "m_grpSchedule";
			this.m_grpSchedule.Size = new System.Drawing.Size(256, 440);
			this.m_grpSchedule.TabIndex = 3;
			this.m_grpSchedule.TabStop = false;
			this.m_grpSchedule.Text = "Schedule";
			// 
			// m_btnOK
			// 
			this.m_btnOK.Location = new System.Drawing.Point(488, 456);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(80, 24);
			this.m_btnOK.TabIndex = 4;
			this.m_btnOK.Text = "&OK";
			this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Location = new System.Drawing.Point(576, 456);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(80, 24);
			this.m_btnCancel.TabIndex = 5;
			this.m_btnCancel.Text = "&Cancel";
			this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
			// 
			// frmAlertDefineSetup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(664, 488);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_grpFacility,
																		  this.m_grpSeverity,
																		  this.m_grpHost,
																		  this.m_grpSchedule,
																		  this.m_btnOK,
																		  this.m_btnCancel});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "frmAlertDefineSetup";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.frmAlertDefineSetup_Load);
			this.m_grpFacility.ResumeLayout(false);
			this.m_grpSeverity.ResumeLayout(false);
			this.m_grpHost.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary> A host list [IP] Alert0, Alert1, ... up to its first empty entry, one a line </summary>
		private static string GetHosts(string strPrefix)
		{
			// Keys are read from index 0 until one is missing or empty, so a gap ends the list:
			// Alert0=a, Alert1=b and no Alert2 give two lines, each ended by CR LF.
			string strHosts = "", strHost;
			for (int i=0; (strHost = CSysConfig.getSetting("IP", strPrefix+i.ToString(), "")) != ""; i++)
				strHosts += strHost + "\r\n";
			return strHosts;
		}

		/// <summary> Writes a host list, ended by an empty entry </summary>
		private static void WriteHosts(string strPrefix, string strHosts)
		{
			int i = 0;
			// Splitting on LF and trimming drops each line's CR, and blank lines use no index, so
			// "h1", an empty line and "h2" become Alert0=h1 and Alert1=h2.
			foreach (string strHost in strHosts.Split('\n'))
				if (strHost.Trim() != "")
					WritePrivateProfileString("IP", strPrefix+(i++).ToString(), strHost.Trim(), CSysConfig.getSysIniFilePath());
			// The empty key after the last host stops GetHosts there, so keys left over from a
			// longer earlier list are not read back.
			WritePrivateProfileString("IP", strPrefix+i.ToString(), "", CSysConfig.getSysIniFilePath());
		}

		private void frmAlertDefineSetup_Load(object sender, System.EventArgs e)
		{
			// Only the exact text "True", which bool.ToString writes on save, checks an item; a
			// missing key reads as "False".
			for (int i=0; i<24; i++)
				m_lstFacility.SetItemChecked(i, CSysConfig.getSetting("Filter Facility", i.ToString(), "False") == "True");
			for (int i=0; i<8; i++)
				m_lstSeverity.SetItemChecked(i, CSysConfig.getSetting("Filter Severity", i.ToString(), "False") == "True");

			// With no flag "True" no button is checked; with several, each checked button clears
			// the earlier ones in its group, so the last one read wins.
			m_rdoAllHosts.Checked = CSysConfig.getSetting("IP", "Alert all hosts", "False") == "True";
			m_rdoAlertHostOnly.Checked = CSysConfig.getSetting("IP", "Alert host only", "False") == "True";
			m_rdoExceptHostOnly.Checked = CSysConfig.getSetting("IP", "Except host only", "False") == "True";
			m_txtAlertHosts.Text = GetHosts("Alert");
			m_txtExceptHosts.Text = GetHosts("Except");

			for (int h=0; h<24; h++)
			{
				// A missing hour yields the single value "False", and the bound on strDays.Length
				// sets only the days present, leaving the rest unchecked.
				string[] strDays = CSysConfig.getSetting("Schedule", h.ToString(), "False").Split('|');
				for (int d=0; d<7 && d<strDays.Length; d++)
					m_chkSchedule[h,d].Checked = strDays[d] == "True";
			}
		}

		private void m_btnOK_Click(object sender, System.EventArgs e)
		{
			for (int i=0; i<24; i++)
				WritePrivateProfileString("Filter Facility", i.ToString(), m_lstFacility.GetItemChecked(i).ToString(), CSysConfig.getSysIniFilePath());
			for (int i=0; i<8; i++)
				WritePrivateProfileString("Filter Severity", i.ToString(), m_lstSeverity.GetItemChecked(i).ToString(), CSysConfig.getSysIniFilePath());

			WritePrivateProfileString("IP", "Alert all hosts", m_rdoAllHosts.Checked.ToString(), CSysConfig.getSysIniFilePath());
			WritePrivateProfileString("IP", "Alert host only", m_rdoAlertHostOnly.Checked.ToString(), CSysConfig.getSysIniFilePath());
			WritePrivateProfileString("IP", "Except host only", m_rdoExceptHostOnly.Checked.ToString(), CSysConfig.getSysIniFilePath());
			WriteHosts("Alert", m_txtAlertHosts.Text);
			WriteHosts("Except", m_txtExceptHosts.Text);

			for (int h=0; h<24; h++)
			{
				string[] strDays = new string[7];
				for (int d=0; d<7; d++)
					strDays[d] = m_chkSchedule[h,d].Checked.ToString();
				WritePrivateProfileString("Schedule", h.ToString(), String.Join("|", strDays), CSysConfig.getSysIniFilePath());
			}
			this.Close();
		}

		private void m_btnCancel_Click(object sender, System.EventArgs e)
		{
			// Closes without writing, so changes made in the dialog are dropped.
			this.Close();
		}
	}
}
