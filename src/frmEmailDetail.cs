/*
 * Edits the alarm settings kept in the INI file whose path CSysConfig.getSysIniFilePath returns,
 * on three tabs: email, BSD syslog and sound. On load, every key is read into its control, with
 * defaults for absent keys, and the Enable* helpers then grey out each tab's inputs to match its
 * Enabled checkbox; the CheckedChanged handlers keep that in step afterwards. OK first checks the
 * beep numbers and the wav path, then writes every key back and closes the form, while Cancel
 * closes without writing. The test buttons act on what is typed now, not on what is saved: the
 * email test starts CEmailSender.SendMail on a background thread, and the syslog test sends one
 * UDP datagram.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Net;
using System.Net.Sockets;  
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

namespace SysLogMgr
{
    /// <summary>
    /// Modal-style settings form; nothing is persisted until OK passes both validators, and every
    /// read and write goes straight to the INI file through the kernel32 profile functions below.
    /// </summary>
    public class frmEmailDetail : System.Windows.Forms.Form
    {
		/// <summary>
		/// Reads one INI value into lpReturnedString, copying lpDefault when the section or key is
		/// absent; nSize caps the characters returned, so each caller passes 1024 with a
		/// 1024-capacity builder.
		/// </summary>
		[DllImport("kernel32",EntryPoint="GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string lpAppName,string lpKeyName,string lpDefault,System.Text.StringBuilder lpReturnedString,int nSize,string lpFileName);
		/// <summary>
		/// Writes one INI value as a string, creating the section and key if needed; every setting
		/// here, booleans included, is stored as text.
		/// </summary>
		[DllImport("kernel32",EntryPoint="WritePrivateProfileString")]
		private static extern bool WritePrivateProfileString(string section,string key,string val,string filePath);
		/// <summary>
		/// Sounds a tone of freq hertz for duration milliseconds and returns only when it ends, so
		/// a test beep holds the UI thread for that long.
		/// </summary>
		[DllImport("kernel32.dll")]
		public static extern bool Beep(int freq, int duration);

        private System.Windows.Forms.TabControl m_tab;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.TextBox m_txtPwd;
        private System.Windows.Forms.TextBox m_txtUsername;
        private System.Windows.Forms.TextBox m_txtReadTimeOut;
        private System.Windows.Forms.TextBox m_txtRetryNo;
        private System.Windows.Forms.TextBox m_txtConTimeOut;
        private System.Windows.Forms.TextBox m_txtPort;
        private System.Windows.Forms.TextBox m_txtServerName;
        private System.Windows.Forms.CheckBox m_chkEnabled;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox m_txtReceiver;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox m_txtSender;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TabPage m_tabEmail;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox m_txtTestSender;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox m_txtMsgText;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox m_txtTestReceipent;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button m_btnTestConnection;
        
        
        
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TabPage m_tabBSDSysLog;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox m_cboFacility;
        private System.Windows.Forms.TextBox m_txtSysLogReceiveTimeout;
        private System.Windows.Forms.TextBox m_txtSysLogPort;
        private System.Windows.Forms.TextBox m_txtSysLogIP;
        private System.Windows.Forms.TextBox m_txtMessage;
        private System.Windows.Forms.ComboBox m_cboSeverity;
        private System.Windows.Forms.CheckBox m_chkSysLogEnabled;
        private System.Windows.Forms.Button m_btnSysLogTestConnection;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button m_btnPlay;
        private System.Windows.Forms.Button m_btnFileFind;
        private System.Windows.Forms.TextBox m_txtWavFile;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox m_txtDuration;
        private System.Windows.Forms.RadioButton m_rdoBeep;
        private System.Windows.Forms.RadioButton m_rdoWave;
        private System.Windows.Forms.Button m_btnTestBeep;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox m_txtFreq;
        private System.Windows.Forms.OpenFileDialog m_FileDialog;
        private System.Windows.Forms.TabPage m_tabSound;
        private System.Windows.Forms.CheckBox m_chkEnableSound;

        private System.ComponentModel.Container components = null;


		/// <summary>
		/// Handed to CEmailSender by the email test; it stays null unless the code that opens this
		/// form assigns it first.
		/// </summary>
		public frmMain m_frmMain = null;

        public frmEmailDetail()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmEmailDetail));
			this.m_tab = new System.Windows.Forms.TabControl();
			this.m_tabEmail = new System.Windows.Forms.TabPage();
			this.label15 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.m_txtTestSender = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.m_txtMsgText = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.m_txtTestReceipent = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.m_btnTestConnection = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.m_txtReceiver = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.m_txtSender = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.m_chkEnabled = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.m_txtPwd = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.m_txtUsername = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.m_txtReadTimeOut = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.m_txtRetryNo = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.m_txtConTimeOut = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.m_txtPort = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.m_txtServerName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.m_tabBSDSysLog = new System.Windows.Forms.TabPage();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.m_cboSeverity = new System.Windows.Forms.ComboBox();
			this.m_cboFacility = new System.Windows.Forms.ComboBox();
			this.m_btnSysLogTestConnection = new System.Windows.Forms.Button();
			this.m_txtMessage = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.m_chkSysLogEnabled = new System.Windows.Forms.CheckBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.label18 = new System.Windows.Forms.Label();
			this.m_txtSysLogReceiveTimeout = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.m_txtSysLogPort = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.m_txtSysLogIP = new System.Windows.Forms.TextBox();
			this.label23 = new System.Windows.Forms.Label();
			this.m_tabSound = new System.Windows.Forms.TabPage();
			this.label29 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.m_btnTestBeep = new System.Windows.Forms.Button();
			this.m_txtDuration = new System.Windows.Forms.TextBox();
			this.label27 = new System.Windows.Forms.Label();
			this.m_txtFreq = new System.Windows.Forms.TextBox();
			this.label26 = new System.Windows.Forms.Label();
			this.m_rdoWave = new System.Windows.Forms.RadioButton();
			this.m_rdoBeep = new System.Windows.Forms.RadioButton();
			this.m_btnPlay = new System.Windows.Forms.Button();
			this.m_btnFileFind = new System.Windows.Forms.Button();
			this.m_txtWavFile = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.m_chkEnableSound = new System.Windows.Forms.CheckBox();
			this.m_btnCancel = new System.Windows.Forms.Button();
			this.m_btnOK = new System.Windows.Forms.Button();
			this.m_FileDialog = new System.Windows.Forms.OpenFileDialog();
			this.m_tab.SuspendLayout();
			this.m_tabEmail.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.m_tabBSDSysLog.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.m_tabSound.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_tab
			// 
			this.m_tab.Controls.Add(this.m_tabEmail);
			this.m_tab.Controls.Add(this.m_tabBSDSysLog);
			this.m_tab.Controls.Add(this.m_tabSound);
			this.m_tab.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_tab.Location = new System.Drawing.Point(8, 8);
			this.m_tab.Name = "m_tab";
			this.m_tab.SelectedIndex = 0;
			this.m_tab.Size = new System.Drawing.Size(776, 408);
			this.m_tab.TabIndex = 0;
			this.m_tab.SelectedIndexChanged += new System.EventHandler(this.m_tab_SelectedIndexChanged);
			// 
			// m_tabEmail
			// 
			this.m_tabEmail.Controls.Add(this.label15);
			this.m_tabEmail.Controls.Add(this.groupBox3);
			this.m_tabEmail.Controls.Add(this.groupBox4);
			this.m_tabEmail.Controls.Add(this.m_chkEnabled);
			this.m_tabEmail.Controls.Add(this.groupBox2);
			this.m_tabEmail.Controls.Add(this.groupBox1);
			this.m_tabEmail.Location = new System.Drawing.Point(4, 22);
			this.m_tabEmail.Name = "m_tabEmail";
			this.m_tabEmail.Size = new System.Drawing.Size(768, 382);
			this.m_tabEmail.TabIndex = 0;
			this.m_tabEmail.Text = "Email";
			this.m_tabEmail.Click += new System.EventHandler(this.m_tabEmail_Click);
			// 
			// label15
			// 
			this.label15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label15.Location = new System.Drawing.Point(24, 12);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(56, 16);
			this.label15.TabIndex = 11;
			this.label15.Text = "Enable";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.m_txtTestSender);
			this.groupBox3.Controls.Add(this.label10);
			this.groupBox3.Controls.Add(this.m_txtMsgText);
			this.groupBox3.Controls.Add(this.label8);
			this.groupBox3.Controls.Add(this.m_txtTestReceipent);
			this.groupBox3.Controls.Add(this.label9);
			this.groupBox3.Controls.Add(this.m_btnTestConnection);
			this.groupBox3.Location = new System.Drawing.Point(400, 40);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(360, 152);
			this.groupBox3.TabIndex = 10;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Test Connection";
			// 
			// m_txtTestSender
			// 
			this.m_txtTestSender.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtTestSender.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_txtTestSender.ForeColor = System.Drawing.Color.Navy;
			this.m_txtTestSender.Location = new System.Drawing.Point(128, 24);
			this.m_txtTestSender.MaxLength = 50;
			this.m_txtTestSender.Name = "m_txtTestSender";
			this.m_txtTestSender.Size = new System.Drawing.Size(220, 21);
			this.m_txtTestSender.TabIndex = 10;
			this.m_txtTestSender.Text = "";
			// 
			// label10
			// 
			this.label10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label10.Location = new System.Drawing.Point(16, 24);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(96, 16);
			this.label10.TabIndex = 11;
			this.label10.Text = "Sender (Email):";
			// 
			// m_txtMsgText
			// 
			this.m_txtMsgText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtMsgText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_txtMsgText.ForeColor = System.Drawing.Color.Navy;
			this.m_txtMsgText.Location = new System.Drawing.Point(128, 72);
			this.m_txtMsgText.MaxLength = 50;
			this.m_txtMsgText.Multiline = true;
			this.m_txtMsgText.Name = "m_txtMsgText";
			this.m_txtMsgText.PasswordChar = '*';
			this.m_txtMsgText.Size = new System.Drawing.Size(220, 40);
			this.m_txtMsgText.TabIndex = 12;
			this.m_txtMsgText.Text = "";
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label8.Location = new System.Drawing.Point(16, 72);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(80, 16);
			this.label8.TabIndex = 8;
			this.label8.Text = "Message Text:";
			// 
			// m_txtTestReceipent
			// 
			this.m_txtTestReceipent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtTestReceipent.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_txtTestReceipent.ForeColor = System.Drawing.Color.Navy;
			this.m_txtTestReceipent.Location = new System.Drawing.Point(128, 48);
			this.m_txtTestReceipent.MaxLength = 50;
			this.m_txtTestReceipent.Name = "m_txtTestReceipent";
			this.m_txtTestReceipent.Size = new System.Drawing.Size(220, 21);
			this.m_txtTestReceipent.TabIndex = 11;
			this.m_txtTestReceipent.Text = "";
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label9.Location = new System.Drawing.Point(16, 48);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(96, 16);
			this.label9.TabIndex = 6;
			this.label9.Text = "Receipent (Email):";
			// 
			// m_btnTestConnection
			// 
			this.m_btnTestConnection.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_btnTestConnection.Location = new System.Drawing.Point(128, 120);
			this.m_btnTestConnection.Name = "m_btnTestConnection";
			this.m_btnTestConnection.Size = new System.Drawing.Size(220, 23);
			this.m_btnTestConnection.TabIndex = 13;
			this.m_btnTestConnection.Text = "&Test Email Connection";
			this.m_btnTestConnection.Click += new System.EventHandler(this.m_btnTestConnection_Click_1);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.m_txtReceiver);
			this.groupBox4.Controls.Add(this.label11);
			this.groupBox4.Controls.Add(this.m_txtSender);
			this.groupBox4.Controls.Add(this.label12);
			this.groupBox4.Location = new System.Drawing.Point(8, 200);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(384, 80);
			this.groupBox4.TabIndex = 8;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Email Address";
			// 
			// m_txtReceiver
			// 
			this.m_txtReceiver.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtReceiver.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_txtReceiver.ForeColor = System.Drawing.Color.Navy;
			this.m_txtReceiver.Location = new System.Drawing.Point(128, 48);
			this.m_txtReceiver.MaxLength = 50;
			this.m_txtReceiver.Name = "m_txtReceiver";
			this.m_txtReceiver.Size = new System.Drawing.Size(220, 21);
			this.m_txtReceiver.TabIndex = 6;
			this.m_txtReceiver.Text = "";
			// 
			// label11
			// 
			this.label11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label11.Location = new System.Drawing.Point(16, 48);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(80, 16);
			this.label11.TabIndex = 8;
			this.label11.Text = "Receiver:";
			// 
			// m_txtSender
			// 
			this.m_txtSender.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtSender.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_txtSender.ForeColor = System.Drawing.Color.Navy;
			this.m_txtSender.Location = new System.Drawing.Point(128, 24);
			this.m_txtSender.MaxLength = 50;
			this.m_txtSender.Name = "m_txtSender";
			this.m_txtSender.Size = new System.Drawing.Size(220, 21);
			this.m_txtSender.TabIndex = 5;
			this.m_txtSender.Text = "";
			// 
			// label12
			// 
			this.label12.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label12.Location = new System.Drawing.Point(16, 24);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(96, 16);
			this.label12.TabIndex = 6;
			this.label12.Text = "Sender:";
			// 
			// m_chkEnabled
			// 
			this.m_chkEnabled.Location = new System.Drawing.Point(112, 8);
			this.m_chkEnabled.Name = "m_chkEnabled";
			this.m_chkEnabled.Size = new System.Drawing.Size(320, 24);
			this.m_chkEnabled.TabIndex = 0;
			this.m_chkEnabled.Text = "Enabled this option, the alarm can be sent out by Email";
			this.m_chkEnabled.CheckedChanged += new System.EventHandler(this.m_chkEnabled_CheckedChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.m_txtPwd);
			this.groupBox2.Controls.Add(this.label13);
			this.groupBox2.Controls.Add(this.m_txtUsername);
			this.groupBox2.Controls.Add(this.label14);
			this.groupBox2.Location = new System.Drawing.Point(8, 288);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(384, 80);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Email Account";
			// 
			// m_txtPwd
			// 
			this.m_txtPwd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtPwd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_txtPwd.ForeColor = System.Drawing.Color.Navy;
			this.m_txtPwd.Location = new System.Drawing.Point(128, 48);
			this.m_txtPwd.MaxLength = 50;
			this.m_txtPwd.Name = "m_txtPwd";
			this.m_txtPwd.PasswordChar = '*';
			this.m_txtPwd.Size = new System.Drawing.Size(220, 21);
			this.m_txtPwd.TabIndex = 8;
			this.m_txtPwd.Text = "";
			// 
			// label13
			// 
			this.label13.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label13.Location = new System.Drawing.Point(16, 48);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(80, 16);
			this.label13.TabIndex = 8;
			this.label13.Text = "Password:";
			// 
			// m_txtUsername
			// 
			this.m_txtUsername.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtUsername.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_txtUsername.ForeColor = System.Drawing.Color.Navy;
			this.m_txtUsername.Location = new System.Drawing.Point(128, 24);
			this.m_txtUsername.MaxLength = 50;
			this.m_txtUsername.Name = "m_txtUsername";
			this.m_txtUsername.Size = new System.Drawing.Size(220, 21);
			this.m_txtUsername.TabIndex = 7;
			this.m_txtUsername.Text = "";
			// 
			// label14
			// 
			this.label14.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label14.Location = new System.Drawing.Point(16, 24);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(96, 16);
			this.label14.TabIndex = 6;
			this.label14.Text = "Username:";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.m_txtReadTimeOut);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.m_txtRetryNo);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.m_txtConTimeOut);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.m_txtPort);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.m_txtServerName);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Location = new System.Drawing.Point(8, 40);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(384, 152);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Server Information";
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(352, 128);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(24, 16);
			this.label6.TabIndex = 16;
			this.label6.Text = "ms";
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label7.Location = new System.Drawing.Point(352, 104);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(24, 16);
			this.label7.TabIndex = 15;
			this.label7.Text = "ms";
			// 
			// m_txtReadTimeOut
			// 
			this.m_txtReadTimeOut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtReadTimeOut.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_txtReadTimeOut.ForeColor = System.Drawing.Color.Navy;
			this.m_txtReadTimeOut.Location = new System.Drawing.Point(128, 120);
			this.m_txtReadTimeOut.MaxLength = 50;
			this.m_txtReadTimeOut.Name = "m_txtReadTimeOut";
			this.m_txtReadTimeOut.Size = new System.Drawing.Size(220, 21);
			this.m_txtReadTimeOut.TabIndex = 4;
			this.m_txtReadTimeOut.Text = "";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(16, 120);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(112, 16);
			this.label5.TabIndex = 14;
			this.label5.Text = "Read Timeout:";
			// 
			// m_txtRetryNo
			// 
			this.m_txtRetryNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtRetryNo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_txtRetryNo.ForeColor = System.Drawing.Color.Navy;
			this.m_txtRetryNo.Location = new System.Drawing.Point(128, 72);
			this.m_txtRetryNo.MaxLength = 50;
			this.m_txtRetryNo.Name = "m_txtRetryNo";
			this.m_txtRetryNo.Size = new System.Drawing.Size(220, 21);
			this.m_txtRetryNo.TabIndex = 2;
			this.m_txtRetryNo.Text = "";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(16, 72);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 16);
			this.label4.TabIndex = 12;
			this.label4.Text = "Retry No.:";
			// 
			// m_txtConTimeOut
			// 
			this.m_txtConTimeOut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtConTimeOut.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_txtConTimeOut.ForeColor = System.Drawing.Color.Navy;
			this.m_txtConTimeOut.Location = new System.Drawing.Point(128, 96);
			this.m_txtConTimeOut.MaxLength = 50;
			this.m_txtConTimeOut.Name = "m_txtConTimeOut";
			this.m_txtConTimeOut.Size = new System.Drawing.Size(220, 21);
			this.m_txtConTimeOut.TabIndex = 3;
			this.m_txtConTimeOut.Text = "";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(16, 96);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 16);
			this.label3.TabIndex = 10;
			this.label3.Text = "Connection Timeout:";
			// 
			// m_txtPort
			// 
			this.m_txtPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtPort.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_txtPort.ForeColor = System.Drawing.Color.Navy;
			this.m_txtPort.Location = new System.Drawing.Point(128, 48);
			this.m_txtPort.MaxLength = 50;
			this.m_txtPort.Name = "m_txtPort";
			this.m_txtPort.Size = new System.Drawing.Size(220, 21);
			this.m_txtPort.TabIndex = 1;
			this.m_txtPort.Text = "";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(16, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 8;
			this.label1.Text = "Port:";
			// 
			// m_txtServerName
			// 
			this.m_txtServerName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtServerName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_txtServerName.ForeColor = System.Drawing.Color.Navy;
			this.m_txtServerName.Location = new System.Drawing.Point(128, 24);
			this.m_txtServerName.MaxLength = 50;
			this.m_txtServerName.Name = "m_txtServerName";
			this.m_txtServerName.Size = new System.Drawing.Size(220, 21);
			this.m_txtServerName.TabIndex = 0;
			this.m_txtServerName.Text = "";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(16, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 16);
			this.label2.TabIndex = 6;
			this.label2.Text = "Server Name / IP:";
			// 
			// m_tabBSDSysLog
			// 
			this.m_tabBSDSysLog.Controls.Add(this.groupBox6);
			this.m_tabBSDSysLog.Controls.Add(this.label16);
			this.m_tabBSDSysLog.Controls.Add(this.m_chkSysLogEnabled);
			this.m_tabBSDSysLog.Controls.Add(this.groupBox5);
			this.m_tabBSDSysLog.Location = new System.Drawing.Point(4, 22);
			this.m_tabBSDSysLog.Name = "m_tabBSDSysLog";
			this.m_tabBSDSysLog.Size = new System.Drawing.Size(768, 382);
			this.m_tabBSDSysLog.TabIndex = 2;
			this.m_tabBSDSysLog.Text = "BSD SysLog";
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.m_cboSeverity);
			this.groupBox6.Controls.Add(this.m_cboFacility);
			this.groupBox6.Controls.Add(this.m_btnSysLogTestConnection);
			this.groupBox6.Controls.Add(this.m_txtMessage);
			this.groupBox6.Controls.Add(this.label19);
			this.groupBox6.Controls.Add(this.label21);
			this.groupBox6.Controls.Add(this.label24);
			this.groupBox6.Location = new System.Drawing.Point(8, 160);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(488, 200);
			this.groupBox6.TabIndex = 15;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Test BSD SysLog Deamon";
			// 
			// m_cboSeverity
			// 
			this.m_cboSeverity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cboSeverity.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_cboSeverity.ForeColor = System.Drawing.Color.Navy;
			this.m_cboSeverity.Items.AddRange(new object[] {
																"Emergency",
																"Alert",
																"Critical",
																"Error",
																"Warning",
																"Notice",
																"Informational",
																"Debug"});
			this.m_cboSeverity.Location = new System.Drawing.Point(128, 48);
			this.m_cboSeverity.Name = "m_cboSeverity";
			this.m_cboSeverity.Size = new System.Drawing.Size(272, 21);
			this.m_cboSeverity.TabIndex = 19;
			// 
			// m_cboFacility
			// 
			this.m_cboFacility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cboFacility.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_cboFacility.ForeColor = System.Drawing.Color.Navy;
			this.m_cboFacility.Items.AddRange(new object[] {
															   "Kernel",
															   "User Level",
															   "Mail System",
															   "System Daemon",
															   "Security One",
															   "Syslogd",
															   "LPR",
															   "NNTP",
															   "UUCP",
															   "Clock Daemon One",
															   "Security Two",
															   "FTP Daemon",
															   "NTP",
															   "Log Audit",
															   "Log Alert",
															   "Clock Daemon Two",
															   "Local Use Zero",
															   "Local Use One",
															   "Local Use Two",
															   "Local Use Three",
															   "Local Use Four",
															   "Local Use Five",
															   "Local Use Six",
															   "Local Use Seven"});
			this.m_cboFacility.Location = new System.Drawing.Point(128, 24);
			this.m_cboFacility.Name = "m_cboFacility";
			this.m_cboFacility.Size = new System.Drawing.Size(272, 21);
			this.m_cboFacility.TabIndex = 18;
			// 
			// m_btnSysLogTestConnection
			// 
			this.m_btnSysLogTestConnection.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_btnSysLogTestConnection.Location = new System.Drawing.Point(128, 168);
			this.m_btnSysLogTestConnection.Name = "m_btnSysLogTestConnection";
			this.m_btnSysLogTestConnection.Size = new System.Drawing.Size(272, 23);
			this.m_btnSysLogTestConnection.TabIndex = 21;
			this.m_btnSysLogTestConnection.Text = "&Test Connection";
			this.m_btnSysLogTestConnection.Click += new System.EventHandler(this.m_btnSysLogTestConnection_Click);
			// 
			// m_txtMessage
			// 
			this.m_txtMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtMessage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_txtMessage.ForeColor = System.Drawing.Color.Navy;
			this.m_txtMessage.Location = new System.Drawing.Point(128, 72);
			this.m_txtMessage.MaxLength = 50;
			this.m_txtMessage.Multiline = true;
			this.m_txtMessage.Name = "m_txtMessage";
			this.m_txtMessage.Size = new System.Drawing.Size(272, 88);
			this.m_txtMessage.TabIndex = 20;
			this.m_txtMessage.Text = "";
			// 
			// label19
			// 
			this.label19.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label19.Location = new System.Drawing.Point(16, 72);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(96, 16);
			this.label19.TabIndex = 12;
			this.label19.Text = "Message:";
			// 
			// label21
			// 
			this.label21.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label21.Location = new System.Drawing.Point(16, 48);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(80, 16);
			this.label21.TabIndex = 8;
			this.label21.Text = "Severity";
			// 
			// label24
			// 
			this.label24.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label24.Location = new System.Drawing.Point(16, 24);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(96, 16);
			this.label24.TabIndex = 6;
			this.label24.Text = "Facility";
			// 
			// label16
			// 
			this.label16.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label16.Location = new System.Drawing.Point(24, 12);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(56, 16);
			this.label16.TabIndex = 14;
			this.label16.Text = "Enable";
			// 
			// m_chkSysLogEnabled
			// 
			this.m_chkSysLogEnabled.Location = new System.Drawing.Point(112, 8);
			this.m_chkSysLogEnabled.Name = "m_chkSysLogEnabled";
			this.m_chkSysLogEnabled.Size = new System.Drawing.Size(384, 32);
			this.m_chkSysLogEnabled.TabIndex = 14;
			this.m_chkSysLogEnabled.Text = "Enabled this option, the alarm can be sent to another SysLog Deamon";
			this.m_chkSysLogEnabled.CheckedChanged += new System.EventHandler(this.m_chkSysLogEnabled_CheckedChanged);
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.label18);
			this.groupBox5.Controls.Add(this.m_txtSysLogReceiveTimeout);
			this.groupBox5.Controls.Add(this.label20);
			this.groupBox5.Controls.Add(this.m_txtSysLogPort);
			this.groupBox5.Controls.Add(this.label22);
			this.groupBox5.Controls.Add(this.m_txtSysLogIP);
			this.groupBox5.Controls.Add(this.label23);
			this.groupBox5.Location = new System.Drawing.Point(8, 48);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(488, 104);
			this.groupBox5.TabIndex = 12;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Server Information";
			// 
			// label18
			// 
			this.label18.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label18.Location = new System.Drawing.Point(400, 80);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(24, 16);
			this.label18.TabIndex = 15;
			this.label18.Text = "ms";
			// 
			// m_txtSysLogReceiveTimeout
			// 
			this.m_txtSysLogReceiveTimeout.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtSysLogReceiveTimeout.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_txtSysLogReceiveTimeout.ForeColor = System.Drawing.Color.Navy;
			this.m_txtSysLogReceiveTimeout.Location = new System.Drawing.Point(128, 72);
			this.m_txtSysLogReceiveTimeout.MaxLength = 50;
			this.m_txtSysLogReceiveTimeout.Name = "m_txtSysLogReceiveTimeout";
			this.m_txtSysLogReceiveTimeout.Size = new System.Drawing.Size(272, 21);
			this.m_txtSysLogReceiveTimeout.TabIndex = 17;
			this.m_txtSysLogReceiveTimeout.Text = "";
			// 
			// label20
			// 
			this.label20.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label20.Location = new System.Drawing.Point(16, 72);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(96, 16);
			this.label20.TabIndex = 12;
			this.label20.Text = "Receive Timeout:";
			// 
			// m_txtSysLogPort
			// 
			this.m_txtSysLogPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtSysLogPort.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_txtSysLogPort.ForeColor = System.Drawing.Color.Navy;
			this.m_txtSysLogPort.Location = new System.Drawing.Point(128, 48);
			this.m_txtSysLogPort.MaxLength = 50;
			this.m_txtSysLogPort.Name = "m_txtSysLogPort";
			this.m_txtSysLogPort.Size = new System.Drawing.Size(272, 21);
			this.m_txtSysLogPort.TabIndex = 16;
			this.m_txtSysLogPort.Text = "";
			// 
			// label22
			// 
			this.label22.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label22.Location = new System.Drawing.Point(16, 48);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(80, 16);
			this.label22.TabIndex = 8;
			this.label22.Text = "Port:";
			// 
			// m_txtSysLogIP
			// 
			this.m_txtSysLogIP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_txtSysLogIP.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_txtSysLogIP.ForeColor = System.Drawing.Color.Navy;
			this.m_txtSysLogIP.Location = new System.Drawing.Point(128, 24);
			this.m_txtSysLogIP.MaxLength = 50;
			this.m_txtSysLogIP.Name = "m_txtSysLogIP";
			this.m_txtSysLogIP.Size = new System.Drawing.Size(272, 21);
			this.m_txtSysLogIP.TabIndex = 15;
			this.m_txtSysLogIP.Text = "";
			// 
			// label23
			// 
			this.label23.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label23.Location = new System.Drawing.Point(16, 24);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(96, 16);
			this.label23.TabIndex = 6;
			this.label23.Text = "Server Name / IP:";
			// 
			// m_tabSound
			// 
			this.m_tabSound.Controls.Add(this.label29);
			this.m_tabSound.Controls.Add(this.label28);
			this.m_tabSound.Controls.Add(this.m_btnTestBeep);
			this.m_tabSound.Controls.Add(this.m_txtDuration);
			this.m_tabSound.Controls.Add(this.label27);
			this.m_tabSound.Controls.Add(this.m_txtFreq);
			this.m_tabSound.Controls.Add(this.label26);
			this.m_tabSound.Controls.Add(this.m_rdoWave);
			this.m_tabSound.Controls.Add(this.m_rdoBeep);
			this.m_tabSound.Controls.Add(this.m_btnPlay);
			this.m_tabSound.Controls.Add(this.m_btnFileFind);
			this.m_tabSound.Controls.Add(this.m_txtWavFile);
			this.m_tabSound.Controls.Add(this.label25);
			this.m_tabSound.Controls.Add(this.label17);
			this.m_tabSound.Controls.Add(this.m_chkEnableSound);
			this.m_tabSound.Location = new System.Drawing.Point(4, 22);
			this.m_tabSound.Name = "m_tabSound";
			this.m_tabSound.Size = new System.Drawing.Size(768, 382);
			this.m_tabSound.TabIndex = 3;
			this.m_tabSound.Text = "Sound";
			// 
			// label29
			// 
			this.label29.Location = new System.Drawing.Point(424, 51);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(20, 23);
			this.label29.TabIndex = 34;
			this.label29.Text = "ms";
			// 
			// label28
			// 
			this.label28.Location = new System.Drawing.Point(248, 51);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(20, 23);
			this.label28.TabIndex = 33;
			this.label28.Text = "Hz";
			// 
			// m_btnTestBeep
			// 
			this.m_btnTestBeep.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_btnTestBeep.Location = new System.Drawing.Point(464, 48);
			this.m_btnTestBeep.Name = "m_btnTestBeep";
			this.m_btnTestBeep.Size = new System.Drawing.Size(56, 23);
			this.m_btnTestBeep.TabIndex = 29;
			this.m_btnTestBeep.Text = "Test";
			this.m_btnTestBeep.Click += new System.EventHandler(this.m_btnTestBeep_Click);
			// 
			// m_txtDuration
			// 
			this.m_txtDuration.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_txtDuration.ForeColor = System.Drawing.Color.Navy;
			this.m_txtDuration.Location = new System.Drawing.Point(360, 48);
			this.m_txtDuration.Name = "m_txtDuration";
			this.m_txtDuration.Size = new System.Drawing.Size(56, 21);
			this.m_txtDuration.TabIndex = 28;
			this.m_txtDuration.Text = "";
			this.m_txtDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.m_txtDuration.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtDuration_KeyPress);
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(304, 51);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(56, 23);
			this.label27.TabIndex = 30;
			this.label27.Text = "Duration";
			// 
			// m_txtFreq
			// 
			this.m_txtFreq.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_txtFreq.ForeColor = System.Drawing.Color.Navy;
			this.m_txtFreq.Location = new System.Drawing.Point(184, 48);
			this.m_txtFreq.Name = "m_txtFreq";
			this.m_txtFreq.Size = new System.Drawing.Size(56, 21);
			this.m_txtFreq.TabIndex = 27;
			this.m_txtFreq.Text = "";
			this.m_txtFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.m_txtFreq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtFreq_KeyPress);
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(128, 51);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(56, 23);
			this.label26.TabIndex = 28;
			this.label26.Text = "Frequency";
			// 
			// m_rdoWave
			// 
			this.m_rdoWave.Location = new System.Drawing.Point(24, 80);
			this.m_rdoWave.Name = "m_rdoWave";
			this.m_rdoWave.TabIndex = 26;
			this.m_rdoWave.Text = "Wave Sound";
			// 
			// m_rdoBeep
			// 
			this.m_rdoBeep.Location = new System.Drawing.Point(24, 48);
			this.m_rdoBeep.Name = "m_rdoBeep";
			this.m_rdoBeep.TabIndex = 25;
			this.m_rdoBeep.Text = "Beep Sound";
			// 
			// m_btnPlay
			// 
			this.m_btnPlay.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_btnPlay.Location = new System.Drawing.Point(552, 80);
			this.m_btnPlay.Name = "m_btnPlay";
			this.m_btnPlay.Size = new System.Drawing.Size(56, 23);
			this.m_btnPlay.TabIndex = 32;
			this.m_btnPlay.Text = "Test";
			this.m_btnPlay.Click += new System.EventHandler(this.m_btnPlay_Click);
			// 
			// m_btnFileFind
			// 
			this.m_btnFileFind.Location = new System.Drawing.Point(520, 80);
			this.m_btnFileFind.Name = "m_btnFileFind";
			this.m_btnFileFind.Size = new System.Drawing.Size(24, 24);
			this.m_btnFileFind.TabIndex = 31;
			this.m_btnFileFind.Text = "...";
			this.m_btnFileFind.Click += new System.EventHandler(this.m_btnFileFind_Click);
			// 
			// m_txtWavFile
			// 
			this.m_txtWavFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_txtWavFile.ForeColor = System.Drawing.Color.Navy;
			this.m_txtWavFile.Location = new System.Drawing.Point(184, 80);
			this.m_txtWavFile.Name = "m_txtWavFile";
			this.m_txtWavFile.Size = new System.Drawing.Size(336, 21);
			this.m_txtWavFile.TabIndex = 30;
			this.m_txtWavFile.Text = "";
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(128, 83);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(56, 23);
			this.label25.TabIndex = 24;
			this.label25.Text = "Wav File";
			// 
			// label17
			// 
			this.label17.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label17.Location = new System.Drawing.Point(24, 12);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(56, 16);
			this.label17.TabIndex = 16;
			this.label17.Text = "Enable";
			// 
			// m_chkEnableSound
			// 
			this.m_chkEnableSound.Location = new System.Drawing.Point(112, 8);
			this.m_chkEnableSound.Name = "m_chkEnableSound";
			this.m_chkEnableSound.Size = new System.Drawing.Size(384, 32);
			this.m_chkEnableSound.TabIndex = 15;
			this.m_chkEnableSound.Text = "Enabled this option, sound would be played upon receiving syslog";
			this.m_chkEnableSound.Click += new System.EventHandler(this.m_chkEnableSound_Click);
			this.m_chkEnableSound.CheckedChanged += new System.EventHandler(this.m_chkEnableSound_CheckedChanged);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_btnCancel.Location = new System.Drawing.Point(704, 424);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(80, 23);
			this.m_btnCancel.TabIndex = 15;
			this.m_btnCancel.Text = "&Cancel";
			this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
			// 
			// m_btnOK
			// 
			this.m_btnOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_btnOK.Location = new System.Drawing.Point(616, 424);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(80, 23);
			this.m_btnOK.TabIndex = 14;
			this.m_btnOK.Text = "&OK";
			this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
			// 
			// frmEmailDetail
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(794, 455);
			this.Controls.Add(this.m_tab);
			this.Controls.Add(this.m_btnCancel);
			this.Controls.Add(this.m_btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "frmEmailDetail";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.frmEmailDetail_Load);
			this.m_tab.ResumeLayout(false);
			this.m_tabEmail.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.m_tabBSDSysLog.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.m_tabSound.ResumeLayout(false);
			this.ResumeLayout(false);

		}
        #endregion

        /// <summary>
        /// Saves all three tabs at once, so disabled tabs are still written with whatever their
        /// boxes hold.
        /// </summary>
        private void m_btnOK_Click(object sender, System.EventArgs e)
        {
			// Runs even when sound is disabled, so a frequency or duration out of range blocks
			// saving every tab; both checks come before any write, so a rejected OK leaves the
			// file untouched.
			if (!ValidateBeep())
			{
				return;
			}
			if (!ValidateWave())
			{
				return;
			}
			
			// Email values are trimmed before writing; each call reopens the file by path, and the
			// order of writes does not matter to the reader in frmEmailDetail_Load.
			WritePrivateProfileString("EmailServer","IP",m_txtServerName.Text.Trim(),CSysConfig.getSysIniFilePath());
			WritePrivateProfileString("EmailServer","Port",m_txtPort.Text.Trim(),CSysConfig.getSysIniFilePath());
			WritePrivateProfileString("EmailServer","Retry",m_txtRetryNo.Text.Trim(),CSysConfig.getSysIniFilePath());
			WritePrivateProfileString("EmailServer","ConnectionTimeOut",m_txtConTimeOut.Text.Trim(),CSysConfig.getSysIniFilePath());
			WritePrivateProfileString("EmailServer","ReadTimeOut",m_txtReadTimeOut.Text.Trim(),CSysConfig.getSysIniFilePath());
			WritePrivateProfileString("EmailServer","Username",m_txtUsername.Text.Trim(),CSysConfig.getSysIniFilePath());
			WritePrivateProfileString("EmailServer","Password",m_txtPwd.Text.Trim(),CSysConfig.getSysIniFilePath());
			WritePrivateProfileString("Email","SendFm",m_txtSender.Text.Trim(),CSysConfig.getSysIniFilePath());
			WritePrivateProfileString("Email","SendTo",m_txtReceiver.Text.Trim(),CSysConfig.getSysIniFilePath());
			
			// Stored as the exact text "True" or "False" because frmEmailDetail_Load compares with
			// "True" case-sensitively.
			if (m_chkEnabled.Checked)
			{
				WritePrivateProfileString("EmailServer","Enabled","True",CSysConfig.getSysIniFilePath());
			}
			else
			{
				WritePrivateProfileString("EmailServer","Enabled","False",CSysConfig.getSysIniFilePath());
			}	

			if (m_chkSysLogEnabled.Checked)
			{
				WritePrivateProfileString("SysLogServer","Enabled","True",CSysConfig.getSysIniFilePath());
			}
			else
			{
				WritePrivateProfileString("SysLogServer","Enabled","False",CSysConfig.getSysIniFilePath());
			}		
			WritePrivateProfileString("SysLogServer","ReceiveTimeOut",m_txtSysLogReceiveTimeout.Text.Trim(),CSysConfig.getSysIniFilePath());
			WritePrivateProfileString("SysLogServer","IP",m_txtSysLogIP.Text.Trim(),CSysConfig.getSysIniFilePath());
			WritePrivateProfileString("SysLogServer","Port",m_txtSysLogPort.Text.Trim(),CSysConfig.getSysIniFilePath());

			if (m_chkEnableSound.Checked)
			{
				WritePrivateProfileString("Sound","Enable","True",CSysConfig.getSysIniFilePath());
			}
			else
			{
				WritePrivateProfileString("Sound","Enable","False",CSysConfig.getSysIniFilePath());
			}
			// Not trimmed, unlike the other boxes; the KeyPress filters keep typed input to
			// digits, and ValidateBeep has already confirmed both parse within range.
			WritePrivateProfileString("Sound","Frequency",m_txtFreq.Text,CSysConfig.getSysIniFilePath());
			WritePrivateProfileString("Sound","Duration",m_txtDuration.Text,CSysConfig.getSysIniFilePath());

			// The false case is written in lower case; that still reads back as unchecked, because
			// the loader only treats the exact text "True" as checked.
			if (m_rdoBeep.Checked)
			{
				WritePrivateProfileString("Channel","2","True",CSysConfig.getSysIniFilePath());
			}
			else
			{
				WritePrivateProfileString("Channel","2","false",CSysConfig.getSysIniFilePath());
			}
			if (m_rdoWave.Checked)
			{
				WritePrivateProfileString("Channel","3","True",CSysConfig.getSysIniFilePath());
			}
			else
			{
				WritePrivateProfileString("Channel","3","false",CSysConfig.getSysIniFilePath());
			}
			WritePrivateProfileString("Wav File","Path",m_txtWavFile.Text.Trim(),CSysConfig.getSysIniFilePath());
			// The message appears after the last write; Close then discards the form, so a later
			// open reloads from the file.
			MessageBox.Show("Alarm setting is saved successfully !",this.Text);
			this.Close(); 	
		}
		
		/// <summary>
		/// Closes without writing, so edits and test inputs are lost.
		/// </summary>
		private void m_btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close(); 
		}
		
		/// <summary>
		/// Fills every control from the INI file, each key through a fresh 1024-character builder;
		/// absent email keys load as empty text, while the syslog and sound keys fall back to the
		/// defaults given here.
		/// </summary>
		private void frmEmailDetail_Load(object sender, System.EventArgs e)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(1024);
			GetPrivateProfileString("EmailServer","IP","",sb,1024,CSysConfig.getSysIniFilePath());
			m_txtServerName.Text = sb.ToString();
			sb = null;
			
			sb = new System.Text.StringBuilder(1024);
			GetPrivateProfileString("EmailServer","Port","",sb,1024,CSysConfig.getSysIniFilePath());
			m_txtPort.Text = sb.ToString();
			sb = null;

			sb = new System.Text.StringBuilder(1024);
			GetPrivateProfileString("EmailServer","Retry","",sb,1024,CSysConfig.getSysIniFilePath());
			m_txtRetryNo.Text = sb.ToString();
			sb = null;

			sb = new System.Text.StringBuilder(1024);
			GetPrivateProfileString("EmailServer","ConnectionTimeOut","",sb,1024,CSysConfig.getSysIniFilePath());
			m_txtConTimeOut.Text = sb.ToString();
			sb = null;

			sb = new System.Text.StringBuilder(1024);
			GetPrivateProfileString("EmailServer","ReadTimeOut","",sb,1024,CSysConfig.getSysIniFilePath());
			m_txtReadTimeOut.Text = sb.ToString();
			sb = null;

			sb = new System.Text.StringBuilder(1024);
			GetPrivateProfileString("Email","SendFm","",sb,1024,CSysConfig.getSysIniFilePath());
			m_txtSender.Text = sb.ToString();
			sb = null;

			sb = new System.Text.StringBuilder(1024);
			GetPrivateProfileString("Email","SendTo","",sb,1024,CSysConfig.getSysIniFilePath());
			m_txtReceiver.Text = sb.ToString();
			sb = null;
			
			sb = new System.Text.StringBuilder(1024);
			// The key is written as "Username" and read as "username"; INI key lookup through
			// these functions ignores case, so both name the same entry.
			GetPrivateProfileString("EmailServer","username","",sb,1024,CSysConfig.getSysIniFilePath());
			m_txtUsername.Text = sb.ToString();
			sb = null;

			sb = new System.Text.StringBuilder(1024);
			GetPrivateProfileString("EmailServer","Password","",sb,1024,CSysConfig.getSysIniFilePath());
			m_txtPwd.Text = sb.ToString();
			sb = null;
			
			sb = new System.Text.StringBuilder(1024);
			GetPrivateProfileString("EmailServer","Enabled","",sb,1024,CSysConfig.getSysIniFilePath());
			string temp = sb.ToString();
			// Any stored value other than exactly "True", including an absent key, leaves email
			// disabled.
			if (temp == "True")
			{
				this.m_chkEnabled.Checked = true;
			}
			else
			{
				this.m_chkEnabled.Checked = false;
			}
			sb = null;

			sb = new System.Text.StringBuilder(1024);
			GetPrivateProfileString("SysLogServer","Enabled","",sb,1024,CSysConfig.getSysIniFilePath());
			temp = sb.ToString();
			if (temp == "True")
			{
				this.m_chkSysLogEnabled.Checked = true;
			}
			else
			{
				this.m_chkSysLogEnabled.Checked = false;
			}
			sb = null;

			sb = new System.Text.StringBuilder(1024);
			// Absent syslog keys default to a 5000 ms timeout, the loopback address and port 514,
			// so a fresh install shows usable values.
			GetPrivateProfileString("SysLogServer","ReceiveTimeOut","5000",sb,1024,CSysConfig.getSysIniFilePath());
			m_txtSysLogReceiveTimeout.Text = sb.ToString();
			sb = null;

			sb = new System.Text.StringBuilder(1024);
			GetPrivateProfileString("SysLogServer","IP","127.0.0.1",sb,1024,CSysConfig.getSysIniFilePath());
			m_txtSysLogIP.Text = sb.ToString();
			sb = null;

			sb = new System.Text.StringBuilder(1024);
			GetPrivateProfileString("SysLogServer","Port","514",sb,1024,CSysConfig.getSysIniFilePath());
			m_txtSysLogPort.Text = sb.ToString();
			sb = null;

			// Test-only choices that are never saved: index 0 is "Kernel" and index 1 is "Alert",
			// so each load resets them.
			m_cboFacility.SelectedIndex = 0;
			m_cboSeverity.SelectedIndex = 1;

			sb = new System.Text.StringBuilder(1024);
			GetPrivateProfileString("Sound","Enable","False",sb,1024,CSysConfig.getSysIniFilePath());
			// Only switches sound on; otherwise the checkbox keeps its designer default of
			// unchecked.
			if (sb.ToString() == "True")
			{
				this.m_chkEnableSound.Checked = true;
			}
			sb = null;

			sb = new System.Text.StringBuilder(1024);
			// The defaults of 500 Hz and 100 ms sit at the lower limits in ValidateBeep, so an
			// absent key still passes OK.
			GetPrivateProfileString("Sound","Frequency","500",sb,1024,CSysConfig.getSysIniFilePath());
			this.m_txtFreq.Text = sb.ToString();
			sb = null;

			sb = new System.Text.StringBuilder(1024);
			GetPrivateProfileString("Sound","Duration","100",sb,1024,CSysConfig.getSysIniFilePath());
			this.m_txtDuration.Text = sb.ToString();
			sb = null;

			sb = new System.Text.StringBuilder(1024);
			// If neither channel reads "True", neither radio is checked; if both do, checking
			// m_rdoWave below unchecks m_rdoBeep because they share m_tabSound, so wave wins.
			GetPrivateProfileString("Channel","2","False",sb,1024,CSysConfig.getSysIniFilePath());
			if (sb.ToString() == "True")
			{
				this.m_rdoBeep.Checked = true;
			}
			sb = null;

			sb = new System.Text.StringBuilder(1024);
			GetPrivateProfileString("Channel","3","False",sb,1024,CSysConfig.getSysIniFilePath());
			if (sb.ToString() == "True")
			{
				this.m_rdoWave.Checked = true;
			}
			sb = null;

			sb = new System.Text.StringBuilder(1024);
			GetPrivateProfileString("Wav File","Path","",sb,1024,CSysConfig.getSysIniFilePath());
			this.m_txtWavFile.Text = sb.ToString();
			sb = null;

			// Needed even though the checkbox handlers call these, because CheckedChanged fires
			// only on a change; a stored "False" leaves an unchecked box unchanged and raises no
			// event.
			EnableEmailControl();
			EnableSysLogControl();
			EnableSoundControl();
		}
		
		private void m_btnTestConnection_Click(object sender, System.EventArgs e)
		{
			string TerminalTime = DateTime.Now.ToString("dd MMM HH:mm:ss");
			string Sender = "";
			string sHostName = Dns.GetHostByName("localhost").HostName;
			System.Net.IPHostEntry local = Dns.GetHostByName(sHostName); 
			Sender = local.AddressList[0].ToString();
			CEmailSender mailSender = new CEmailSender(m_txtTestSender.Text.Trim(),m_txtTestReceipent.Text.Trim(),TerminalTime,Sender,"","","",m_txtMsgText.Text.Trim(),0,this.m_frmMain);
			Thread mailSenderThread = new Thread(new ThreadStart(mailSender.SendMail));
			mailSenderThread.IsBackground = true;
			mailSenderThread.Start();
		}

		/// <summary>
		/// Index 0 is the Email page, the first page added to m_tab; every other index moves focus
		/// to the email test sender box.
		/// </summary>
		private void m_tab_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_tab.SelectedIndex == 0)
			{
				m_txtServerName.Focus();
				m_txtServerName.SelectAll();
			}
			else
			{
				m_txtTestSender.Focus();
				m_txtTestSender.SelectAll();	
			}
		}

		private void m_tabEmail_Click(object sender, System.EventArgs e)
		{
		
		}

		private void m_chkEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableEmailControl();
		}

		/// <summary>
		/// Copies the syslog checkbox state onto each syslog input and its test button, leaving the
		/// checkbox itself always usable.
		/// </summary>
		private void EnableSysLogControl()
		{
			m_txtSysLogIP.Enabled = m_chkSysLogEnabled.Checked;
			m_txtSysLogPort.Enabled = m_chkSysLogEnabled.Checked;
			m_txtSysLogReceiveTimeout.Enabled = m_chkSysLogEnabled.Checked;
			m_cboFacility.Enabled = m_chkSysLogEnabled.Checked;
			m_cboSeverity.Enabled = m_chkSysLogEnabled.Checked;
			m_txtMessage.Enabled = m_chkSysLogEnabled.Checked;
			m_btnSysLogTestConnection.Enabled = m_chkSysLogEnabled.Checked;
		}

		/// <summary>
		/// Includes the test-connection inputs, so email can only be tested while it is enabled.
		/// </summary>
		private void EnableEmailControl()
		{
			m_txtServerName.Enabled = m_chkEnabled.Checked;
			m_txtPort.Enabled = m_chkEnabled.Checked;
			m_txtRetryNo.Enabled = m_chkEnabled.Checked;
			m_txtConTimeOut.Enabled = m_chkEnabled.Checked;
			m_txtReadTimeOut.Enabled = m_chkEnabled.Checked;
			m_txtSender.Enabled = m_chkEnabled.Checked;
			m_txtReceiver.Enabled = m_chkEnabled.Checked;
			m_txtUsername.Enabled = m_chkEnabled.Checked;
			m_txtPwd.Enabled = m_chkEnabled.Checked;
			m_txtTestSender.Enabled = m_chkEnabled.Checked;
			m_txtTestReceipent.Enabled = m_chkEnabled.Checked;
			m_txtMsgText.Enabled = m_chkEnabled.Checked;
			m_btnTestConnection.Enabled = m_chkEnabled.Checked;
		}

		private void m_chkSysLogEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableSysLogControl();
		}

		/// <summary>
		/// Builds a BSD syslog line from the current inputs and sends it once over UDP, with no
		/// reply awaited; the receive timeout box plays no part here.
		/// </summary>
		private void m_btnSysLogTestConnection_Click(object sender, System.EventArgs e)
		{
			string Message="";
			string Sender = "";
			// A BSD syslog style timestamp, month first; the email test uses day first instead.
			string TerminalTime = DateTime.Now.ToString("MMM dd HH:mm:ss");
			
			// Resolves the local host name and takes the first address as the sender field; these
			// lookups sit outside the try, so their exceptions are not caught by the handler
			// below.
			string sHostName = Dns.GetHostByName("localhost").HostName;
			System.Net.IPHostEntry local = Dns.GetHostByName(sHostName); 
			Sender = local.AddressList[0].ToString();

			// PRI combines facility and severity as facility*8 + severity, relying on the combo
			// item order matching the syslog codes; for example "Mail System" (2) with "Error" (3)
			// gives 2*8+3 = 19, sent as "<19>".
			int Pri = m_cboFacility.SelectedIndex*8 + m_cboSeverity.SelectedIndex;
			
			Message = "<"+Pri+">"+TerminalTime+" "+Sender+" "+ m_txtMessage.Text.Trim();        
			Byte[] SendBytes;
			SendBytes = Encoding.UTF8.GetBytes(Message);
			try
			{
				// The host-and-port constructor fixes the default remote endpoint, which lets Send
				// take only the buffer and length.
				UdpClient udpClient = new UdpClient(m_txtSysLogIP.Text.Trim(),System.Int32.Parse(m_txtSysLogPort.Text.Trim())); 
				udpClient.Send(SendBytes,SendBytes.Length);
				udpClient.Close();
			}
			catch (Exception ex)
			{
				// A port that is not a number, or a host that cannot be resolved
				MessageBox.Show(ex.Message,this.Text);
			}
		}

		/// <summary>
		/// ValidateWave accepts an empty path, so with an empty box Play is called with an empty
		/// string.
		/// </summary>
		private void m_btnPlay_Click(object sender, System.EventArgs e)
		{
			if (ValidateWave())
			{
				CUtl.Play(m_txtWavFile.Text.Trim(),0x00020000);
			}
		}

		/// <summary>
		/// Int32.Parse cannot fail here, since ValidateBeep has already parsed both boxes into
		/// range.
		/// </summary>
		private void m_btnTestBeep_Click(object sender, System.EventArgs e)
		{
			if (ValidateBeep())
			{
				Beep(Int32.Parse(m_txtFreq.Text),Int32.Parse(m_txtDuration.Text));
			}
		}

		/// <summary>
		/// Limits are inclusive: 500–5000 Hz and 100–3000 ms, so 500 and 3000 pass while 499 or
		/// 3001 fail; a number too large for Int32, such as "99999999999", also makes TryParse
		/// yield 0 and is rejected. Each failure shows a message and returns false.
		/// </summary>
		private bool ValidateBeep()
		{
			// A box that is empty or holds no valid number reads as 0, which is out of range
			int Freq, Duration;
			Int32.TryParse(m_txtFreq.Text, out Freq);
			Int32.TryParse(m_txtDuration.Text, out Duration);
			if ((Freq < 500)||(Freq > 5000))
			{
				MessageBox.Show("Please specify frequency within 500 Hz to 5000 Hz inclusively !",this.Text);
				return false;
			}

			if ((Duration < 100)||(Duration > 3000))
			{
				MessageBox.Show("Please specify duration within 100 ms to 3000 ms inclusively !",this.Text);
				return false;
			}
			return true;
		}

		/// <summary>
		/// An empty path is allowed, meaning no wav file; a non-empty one must name an existing
		/// file.
		/// </summary>
		private bool ValidateWave()
		{
			if ((m_txtWavFile.Text.Trim()!="")&&(!File.Exists(m_txtWavFile.Text.Trim())))
			{
				// Restores the normal cursor so the message box is not shown under a wait cursor
				// set elsewhere.
				this.Cursor = System.Windows.Forms.Cursors.Default;   
				MessageBox.Show("Wav file cannot be found !",this.Text);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Lets digits and control characters such as Backspace through and drops everything else;
		/// pasted text is not filtered here, which is one reason ValidateBeep still parses the box.
		/// </summary>
		private void m_txtFreq_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if ((!Char.IsDigit(e.KeyChar))&&(!Char.IsControl(e.KeyChar)))
			{
				e.Handled = true;
			}
		}

		private void m_txtDuration_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if ((!Char.IsDigit(e.KeyChar))&&(!Char.IsControl(e.KeyChar)))
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Opens the file dialog in the folder of the current wav path, or else in the location
		/// stored under "Wav File", then copies the chosen file into the box.
		/// </summary>
		private void m_btnFileFind_Click(object sender, System.EventArgs e)
		{
			m_FileDialog.Filter = "Wav Files(*.wav)|*.wav";
			if (this.m_txtWavFile.Text.Trim() != "")
			{
				m_FileDialog.InitialDirectory = Path.GetDirectoryName(this.m_txtWavFile.Text.Trim());
			}
			else
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder(1024);
				GetPrivateProfileString("Wav File","Path","",sb,1024,CSysConfig.getSysIniFilePath());
				m_FileDialog.Title = "Please specify the location of the wav file";
				m_FileDialog.InitialDirectory = sb.ToString();
			}
			m_FileDialog.ShowDialog();
			// After a cancel with nothing chosen before, FileName is empty, so the box keeps its
			// text.
			if (m_FileDialog.FileName.Trim() != "")
			{
				m_txtWavFile.Text = m_FileDialog.FileName;
			}
		}

		private void m_chkEnableSound_Click(object sender, System.EventArgs e)
		{
		
		}

		private void m_chkEnableSound_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableSoundControl();
		}
		/// <summary>
		/// Toggles all sound inputs and both test buttons together with the Enable checkbox; the
		/// radios keep their checked state while disabled.
		/// </summary>
		private void EnableSoundControl()
		{
			this.m_rdoBeep.Enabled = m_chkEnableSound.Checked;
			this.m_rdoWave.Enabled = m_chkEnableSound.Checked;
			m_txtFreq.Enabled = m_chkEnableSound.Checked;
			m_txtDuration.Enabled = m_chkEnableSound.Checked;
			m_btnTestBeep.Enabled = m_chkEnableSound.Checked;
			m_txtWavFile.Enabled = m_chkEnableSound.Checked;
			m_btnFileFind.Enabled = m_chkEnableSound.Checked;
			m_btnPlay.Enabled = m_chkEnableSound.Checked;
		}

		/// <summary>
		/// Wired to the email test button; the message goes from the test sender and recipient
		/// boxes, not the saved ones, and with a day-first timestamp and the first local address.
		/// </summary>
		private void m_btnTestConnection_Click_1(object sender, System.EventArgs e)
		{
			string TerminalTime = DateTime.Now.ToString("dd MMM HH:mm:ss");
			string Sender = "";
			string sHostName = Dns.GetHostByName("localhost").HostName;
			System.Net.IPHostEntry local = Dns.GetHostByName(sHostName); 
			Sender = local.AddressList[0].ToString();
			CEmailSender mailSender = new CEmailSender(m_txtTestSender.Text.Trim(),m_txtTestReceipent.Text.Trim(),TerminalTime,Sender,"","","",m_txtMsgText.Text.Trim(),0,this.m_frmMain);
			// SendMail runs on a background thread so the UI stays responsive, and that thread
			// does not keep the process alive on exit; this handler reports no result itself.
			Thread mailSenderThread = new Thread(new ThreadStart(mailSender.SendMail));
			mailSenderThread.IsBackground = true;
			mailSenderThread.Start();
		}
    }
}
