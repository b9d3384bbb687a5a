/*
 * Load fills the three folder fields from [LogFile] keys 0, 1 and 2, the port from [Network] Port,
 * and two checkboxes from [General] flags; OK checks the port, writes all six keys and closes,
 * while Cancel writes nothing. Each log entry is saved as "type|folder", the form that
 * CSysConfig.getLogFolder reads back, where an empty folder selects the Log folder of the current
 * directory.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace SysLogMgr
{
	/// <summary>
	/// Options > Setup: the folders of the three logs, the UDP port the daemon listens on, and
	/// how the program starts. It loads from and saves to the INI file returned by
	/// CSysConfig.getSysIniFilePath().
	/// </summary>
	public class frmGeneralSetup : System.Windows.Forms.Form
	{
		[DllImport("kernel32",EntryPoint="WritePrivateProfileString")]
		private static extern bool WritePrivateProfileString(string section,string key,string val,string filePath);

		private System.Windows.Forms.GroupBox m_grpLog;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox m_txtSysLogPath;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox m_txtErrorLogPath;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox m_txtAlarmLogPath;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox m_grpNetwork;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox m_txtPort;
		private System.Windows.Forms.GroupBox m_grpGeneral;
		private System.Windows.Forms.CheckBox m_chkInitialStart;
		private System.Windows.Forms.CheckBox m_chkRunAsService;
		private System.Windows.Forms.Button m_btnOK;
		private System.Windows.Forms.Button m_btnCancel;

		public frmGeneralSetup()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_grpLog = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.m_txtSysLogPath = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.m_txtErrorLogPath = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.m_txtAlarmLogPath = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.m_grpNetwork = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.m_txtPort = new System.Windows.Forms.TextBox();
			this.m_grpGeneral = new System.Windows.Forms.GroupBox();
			this.m_chkInitialStart = new System.Windows.Forms.CheckBox();
			this.m_chkRunAsService = new System.Windows.Forms.CheckBox();
			this.m_btnOK = new System.Windows.Forms.Button();
			this.m_btnCancel = new System.Windows.Forms.Button();
			this.m_grpLog.SuspendLayout();
			this.m_grpNetwork.SuspendLayout();
			this.m_grpGeneral.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_grpLog
			// 
			this.m_grpLog.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.label1,
																				   this.m_txtSysLogPath,
																				   this.label2,
																				   this.m_txtErrorLogPath,
																				   this.label3,
																				   this.m_txtAlarmLogPath,
																				   this.label4});
			this.m_grpLog.Location = new System.Drawing.Point(8, 8);
			this.m_grpLog.Name = "m_grpLog";
			this.m_grpLog.Size = new System.Drawing.Size(488, 120);
			this.m_grpLog.TabIndex = 0;
			this.m_grpLog.TabStop = false;
			this.m_grpLog.Text = "Log Folders";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "System Log:";
			// 
			// m_txtSysLogPath
			// 
			this.m_txtSysLogPath.Location = new System.Drawing.Point(128, 22);
			this.m_txtSysLogPath.Name = "m_txtSysLogPath";
			this.m_txtSysLogPath.Size = new System.Drawing.Size(344, 21);
			this.m_txtSysLogPath.TabIndex = 1;
			this.m_txtSysLogPath.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Internal Error Log:";
			// 
			// m_txtErrorLogPath
			// 
			this.m_txtErrorLogPath.Location = new System.Drawing.Point(128, 48);
			this.m_txtErrorLogPath.Name = "m_txtErrorLogPath";
			this.m_txtErrorLogPath.Size = new System.Drawing.Size(344, 21);
			this.m_txtErrorLogPath.TabIndex = 3;
			this.m_txtErrorLogPath.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 76);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Alarm Log:";
			// 
			// m_txtAlarmLogPath
			// 
			this.m_txtAlarmLogPath.Location = new System.Drawing.Point(128, 74);
			this.m_txtAlarmLogPath.Name = "m_txtAlarmLogPath";
			this.m_txtAlarmLogPath.Size = new System.Drawing.Size(344, 21);
			this.m_txtAlarmLogPath.TabIndex = 5;
			this.m_txtAlarmLogPath.Text = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(128, 98);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(344, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "An empty folder means the Log folder of the current directory.";
			// 
			// m_grpNetwork
			// 
			this.m_grpNetwork.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.label5,
																					   this.m_txtPort});
			this.m_grpNetwork.Location = new System.Drawing.Point(8, 136);
			this.m_grpNetwork.Name = "m_grpNetwork";
			this.m_grpNetwork.Size = new System.Drawing.Size(488, 56);
			this.m_grpNetwork.TabIndex = 1;
			this.m_grpNetwork.TabStop = false;
			this.m_grpNetwork.Text = "Network";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 26);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(112, 16);
			this.label5.TabIndex = 0;
			this.label5.Text = "UDP Port:";
			// 
			// m_txtPort
			// 
			this.m_txtPort.Location = new System.Drawing.Point(128, 24);
			this.m_txtPort.MaxLength = 5;
			this.m_txtPort.Name = "m_txtPort";
			this.m_txtPort.Size = new System.Drawing.Size(80, 21);
			this.m_txtPort.TabIndex = 1;
			this.m_txtPort.Text = "";
			// 
			// m_grpGeneral
			// 
			this.m_grpGeneral.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.m_chkInitialStart,
																					   this.m_chkRunAsService});
			this.m_grpGeneral.Location = new System.Drawing.Point(8, 200);
			this.m_grpGeneral.Name = "m_grpGeneral";
			this.m_grpGeneral.Size = new System.Drawing.Size(488, 72);
			this.m_grpGeneral.TabIndex = 2;
			this.m_grpGeneral.TabStop = false;
			this.m_grpGeneral.Text = "General";
			// 
			// m_chkInitialStart
			// 
			this.m_chkInitialStart.Location = new System.Drawing.Point(16, 20);
			this.m_chkInitialStart.Name = "m_chkInitialStart";
			this.m_chkInitialStart.Size = new System.Drawing.Size(456, 20);
			this.m_chkInitialStart.TabIndex = 0;
			this.m_chkInitialStart.Text = "Start listening as soon as the program starts";
			// 
			// m_chkRunAsService
			// 
			this.m_chkRunAsService.Location = new System.Drawing.Point(16, 44);
			this.m_chkRunAsService.Name = "m_chkRunAsService";
			this.m_chkRunAsService.Size = new System.Drawing.Size(456, 20);
			this.m_chkRunAsService.TabIndex = 1;
			this.m_chkRunAsService.Text = "Run as service: start hidden in the tray";
			// 
			// m_btnOK
			// 
			this.m_btnOK.Location = new System.Drawing.Point(328, 280);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(80, 24);
			this.m_btnOK.TabIndex = 3;
			this.m_btnOK.Text = "&OK";
			this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Location = new System.Drawing.Point(416, 280);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(80, 24);
			this.m_btnCancel.TabIndex = 4;
			this.m_btnCancel.Text = "&Cancel";
			this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
			// 
			// frmGeneralSetup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(504, 312);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_grpLog,
																		  this.m_grpNetwork,
																		  this.m_grpGeneral,
																		  this.m_btnOK,
																		  this.m_btnCancel});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "frmGeneralSetup";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.frmGeneralSetup_Load);
			this.m_grpLog.ResumeLayout(false);
			this.m_grpNetwork.ResumeLayout(false);
			this.m_grpGeneral.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary> The folder of a [LogFile] entry "type|folder" </summary>
		private static string GetLogPath(string strKey)
		{
			string[] arr = CSysConfig.getSetting("LogFile", strKey, "").Split('|');
			// Only the part after the first '|' is shown: "Alarm Log|C:\Alarms" gives C:\Alarms,
			// and a missing key or one without '|' gives an empty field.
			return arr.Length < 2 ? "" : arr[1];
		}

		/// <summary> Fills the fields from the INI file, with the defaults the program reads </summary>
		private void frmGeneralSetup_Load(object sender, System.EventArgs e)
		{
			m_txtSysLogPath.Text = GetLogPath("0");
			m_txtErrorLogPath.Text = GetLogPath("1");
			m_txtAlarmLogPath.Text = GetLogPath("2");
			// The defaults, port 514 and Y for both flags, show what a missing key means; only the
			// exact text "Y" checks a box.
			m_txtPort.Text = CSysConfig.getSetting("Network", "Port", "514");
			m_chkInitialStart.Checked = CSysConfig.getSetting("General", "Initial Start", "Y") == "Y";
			m_chkRunAsService.Checked = CSysConfig.getSetting("General", "Run as Service", "Y") == "Y";
		}

		private void m_btnOK_Click(object sender, System.EventArgs e)
		{
			// The port is parsed by every reader, so a value that isn't a number is refused
			// before anything is written.
			try
			{
				// Only the format is tested: the parsed value is discarded, and it is the trimmed
				// text that gets saved.
				int.Parse(m_txtPort.Text.Trim());
			}
			catch (Exception)
			{
				MessageBox.Show("Please specify the port as a number !", this.Text);
				return;
			}
			// An empty field is saved as "System Log|", and getLogFolder turns that empty folder
			// part into the Log folder.
			WritePrivateProfileString("LogFile", "0", "System Log|" + m_txtSysLogPath.Text.Trim(), CSysConfig.getSysIniFilePath());
			WritePrivateProfileString("LogFile", "1", "Internal Error Log|" + m_txtErrorLogPath.Text.Trim(), CSysConfig.getSysIniFilePath());
			WritePrivateProfileString("LogFile", "2", "Alarm Log|" + m_txtAlarmLogPath.Text.Trim(), CSysConfig.getSysIniFilePath());
			WritePrivateProfileString("Network", "Port", m_txtPort.Text.Trim(), CSysConfig.getSysIniFilePath());
			// Saved as Y or N, the two values Load tests for.
			WritePrivateProfileString("General", "Initial Start", m_chkInitialStart.Checked ? "Y" : "N", CSysConfig.getSysIniFilePath());
			WritePrivateProfileString("General", "Run as Service", m_chkRunAsService.Checked ? "Y" : "N", CSysConfig.getSysIniFilePath());
			this.Close();
		}

		private void m_btnCancel_Click(object sender, System.EventArgs e)
		{
			// Closes without writing anything.
			this.Close();
		}
	}
}
