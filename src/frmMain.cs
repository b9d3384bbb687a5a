/*
 * Runs the main window of a syslog daemon. Received syslog entries go into an upper list and alert
 * records into a lower one. The window starts, pauses and stops CSysMonitorThread workers, and
 * each worker is handed a reference to this form. Loading runs in a fixed order: an expiry check
 * against a registry value, INI settings read through the kernel32 profile functions, opening the
 * error and alert CLog files, an optional start of the workers, and then a choice between hidden
 * tray mode and a maximized window. Every NiceMenu click goes to one text-keyed dispatcher, and
 * toolbar buttons are dispatched by caption. Both paths call the same Click helpers, which share
 * the monitor array and the m_boolStarted and m_boolThreadCreated flags.
 */
using System;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Collections;
using System.Web.Mail;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Utility.NiceMenu;


namespace SysLogMgr

{
	
	/// <summary>
	/// Summary description for frmMain.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Splitter m_splitter;
		private System.Windows.Forms.MainMenu m_MnuMain;
		private System.Windows.Forms.Panel m_PanelSplitterTop;
		private System.Windows.Forms.Panel m_PanelSplitterBottom;
		private System.Windows.Forms.MenuItem m_mnuLogFileSetup;
		/// <summary>
		/// Error log opened in frmMain_Load from the path in INI key LogFile/1 with the "E" tag. It
		/// is static and public, so it can be reached without a form reference. StartServer and the
		/// start, pause and stop helpers write their events to it, so it must exist before any of
		/// them run.
		/// </summary>
		public static CLog m_ErrorLog = null;
		/// <summary>
		/// Alert log opened from INI key LogFile/2 with the "A" tag. Each row AddProcessLog adds to
		/// the lower list is also written here as one comma-joined line.
		/// </summary>
		public static CLog m_AlertLog = null;
		private System.Windows.Forms.ToolBar m_toolBar;
		private System.Windows.Forms.MenuItem m_mnuEmailSetup;
		private System.Windows.Forms.MenuItem m_mnuStart;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ColumnHeader m_colDateMth;
		private System.Windows.Forms.ColumnHeader m_colSwitchName;
		private System.Windows.Forms.ColumnHeader m_colFacility;
		private System.Windows.Forms.ColumnHeader m_colSeverity;
		private System.Windows.Forms.ColumnHeader m_colMenmonic;
		private System.Windows.Forms.ColumnHeader m_colDesc;
		private System.Windows.Forms.MenuItem m_mnuAlertSetup;
		private System.Windows.Forms.StatusBar m_statusBar;
		private System.Windows.Forms.MenuItem m_mnuPause;
		private System.Windows.Forms.MenuItem m_mnuOperation;
		private System.Windows.Forms.MenuItem m_mnuView;
		private System.Windows.Forms.ListView m_lstViewRight;
		private System.Windows.Forms.ToolBarButton m_tbtnStart;
		private System.Windows.Forms.ToolBarButton m_tbtnStop;
		private System.Windows.Forms.ToolBarButton m_tbtnFilter;
		private System.Windows.Forms.ToolBarButton m_tbtnAlarm;
		private System.Windows.Forms.ToolBarButton m_tbtnExit;
		private System.Windows.Forms.MenuItem m_mnuExit;
		private System.Windows.Forms.MenuItem m_mnuRegister;
		private System.Windows.Forms.MenuItem m_mnuAbout;
		private System.Windows.Forms.ToolBarButton m_tbtnSearch;
		private System.Windows.Forms.ToolBarButton m_tbtnClear;
		private System.Windows.Forms.ToolBarButton m_tbtnHelp;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		private System.Windows.Forms.ToolBarButton m_tbtnSetup;
		private System.Windows.Forms.MenuItem m_mnuOptions;
		private System.Windows.Forms.MenuItem m_mnuHelpMain;
		private System.Windows.Forms.MenuItem m_mnuHelp;
		private System.Windows.Forms.ImageList m_imglistMain;
		private System.Windows.Forms.ContextMenu m_mnuClear;
		private System.Windows.Forms.MenuItem m_cmnuClearCurrentEmailLogView;
		private System.Windows.Forms.ContextMenu m_mnuSearch;
		private System.Windows.Forms.MenuItem m_cmnuSysLogEnquiry;
		private System.Windows.Forms.MenuItem m_cmnuAlertLogEnquiry;
		private System.Windows.Forms.Panel m_PanelBanner;
		private System.Windows.Forms.ListView m_lstProcessView;
		private System.Windows.Forms.ColumnHeader m_colDateTime;
		private System.Windows.Forms.ColumnHeader m_colMsg;
		private System.Windows.Forms.ColumnHeader m_colAlertMethod;
		private System.Windows.Forms.ColumnHeader m_colReceiver;
		private System.Windows.Forms.ColumnHeader m_colStatus;
		private System.Windows.Forms.MenuItem m_mnuReport;
		private System.Windows.Forms.MenuItem m_mnuSysLogEnquiry;
		private System.Windows.Forms.MenuItem m_mnuAlertLogEnquiry;
		private System.Windows.Forms.ImageList m_imglistSmallNew;
		private System.Windows.Forms.ImageList m_imglistMainNew;
		private System.Windows.Forms.NotifyIcon m_notifyIcon;
		private System.Windows.Forms.PictureBox m_PicBanner;
		private System.Windows.Forms.MenuItem m_mnuEdit;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem m_mnuResolution;
		private System.Windows.Forms.MenuItem m_mnu800600;
		private System.Windows.Forms.MenuItem m_mnu1024768;
		private System.Windows.Forms.MenuItem m_mnuClearAll;
		private System.Windows.Forms.MenuItem m_cmnuClearCurrentSysLogView;
		private System.Windows.Forms.MenuItem m_cmnuClearCurrentAllView;
		private System.Windows.Forms.PictureBox m_PicCompLogo;
		private System.Windows.Forms.ContextMenu m_notifyMenu;
		private System.Windows.Forms.MenuItem m_mnuMaximize;
		private System.Windows.Forms.MenuItem m_mnuClose;
		private System.Windows.Forms.MenuItem m_mnuMinimize;
		/// <summary>
		/// Reads one key from an INI file into the buffer. At most nSize characters are copied, and
		/// lpDefault is returned when the key or section is absent. Every read in this form passes
		/// the path from CSysConfig.getSysIniFilePath.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
		private static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);
		/// <summary>
		/// Writes one key to the INI file, creating the section or key if needed. frmMain_Load uses
		/// it only to reset the LogFile entries.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
		private static extern bool WritePrivateProfileString(string section, string key, string val, string filePath);
		/// <summary>
		/// Number of monitor workers, and of LogFile keys scanned from index 0 upward. With the
		/// value 1, only LogFile/0 is used to start a worker.
		/// </summary>
		static int ThreadCnt = 1;
		/// <summary>
		/// One worker per LogFile index. Entries stay null where the INI key is empty, and
		/// StopServer sets them back to null.
		/// </summary>
		private CSysMonitorThread[] monitor=null;		
		/// <summary>
		/// True while the workers are running. It is false when they are paused, stopped or never
		/// started. ClickStartMenuItem and ClickPauseMenuItem use it to refuse a repeated start or
		/// pause.
		/// </summary>
		private bool m_boolStarted = false;
		private Utility.NiceMenu.NiceMenu myNiceMenu=null;
		private bool m_boolExpire = false;
		/// <summary>
		/// True once the workers exist. After that, Start resumes the existing workers instead of
		/// creating new ones.
		/// </summary>
		private bool m_boolThreadCreated = false;
		/// <summary>
		/// Prefix that UpdateStatusBar puts at the start of the status text on every refresh.
		/// </summary>
		private string versionstring = "Version: 1.5";
		/// <summary>
		/// Filled by IsExpired with the computed expiry day as yyyyMMdd and passed on to the
		/// register dialog.
		/// </summary>
		public string strExpireDate = "";

		public frmMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Every item in the main menu is routed to m_mnuAbout_Click, which picks the action
			// from the item's text. The designer Click handlers on the same items are wired
			// separately.
			myNiceMenu = new NiceMenu();
			myNiceMenu.MenuImages=m_imglistSmallNew;
			myNiceMenu.UpdateMenu(m_MnuMain,new NiceMenuClickEvent (m_mnuAbout_Click));


		
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
			this.m_PanelSplitterTop = new System.Windows.Forms.Panel();
			this.m_lstViewRight = new System.Windows.Forms.ListView();
			this.m_colDateMth = new System.Windows.Forms.ColumnHeader();
			this.m_colSwitchName = new System.Windows.Forms.ColumnHeader();
			this.m_colFacility = new System.Windows.Forms.ColumnHeader();
			this.m_colSeverity = new System.Windows.Forms.ColumnHeader();
			this.m_colMenmonic = new System.Windows.Forms.ColumnHeader();
			this.m_colDesc = new System.Windows.Forms.ColumnHeader();
			this.m_imglistSmallNew = new System.Windows.Forms.ImageList(this.components);
			this.m_splitter = new System.Windows.Forms.Splitter();
			this.m_imglistMainNew = new System.Windows.Forms.ImageList(this.components);
			this.m_mnuLogFileSetup = new System.Windows.Forms.MenuItem();
			this.m_mnuOptions = new System.Windows.Forms.MenuItem();
			this.m_mnuEmailSetup = new System.Windows.Forms.MenuItem();
			this.m_mnuAlertSetup = new System.Windows.Forms.MenuItem();
			this.m_mnuOperation = new System.Windows.Forms.MenuItem();
			this.m_mnuStart = new System.Windows.Forms.MenuItem();
			this.m_mnuPause = new System.Windows.Forms.MenuItem();
			this.m_mnuExit = new System.Windows.Forms.MenuItem();
			this.m_MnuMain = new System.Windows.Forms.MainMenu();
			this.m_mnuEdit = new System.Windows.Forms.MenuItem();
			this.m_mnuClearAll = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.m_mnuView = new System.Windows.Forms.MenuItem();
			this.m_mnuResolution = new System.Windows.Forms.MenuItem();
			this.m_mnu800600 = new System.Windows.Forms.MenuItem();
			this.m_mnu1024768 = new System.Windows.Forms.MenuItem();
			this.m_mnuReport = new System.Windows.Forms.MenuItem();
			this.m_mnuSysLogEnquiry = new System.Windows.Forms.MenuItem();
			this.m_mnuAlertLogEnquiry = new System.Windows.Forms.MenuItem();
			this.m_mnuHelpMain = new System.Windows.Forms.MenuItem();
			this.m_mnuHelp = new System.Windows.Forms.MenuItem();
			this.m_mnuAbout = new System.Windows.Forms.MenuItem();
			this.m_mnuRegister = new System.Windows.Forms.MenuItem();
			this.m_PanelSplitterBottom = new System.Windows.Forms.Panel();
			this.m_lstProcessView = new System.Windows.Forms.ListView();
			this.m_colDateTime = new System.Windows.Forms.ColumnHeader();
			this.m_colMsg = new System.Windows.Forms.ColumnHeader();
			this.m_colAlertMethod = new System.Windows.Forms.ColumnHeader();
			this.m_colReceiver = new System.Windows.Forms.ColumnHeader();
			this.m_colStatus = new System.Windows.Forms.ColumnHeader();
			this.m_toolBar = new System.Windows.Forms.ToolBar();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.m_tbtnStart = new System.Windows.Forms.ToolBarButton();
			this.m_tbtnStop = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.m_tbtnClear = new System.Windows.Forms.ToolBarButton();
			this.m_mnuClear = new System.Windows.Forms.ContextMenu();
			this.m_cmnuClearCurrentAllView = new System.Windows.Forms.MenuItem();
			this.m_cmnuClearCurrentEmailLogView = new System.Windows.Forms.MenuItem();
			this.m_cmnuClearCurrentSysLogView = new System.Windows.Forms.MenuItem();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.m_tbtnSearch = new System.Windows.Forms.ToolBarButton();
			this.m_mnuSearch = new System.Windows.Forms.ContextMenu();
			this.m_cmnuSysLogEnquiry = new System.Windows.Forms.MenuItem();
			this.m_cmnuAlertLogEnquiry = new System.Windows.Forms.MenuItem();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.m_tbtnSetup = new System.Windows.Forms.ToolBarButton();
			this.m_tbtnAlarm = new System.Windows.Forms.ToolBarButton();
			this.m_tbtnFilter = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.m_tbtnHelp = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.m_tbtnExit = new System.Windows.Forms.ToolBarButton();
			this.m_imglistMain = new System.Windows.Forms.ImageList(this.components);
			this.m_statusBar = new System.Windows.Forms.StatusBar();
			this.m_PanelBanner = new System.Windows.Forms.Panel();
			this.m_PicBanner = new System.Windows.Forms.PictureBox();
			this.m_notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.m_notifyMenu = new System.Windows.Forms.ContextMenu();
			this.m_mnuMaximize = new System.Windows.Forms.MenuItem();
			this.m_mnuMinimize = new System.Windows.Forms.MenuItem();
			this.m_mnuClose = new System.Windows.Forms.MenuItem();
			this.m_PicCompLogo = new System.Windows.Forms.PictureBox();
			this.m_PanelSplitterTop.SuspendLayout();
			this.m_PanelSplitterBottom.SuspendLayout();
			this.m_PanelBanner.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_PanelSplitterTop
			// 
			this.m_PanelSplitterTop.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.m_lstViewRight,
																							 this.m_splitter});
			this.m_PanelSplitterTop.Location = new System.Drawing.Point(0, 148);
			this.m_PanelSplitterTop.Name = "m_PanelSplitterTop";
			this.m_PanelSplitterTop.Size = new System.Drawing.Size(536, 232);
			this.m_PanelSplitterTop.TabIndex = 5;
			// 
			// m_lstViewRight
			// 
			this.m_lstViewRight.BackColor = System.Drawing.Color.Azure;
			this.m_lstViewRight.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							  this.m_colDateMth,
																							  this.m_colSwitchName,
																							  this.m_colFacility,
																							  this.m_colSeverity,
																							  this.m_colMenmonic,
																							  this.m_colDesc});
			this.m_lstViewRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lstViewRight.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lstViewRight.ForeColor = System.Drawing.Color.Navy;
			this.m_lstViewRight.FullRowSelect = true;
			this.m_lstViewRight.GridLines = true;
			this.m_lstViewRight.Location = new System.Drawing.Point(3, 0);
			this.m_lstViewRight.Name = "m_lstViewRight";
			this.m_lstViewRight.Size = new System.Drawing.Size(533, 232);
			this.m_lstViewRight.SmallImageList = this.m_imglistSmallNew;
			this.m_lstViewRight.TabIndex = 5;
			this.m_lstViewRight.View = System.Windows.Forms.View.Details;
			this.m_lstViewRight.DoubleClick += new System.EventHandler(this.m_lstViewRight_DoubleClick);
			// 
			// m_colDateMth
			// 
			this.m_colDateMth.Text = "DateTime";
			this.m_colDateMth.Width = 118;
			// 
			// m_colSwitchName
			// 
			this.m_colSwitchName.Text = "Host";
			this.m_colSwitchName.Width = 144;
			// 
			// m_colFacility
			// 
			this.m_colFacility.Text = "Facility";
			this.m_colFacility.Width = 100;
			// 
			// m_colSeverity
			// 
			this.m_colSeverity.Text = "Severity";
			this.m_colSeverity.Width = 100;
			// 
			// m_colMenmonic
			// 
			this.m_colMenmonic.Text = "Menmonic";
			this.m_colMenmonic.Width = 0;
			// 
			// m_colDesc
			// 
			this.m_colDesc.Text = "Description ";
			this.m_colDesc.Width = 550;
			// 
			// m_imglistSmallNew
			// 
			this.m_imglistSmallNew.ImageSize = new System.Drawing.Size(16, 16);
			this.m_imglistSmallNew.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imglistSmallNew.ImageStream")));
			this.m_imglistSmallNew.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// m_splitter
			// 
			this.m_splitter.Location = new System.Drawing.Point(0, 0);
			this.m_splitter.Name = "m_splitter";
			this.m_splitter.Size = new System.Drawing.Size(3, 232);
			this.m_splitter.TabIndex = 4;
			this.m_splitter.TabStop = false;
			// 
			// m_imglistMainNew
			// 
			this.m_imglistMainNew.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.m_imglistMainNew.ImageSize = new System.Drawing.Size(32, 32);
			this.m_imglistMainNew.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imglistMainNew.ImageStream")));
			this.m_imglistMainNew.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// m_mnuLogFileSetup
			// 
			this.m_mnuLogFileSetup.Index = 0;
			this.m_mnuLogFileSetup.Shortcut = System.Windows.Forms.Shortcut.F7;
			this.m_mnuLogFileSetup.Text = "03&Setup";
			this.m_mnuLogFileSetup.Click += new System.EventHandler(this.m_mnuLogFileSetup_Click);
			// 
			// m_mnuOptions
			// 
			this.m_mnuOptions.Index = 4;
			this.m_mnuOptions.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.m_mnuLogFileSetup,
																						 this.m_mnuEmailSetup,
																						 this.m_mnuAlertSetup});
			this.m_mnuOptions.Text = "&Options";
			// 
			// m_mnuEmailSetup
			// 
			this.m_mnuEmailSetup.Index = 1;
			this.m_mnuEmailSetup.Shortcut = System.Windows.Forms.Shortcut.F8;
			this.m_mnuEmailSetup.Text = "05&Alarm";
			this.m_mnuEmailSetup.Click += new System.EventHandler(this.m_mnuEmailSetup_Click);
			// 
			// m_mnuAlertSetup
			// 
			this.m_mnuAlertSetup.Index = 2;
			this.m_mnuAlertSetup.Shortcut = System.Windows.Forms.Shortcut.F10;
			this.m_mnuAlertSetup.Text = "04&Filter";
			this.m_mnuAlertSetup.Click += new System.EventHandler(this.m_mnuAlertSetup_Click);
			// 
			// m_mnuOperation
			// 
			this.m_mnuOperation.Index = 0;
			this.m_mnuOperation.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.m_mnuStart,
																						   this.m_mnuPause,
																						   this.m_mnuExit});
			this.m_mnuOperation.Text = "&Deamon";
			this.m_mnuOperation.Click += new System.EventHandler(this.m_mnuOperation_Click);
			// 
			// m_mnuStart
			// 
			this.m_mnuStart.Index = 0;
			this.m_mnuStart.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftS;
			this.m_mnuStart.Text = "00&Start";
			this.m_mnuStart.Click += new System.EventHandler(this.m_mnuStart_Click);
			// 
			// m_mnuPause
			// 
			this.m_mnuPause.Index = 1;
			this.m_mnuPause.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftT;
			this.m_mnuPause.Text = "01S&top";
			this.m_mnuPause.Click += new System.EventHandler(this.m_mnuSuspend_Click);
			// 
			// m_mnuExit
			// 
			this.m_mnuExit.Index = 2;
			this.m_mnuExit.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftE;
			this.m_mnuExit.Text = "10&Exit";
			this.m_mnuExit.Click += new System.EventHandler(this.m_mnuExit_Click);
			// 
			// m_MnuMain
			// 
			this.m_MnuMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.m_mnuOperation,
																					  this.m_mnuEdit,
																					  this.m_mnuView,
																					  this.m_mnuReport,
																					  this.m_mnuOptions,
																					  this.m_mnuHelpMain});
			// 
			// m_mnuEdit
			// 
			this.m_mnuEdit.Index = 1;
			this.m_mnuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.m_mnuClearAll,
																					   this.menuItem1,
																					   this.menuItem2});
			this.m_mnuEdit.Text = "&Edit";
			// 
			// m_mnuClearAll
			// 
			this.m_mnuClearAll.Index = 0;
			this.m_mnuClearAll.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftC;
			this.m_mnuClearAll.Text = "17Clear &All Messages (SysLog && Alarm)";
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 1;
			this.menuItem1.Text = "08Clear &SysLog View";
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 2;
			this.menuItem2.Text = "09Clear &Alarm View";
			// 
			// m_mnuView
			// 
			this.m_mnuView.Index = 2;
			this.m_mnuView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.m_mnuResolution});
			this.m_mnuView.Text = "&View";
			// 
			// m_mnuResolution
			// 
			this.m_mnuResolution.Index = 0;
			this.m_mnuResolution.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.m_mnu800600,
																							 this.m_mnu1024768});
			this.m_mnuResolution.Text = "16Re&solution";
			// 
			// m_mnu800600
			// 
			this.m_mnu800600.Index = 0;
			this.m_mnu800600.Text = "11800 x 600";
			// 
			// m_mnu1024768
			// 
			this.m_mnu1024768.Index = 1;
			this.m_mnu1024768.Text = "121024 x 768";
			// 
			// m_mnuReport
			// 
			this.m_mnuReport.Index = 3;
			this.m_mnuReport.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.m_mnuSysLogEnquiry,
																						this.m_mnuAlertLogEnquiry});
			this.m_mnuReport.Text = "&Report";
			// 
			// m_mnuSysLogEnquiry
			// 
			this.m_mnuSysLogEnquiry.Index = 0;
			this.m_mnuSysLogEnquiry.Shortcut = System.Windows.Forms.Shortcut.F11;
			this.m_mnuSysLogEnquiry.Text = "06&SysLog Enquiry";
			this.m_mnuSysLogEnquiry.Click += new System.EventHandler(this.m_mnuSysLogEnquiry_Click);
			// 
			// m_mnuAlertLogEnquiry
			// 
			this.m_mnuAlertLogEnquiry.Index = 1;
			this.m_mnuAlertLogEnquiry.Shortcut = System.Windows.Forms.Shortcut.F12;
			this.m_mnuAlertLogEnquiry.Text = "07&Alarm Log Enquiry";
			this.m_mnuAlertLogEnquiry.Click += new System.EventHandler(this.m_mnuAlertLogEnquiry_Click);
			// 
			// m_mnuHelpMain
			// 
			this.m_mnuHelpMain.Index = 5;
			this.m_mnuHelpMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.m_mnuHelp,
																						  this.m_mnuAbout,
																						  this.m_mnuRegister});
			this.m_mnuHelpMain.Text = "&Help";
			// 
			// m_mnuHelp
			// 
			this.m_mnuHelp.Index = 0;
			this.m_mnuHelp.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.m_mnuHelp.Text = "13&Help";
			this.m_mnuHelp.Click += new System.EventHandler(this.m_mnuHelp_Click);
			// 
			// m_mnuAbout
			// 
			this.m_mnuAbout.Index = 1;
			this.m_mnuAbout.Text = "14&About SysLog Daemon ...";
			this.m_mnuAbout.Click += new System.EventHandler(this.m_mnuAbout_Click);
			// 
			// m_mnuRegister
			// 
			this.m_mnuRegister.Index = 2;
			this.m_mnuRegister.Text = "15&Register";
			this.m_mnuRegister.Click += new System.EventHandler(this.m_mnuRegister_Click);
			// 
			// m_PanelSplitterBottom
			// 
			this.m_PanelSplitterBottom.Controls.AddRange(new System.Windows.Forms.Control[] {
																								this.m_lstProcessView});
			this.m_PanelSplitterBottom.Location = new System.Drawing.Point(0, 280);
			this.m_PanelSplitterBottom.Name = "m_PanelSplitterBottom";
			this.m_PanelSplitterBottom.Size = new System.Drawing.Size(536, 96);
			this.m_PanelSplitterBottom.TabIndex = 6;
			// 
			// m_lstProcessView
			// 
			this.m_lstProcessView.BackColor = System.Drawing.Color.Azure;
			this.m_lstProcessView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							   this.m_colDateTime,
																							   this.m_colMsg,
																							   this.m_colAlertMethod,
																							   this.m_colReceiver,
																							   this.m_colStatus});
			this.m_lstProcessView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lstProcessView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lstProcessView.ForeColor = System.Drawing.Color.Navy;
			this.m_lstProcessView.FullRowSelect = true;
			this.m_lstProcessView.GridLines = true;
			this.m_lstProcessView.Location = new System.Drawing.Point(0, 0);
			this.m_lstProcessView.Name = "m_lstProcessView";
			this.m_lstProcessView.Size = new System.Drawing.Size(536, 96);
			this.m_lstProcessView.SmallImageList = this.m_imglistSmallNew;
			this.m_lstProcessView.TabIndex = 7;
			this.m_lstProcessView.View = System.Windows.Forms.View.Details;
			this.m_lstProcessView.DoubleClick += new System.EventHandler(this.m_lstProcessView_DoubleClick);
			// 
			// m_colDateTime
			// 
			this.m_colDateTime.Text = "DateTime";
			this.m_colDateTime.Width = 170;
			// 
			// m_colMsg
			// 
			this.m_colMsg.Text = "Message Text";
			this.m_colMsg.Width = 450;
			// 
			// m_colAlertMethod
			// 
			this.m_colAlertMethod.Text = "Alert Method";
			this.m_colAlertMethod.Width = 130;
			// 
			// m_colReceiver
			// 
			this.m_colReceiver.Text = "Alert SMS / Email / Pager / IP";
			this.m_colReceiver.Width = 180;
			// 
			// m_colStatus
			// 
			this.m_colStatus.Text = "Status";
			this.m_colStatus.Width = 80;
			// 
			// m_toolBar
			// 
			this.m_toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						 this.toolBarButton1,
																						 this.m_tbtnStart,
																						 this.m_tbtnStop,
																						 this.toolBarButton2,
																						 this.m_tbtnClear,
																						 this.toolBarButton3,
																						 this.m_tbtnSearch,
																						 this.toolBarButton4,
																						 this.m_tbtnSetup,
																						 this.m_tbtnAlarm,
																						 this.m_tbtnFilter,
																						 this.toolBarButton6,
																						 this.m_tbtnHelp,
																						 this.toolBarButton5,
																						 this.m_tbtnExit});
			this.m_toolBar.ButtonSize = new System.Drawing.Size(52, 52);
			this.m_toolBar.DropDownArrows = true;
			this.m_toolBar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_toolBar.ImageList = this.m_imglistMainNew;
			this.m_toolBar.Location = new System.Drawing.Point(0, 0);
			this.m_toolBar.Name = "m_toolBar";
			this.m_toolBar.ShowToolTips = true;
			this.m_toolBar.Size = new System.Drawing.Size(712, 58);
			this.m_toolBar.TabIndex = 8;
			this.m_toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.m_toolBar_ButtonClick);
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// m_tbtnStart
			// 
			this.m_tbtnStart.ImageIndex = 0;
			this.m_tbtnStart.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.m_tbtnStart.Text = "Start";
			// 
			// m_tbtnStop
			// 
			this.m_tbtnStop.ImageIndex = 1;
			this.m_tbtnStop.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.m_tbtnStop.Text = "Stop";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// m_tbtnClear
			// 
			this.m_tbtnClear.DropDownMenu = this.m_mnuClear;
			this.m_tbtnClear.ImageIndex = 2;
			this.m_tbtnClear.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.m_tbtnClear.Text = "Clear";
			// 
			// m_mnuClear
			// 
			this.m_mnuClear.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.m_cmnuClearCurrentAllView,
																					   this.m_cmnuClearCurrentEmailLogView,
																					   this.m_cmnuClearCurrentSysLogView});
			// 
			// m_cmnuClearCurrentAllView
			// 
			this.m_cmnuClearCurrentAllView.Index = 0;
			this.m_cmnuClearCurrentAllView.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftC;
			this.m_cmnuClearCurrentAllView.Text = "Clear All Messages (SysLog && Alarm)";
			this.m_cmnuClearCurrentAllView.Click += new System.EventHandler(this.m_cmnuClearCurrentAllView_Click);
			// 
			// m_cmnuClearCurrentEmailLogView
			// 
			this.m_cmnuClearCurrentEmailLogView.Index = 1;
			this.m_cmnuClearCurrentEmailLogView.Shortcut = System.Windows.Forms.Shortcut.F12;
			this.m_cmnuClearCurrentEmailLogView.Text = "Clear Alert View";
			this.m_cmnuClearCurrentEmailLogView.Click += new System.EventHandler(this.m_cmnuClearCurrentEmailLogView_Click);
			// 
			// m_cmnuClearCurrentSysLogView
			// 
			this.m_cmnuClearCurrentSysLogView.Index = 2;
			this.m_cmnuClearCurrentSysLogView.Text = "Clear SysLog View";
			this.m_cmnuClearCurrentSysLogView.Click += new System.EventHandler(this.m_cmnuClearCurrentSysLogView_Click_1);
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// m_tbtnSearch
			// 
			this.m_tbtnSearch.DropDownMenu = this.m_mnuSearch;
			this.m_tbtnSearch.ImageIndex = 3;
			this.m_tbtnSearch.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.m_tbtnSearch.Text = "Report";
			// 
			// m_mnuSearch
			// 
			this.m_mnuSearch.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.m_cmnuSysLogEnquiry,
																						this.m_cmnuAlertLogEnquiry});
			// 
			// m_cmnuSysLogEnquiry
			// 
			this.m_cmnuSysLogEnquiry.Index = 0;
			this.m_cmnuSysLogEnquiry.Shortcut = System.Windows.Forms.Shortcut.F11;
			this.m_cmnuSysLogEnquiry.Text = "SysLog Enquiry";
			this.m_cmnuSysLogEnquiry.Click += new System.EventHandler(this.m_cmnuSysLogEnquiry_Click);
			// 
			// m_cmnuAlertLogEnquiry
			// 
			this.m_cmnuAlertLogEnquiry.Index = 1;
			this.m_cmnuAlertLogEnquiry.Shortcut = System.Windows.Forms.Shortcut.F12;
			this.m_cmnuAlertLogEnquiry.Text = "Alert Log Enquiry";
			this.m_cmnuAlertLogEnquiry.Click += new System.EventHandler(this.m_cmnuAlertLogEnquiry_Click);
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// m_tbtnSetup
			// 
			this.m_tbtnSetup.ImageIndex = 4;
			this.m_tbtnSetup.Text = "Setup";
			// 
			// m_tbtnAlarm
			// 
			this.m_tbtnAlarm.ImageIndex = 5;
			this.m_tbtnAlarm.Text = "Alarm";
			// 
			// m_tbtnFilter
			// 
			this.m_tbtnFilter.ImageIndex = 6;
			this.m_tbtnFilter.Text = "Filter";
			// 
			// toolBarButton6
			// 
			this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// m_tbtnHelp
			// 
			this.m_tbtnHelp.ImageIndex = 7;
			this.m_tbtnHelp.Text = "Help";
			// 
			// toolBarButton5
			// 
			this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// m_tbtnExit
			// 
			this.m_tbtnExit.ImageIndex = 8;
			this.m_tbtnExit.Text = "Exit";
			// 
			// m_imglistMain
			// 
			this.m_imglistMain.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.m_imglistMain.ImageSize = new System.Drawing.Size(32, 32);
			this.m_imglistMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imglistMain.ImageStream")));
			this.m_imglistMain.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// m_statusBar
			// 
			this.m_statusBar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_statusBar.Location = new System.Drawing.Point(0, 435);
			this.m_statusBar.Name = "m_statusBar";
			this.m_statusBar.Size = new System.Drawing.Size(712, 22);
			this.m_statusBar.TabIndex = 10;
			this.m_statusBar.Text = "Version: 1.5";
			// 
			// m_PanelBanner
			// 
			this.m_PanelBanner.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.m_PicBanner});
			this.m_PanelBanner.Location = new System.Drawing.Point(0, 56);
			this.m_PanelBanner.Name = "m_PanelBanner";
			this.m_PanelBanner.Size = new System.Drawing.Size(656, 80);
			this.m_PanelBanner.TabIndex = 12;
			// 
			// m_PicBanner
			// 
			this.m_PicBanner.Image = ((System.Drawing.Image)(resources.GetObject("m_PicBanner.Image")));
			this.m_PicBanner.Location = new System.Drawing.Point(3, 0);
			this.m_PicBanner.Name = "m_PicBanner";
			this.m_PicBanner.Size = new System.Drawing.Size(1024, 70);
			this.m_PicBanner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.m_PicBanner.TabIndex = 1;
			this.m_PicBanner.TabStop = false;
			// 
			// m_notifyIcon
			// 
			this.m_notifyIcon.ContextMenu = this.m_notifyMenu;
			this.m_notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("m_notifyIcon.Icon")));
			this.m_notifyIcon.Text = "Star Syslog Daemon";
			this.m_notifyIcon.Visible = true;
			this.m_notifyIcon.DoubleClick += new System.EventHandler(this.m_notifyIcon_DoubleClick);
			this.m_notifyIcon.Click += new System.EventHandler(this.m_notifyIcon_Click);
			// 
			// m_notifyMenu
			// 
			this.m_notifyMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.m_mnuMaximize,
																						 this.m_mnuMinimize,
																						 this.m_mnuClose});
			// 
			// m_mnuMaximize
			// 
			this.m_mnuMaximize.Index = 0;
			this.m_mnuMaximize.Text = "Maximize Window";
			this.m_mnuMaximize.Click += new System.EventHandler(this.m_mnuMaximize_Click);
			// 
			// m_mnuMinimize
			// 
			this.m_mnuMinimize.Index = 1;
			this.m_mnuMinimize.Text = "Minimize Window";
			this.m_mnuMinimize.Click += new System.EventHandler(this.m_mnuMinimize_Click);
			// 
			// m_mnuClose
			// 
			this.m_mnuClose.Index = 2;
			this.m_mnuClose.Text = "Close";
			this.m_mnuClose.Click += new System.EventHandler(this.m_mnuClose_Click);
			// 
			// m_PicCompLogo
			// 
			this.m_PicCompLogo.Image = ((System.Drawing.Image)(resources.GetObject("m_PicCompLogo.Image")));
			this.m_PicCompLogo.Location = new System.Drawing.Point(544, 8);
			this.m_PicCompLogo.Name = "m_PicCompLogo";
			this.m_PicCompLogo.Size = new System.Drawing.Size(184, 40);
			this.m_PicCompLogo.TabIndex = 14;
			this.m_PicCompLogo.TabStop = false;
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(712, 457);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_PicCompLogo,
																		  this.m_PanelBanner,
																		  this.m_statusBar,
																		  this.m_toolBar,
																		  this.m_PanelSplitterBottom,
																		  this.m_PanelSplitterTop});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.Menu = this.m_MnuMain;
			this.Name = "frmMain";
			this.Text = "Star SysLog Daemon v1.5.1";
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.Resize += new System.EventHandler(this.frmMain_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.MinimumSizeChanged += new System.EventHandler(this.frmMain_MinimumSizeChanged);
			this.m_PanelSplitterTop.ResumeLayout(false);
			this.m_PanelSplitterBottom.ResumeLayout(false);
			this.m_PanelBanner.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Windows Forms requires a single-threaded apartment for dialogs and COM-based
			// controls. The message loop runs until this form closes.
			Application.Run(new frmMain());
		}

		/// <summary>
		/// Function to enable/disable menu item
		/// </summary>
		/// <param name="enabled">true / false</param>
		private void EnableMenuItem(bool enabled) 
		{
			int i;
			// Only top-level menus are switched, which also greys out their submenus. All toolbar
			// buttons are switched, separators included.
			for (i = 0; i < m_MnuMain.MenuItems.Count; i++)
				m_MnuMain.MenuItems[i].Enabled=enabled;
			for (i = 0; i < m_toolBar.Buttons.Count; i++)
				m_toolBar.Buttons[i].Enabled=enabled;
		}

		/// <summary> Function to handle window resizing </summary>
		private void ResizeWindow() 
		{
			m_PanelBanner.Top=m_toolBar.Bottom;
			m_PicBanner.Top=10;
			m_PanelSplitterTop.Top=m_toolBar.Bottom+m_PanelBanner.Height;
			m_PanelBanner.Width=this.Width-10;
			m_PanelSplitterTop.Width=this.Width;
			// Splits the space under the toolbar and banner so the syslog list gets two thirds.
			// Integer division truncates before the multiply. Example: a 732-high form with a 58
			// toolbar and an 80 banner gives (732-58-80)/3*2 = 198*2 = 396.
			m_PanelSplitterTop.Height = (this.Height-
				m_toolBar.Height-m_PanelBanner.Height  )/3*2;
			m_PanelSplitterBottom.Top=m_PanelSplitterTop.Bottom;
			// The alert panel gets the remainder minus three status-bar heights to leave room for
			// the bar and the frame. Continuing the example with a 22 status bar: 732-58-80-396-66
			// = 132.
			m_PanelSplitterBottom.Height=this.Height-
				m_toolBar.Height-m_PanelBanner.Height  -m_PanelSplitterTop.Height -
				m_statusBar.Height*3;
			m_PanelSplitterBottom.Width=this.Width;
			m_lstProcessView.Height=m_PanelSplitterBottom.Height;
			// Keeps the logo pinned 2 pixels inside the right edge whatever the width.
			m_PicCompLogo.Left=this.Width-m_PicCompLogo.Width-2;
		}

		/// <summary> Handle the load event of frmMain </summary>
		private void frmMain_Load(object sender, System.EventArgs e)
		{
			
			// Starts at the 1024 x 768 layout that the resolution menu also offers, anchored at
			// the screen's top-left corner.
			this.Width=1024;
			this.Height=732;
			this.Top=0;
			this.Left=0;

			ResizeWindow();
			// When the evaluation has expired, the menus and toolbar are disabled and the register
			// dialog is shown. If that dialog reports m_ret, the form closes. Loading still
			// continues after the dialog returns.
			if (IsExpired()) 
			{
				EnableMenuItem(false);
				frmRegister frm = new frmRegister();
				frm.Text=m_mnuRegister.Text.Replace("&","");
				frm.m_strExpireDate =strExpireDate;
				frm.ShowDialog();
				if (frm.m_ret) 
				{
					this.Close();
				}
				frm=null;
			}

			// Config must be loaded before the INI reads below, because each of them gets the file
			// path from CSysConfig.
			CSysConfig.Load();
			StringBuilder sb = new StringBuilder(1024);
			GetPrivateProfileString("Log Path","Reset","False",sb,1024,
				CSysConfig.getSysIniFilePath());
			string strResetLogPath = sb.ToString();
			sb = null;
			// The comparison is case-sensitive, so only the exact text "True" triggers the reset.
			// The reset points all three LogFile entries at the Log folder under the current
			// directory, then writes the flag back to False so it happens once.
			if (strResetLogPath=="True") 
			{
				string strLogPath = System.Environment.CurrentDirectory+"\\Log";
				if (!Directory.Exists(strLogPath)) Directory.CreateDirectory(strLogPath);

				WritePrivateProfileString("LogFile","0","System Log|"+strLogPath,CSysConfig.getSysIniFilePath());
				WritePrivateProfileString("LogFile","1","Internal Error Log|"+strLogPath,CSysConfig.getSysIniFilePath());
				WritePrivateProfileString("LogFile","2","Alarm Log|"+strLogPath,CSysConfig.getSysIniFilePath());
				WritePrivateProfileString("Log Path","Reset","False",CSysConfig.getSysIniFilePath());
			}
			
			// The Log folder fallback is used as given and is not created here. It exists only if
			// the reset branch above ran.
			sb = new StringBuilder(1024);
			GetPrivateProfileString("LogFile","1","",sb,1024,
				CSysConfig.getSysIniFilePath());
			string[] arr = sb.ToString().Split('|');
			// Each entry has the form "type|path". A missing entry, or one with no '|', and an
			// empty path fall back to the Log folder.
			string strType = arr[0], strPath = arr.Length>1 ? arr[1] : "";
			if (strPath=="") strPath = System.Environment.CurrentDirectory+"\\Log";
			// The third CLog argument tags this log. The alert log below uses "A" from LogFile/2.
			m_ErrorLog = new CLog(strPath,true,"E");
			sb=null;

			sb = new StringBuilder(1024);
			GetPrivateProfileString("LogFile","2","",sb,1024,
				CSysConfig.getSysIniFilePath());
			arr = sb.ToString().Split('|');
			strType = arr[0]; strPath = arr.Length>1 ? arr[1] : "";
			if (strPath=="") strPath = System.Environment.CurrentDirectory+"\\Log";
			m_AlertLog = new CLog(strPath,true,"A");
			sb=null;
			
			// Wait cursor covers the possibly slow worker start below and is reset at the end of
			// the method.
			this.Cursor = Cursors.WaitCursor;
			sb = new StringBuilder(1024);
			GetPrivateProfileString("General","Initial Start","Y",sb,1024,
				CSysConfig.getSysIniFilePath());
			string strInitialStart = sb.ToString();
			sb=null;
			// "Initial Start" defaults to Y when absent. On failure, Stop is disabled and its
			// toolbar button shown pressed. On success, Start is disabled and its button pressed.
			if (strInitialStart=="Y") 
			{
				if (!StartServer()) 
				{
					this.Cursor = Cursors.Default;
					MessageBox.Show("Fail to start SysLog Daemon !",this.Text);					
					myNiceMenu.mnsStop.Enabled=false;
					m_tbtnStop.Pushed=true;
				} 
				else 
				{
					myNiceMenu.mnsStart.Enabled=false;
					m_tbtnStart.Pushed=true;
				}
			} 
			else 
			{
				// Sets started for a moment so ClickPauseMenuItem skips its "already stopped"
				// message. No workers exist yet, so it only sets the menus and toolbar to the
				// stopped state.
				m_boolStarted = true;
				ClickPauseMenuItem();
				m_boolStarted = false;
				UpdateStatusBarByClick(false);
			}

			sb = new StringBuilder(1024);
			GetPrivateProfileString("General","Run as Service","Y",sb,1024,
				CSysConfig.getSysIniFilePath());
			string strRunAsService = sb.ToString();
			// "Run as Service" defaults to Y, and then the form starts hidden. It can be brought
			// back through the tray icon's double-click or its Maximize item.
			if (strRunAsService=="Y") 
			{
				this.WindowState=FormWindowState.Minimized;
				this.Visible=false;
			} 
			else 
			{
				this.WindowState=FormWindowState.Maximized;
				this.Visible=true;
			}
			sb=null;

			this.Cursor = Cursors.Default;
		}

		/// <summary> Function to update status bar after start/stop/pause status change</summary>
		private void UpdateStatusBarByClick(bool start) 
		{
			string strHostIP = "";
			// The host IP shown is the first address that DNS returns for the local host name.
			string strHostName = Dns.GetHostByName("localhost").HostName;
			IPHostEntry ipEntry = Dns.GetHostByName(strHostName);
			strHostIP = ipEntry.AddressList[0].ToString();
			StringBuilder sb = new StringBuilder(1024);
			GetPrivateProfileString("Network","Port","514",sb,1024,CSysConfig.getSysIniFilePath());
			// Port defaults to 514 when the key is absent. A non-numeric value makes int.Parse
			// throw here.
			int intListenPort = int.Parse(sb.ToString());
			sb=null;
			if (!start)
				UpdateStatusBar(strHostIP,intListenPort,"Stopped");
			else
				UpdateStatusBar(strHostIP,intListenPort,"Started");
		}

		/// <summary> Function to start the SysLog Daemon </summary>
		private bool StartServer()
		{
			try 
			{
				// Both flags change together: success sets both true, and a failed thread creation
				// sets both false. An exception clears only m_boolStarted and leaves
				// m_boolThreadCreated as it was.
				m_ErrorLog.LogEvent("Init......");
				if (CreateLogMonitorThread())
				{
					m_ErrorLog.LogEvent("Start SysLog Daemon");
					this.m_boolStarted=true;
					m_boolThreadCreated=true;
					return true;
				}
				else
				{
					this.m_boolStarted=false;
					m_boolThreadCreated=false;
					return false;
				}
			}
			catch
			{
				this.m_boolStarted=false;
				return false;
			}
		}

		/// <summary> Function to update status at bottom attribute portion of Status Bar </summary>
		public void UpdateStatusBar(string strHostIP, int intListenPort, string strStatus) 
		{
			// The monitor thread calls this too; the status bar is redrawn only on its own thread.
			if (m_statusBar.InvokeRequired)
			{
				m_statusBar.BeginInvoke((MethodInvoker)delegate { UpdateStatusBar(strHostIP, intListenPort, strStatus); });
				return;
			}
			// Rebuilds the whole text on every call, so the status word never accumulates. The
			// result looks like "Version: 1.5   SysLog Daemon at: host-IP:514 Started".
			m_statusBar.Text=versionstring;
			m_statusBar.Text=m_statusBar.Text+"   SysLog Daemon at: "+
				strHostIP+":"+intListenPort.ToString();
			m_statusBar.Text=m_statusBar.Text.Replace("Stopped","");
			m_statusBar.Text=m_statusBar.Text.Replace("Pause","");
			m_statusBar.Text=m_statusBar.Text.Trim()+" "+strStatus;
		}

		/// <summary> Function to Create Log Monitor Thread(s) for each log file type</summary>
		private bool CreateLogMonitorThread() 
		{
			try 
			{
				// A fresh array replaces any earlier one. Each non-empty LogFile entry, in the
				// form type|path, gets a worker and a thread that runs CreateIndLogMonitorThread.
				monitor = new CSysMonitorThread[ThreadCnt];
				Thread thread=null;
				for (int i=0; i<ThreadCnt; i++) 
				{
					StringBuilder sb_log_path_tmp = new StringBuilder(1024);
					GetPrivateProfileString("LogFile",i.ToString(),"",sb_log_path_tmp,1024,
						CSysConfig.getSysIniFilePath());
					// An empty INI entry leaves that slot null. The loop goes on without it, and
					// the later helpers skip null slots.
					if (sb_log_path_tmp.ToString().Length!=0) 
					{
						string[] arr = sb_log_path_tmp.ToString().Split('|');
						string strType = arr[0], strPath = arr.Length>1 ? arr[1] : "";
						if (strPath=="") strPath = System.Environment.CurrentDirectory+"\\Log";

						monitor[i] = new CSysMonitorThread(i,strPath,this);
						thread = new Thread(new ThreadStart(monitor[i].CreateIndLogMonitorThread));
						thread.Start();
						// Each worker has one second before its boolSuccess is read. If the flag
						// is still false, the method returns false at once and later indexes get
						// no worker.
						Thread.Sleep(1000);
						if (!monitor[i].boolSuccess) return false;
					}
					sb_log_path_tmp=null;
				}
				// The Start item's check mark is set only when every non-empty entry has started.
				this.m_mnuStart.Checked=true;
				return true;
			} 
			catch (Exception ex) 
			{
				MessageBox.Show(ex.ToString(),this.Text);
				return false;
			}
		}

		/// <summary> Event handler when Log File Setup menu item clicked</summary>
		private void m_mnuLogFileSetup_Click(object sender, System.EventArgs e) 
		{
			ClickLogFileSetupMenuItem();
		}

		/// <summary> handle the clicking of Log File Setup menu item</summary>
		private void ClickLogFileSetupMenuItem() 
		{
			// Each of the helpers below opens its dialog modally, so the main window is blocked
			// until the dialog closes. The caption comes from the menu text with '&' removed.
			this.Cursor=Cursors.WaitCursor;
			frmGeneralSetup frm = new frmGeneralSetup();
			frm.Text=m_mnuLogFileSetup.Text.Replace("&","");
			frm.ShowDialog();
			frm=null;
			this.Cursor=Cursors.Default;
		}

		/// <summary> Event handler when Email Setup menu item clicked</summary>
		private void m_mnuEmailSetup_Click(object sender, System.EventArgs e) 
		{
			ClickEmailSetupMenuItem();
		}

		/// <summary> Handle the clicking of Email Setup menu item</summary>
		private void ClickEmailSetupMenuItem() 
		{
			this.Cursor=Cursors.WaitCursor;
			frmEmailDetail frm = new frmEmailDetail();
			// The e-mail dialog gets a reference back to this form.
			frm.m_frmMain=this;
			frm.Text=m_mnuEmailSetup.Text.Replace("&","");
			frm.ShowDialog();
			frm=null;
			this.Cursor=Cursors.Default;
		}

		/// <summary> Event handler when Start menu item and start button clicked</summary>
		private void m_mnuStart_Click(object sender, System.EventArgs e) 
		{
			ClickStartMenuItem();
		}

		/// <summary> Handle the clicking of Satrt menu item and start button</summary>
		private void ClickStartMenuItem() 
		{
			
			this.Cursor=Cursors.WaitCursor;
			// A second Start is refused while running. It is accepted after a pause, because
			// pausing clears m_boolStarted.
			if (m_boolStarted) 
			{
				this.Cursor=Cursors.Default;
				MessageBox.Show("SysLog Daemon is already started !",this.Text);
				return;
			}
			// Threads are created only on the first start. Later starts skip StartServer and go
			// straight to resuming the existing workers.
			if (!m_boolThreadCreated && !StartServer()) 
			{
				this.Cursor=Cursors.Default;
				m_boolStarted=false;
				myNiceMenu.mnsStop.Enabled=false;
				myNiceMenu.mnsStart.Enabled=true;
                				m_tbtnStart.Pushed=false;
				m_tbtnStop.Pushed=true;
				MessageBox.Show("Fail to start SysLog Daemon !",this.Text);
				return;
			} 
			// Resume runs after a fresh StartServer as well as after a pause, and one resume event
			// is logged per worker.
			for (int i=0; i<ThreadCnt; i++)
				if (monitor[i] != null)	
				{
					monitor[i].ResumeIndLogMonitorThread();
					m_ErrorLog.LogEvent("Resume SysLog Daemon");
					m_mnuStart.Enabled=true;
				}
			m_boolStarted=true;
			myNiceMenu.mnsStop.Enabled=true;
			myNiceMenu.mnsStart.Enabled=false;
            			m_tbtnStart.Pushed=true;
			m_tbtnStop.Pushed=false;
			UpdateStatusBarByClick(true);
			this.Cursor=Cursors.Default;
		}

		/// <summary> Function to update server status state</summary>
		private void UpdateSvrStatusFncItem(bool boolStart, bool boolStop, bool boolPause) 
		{
			m_mnuStart.Checked=boolStart;
			m_mnuPause.Checked=boolPause;
		}

		/// <summary> Event handler when Stop menu item and start button clicked</summary>
		private void m_mnuStop_Click(object sender, System.EventArgs e) 
		{
			this.Cursor=Cursors.WaitCursor;
			if (!StopServer()) 
			{
				this.Cursor=Cursors.Default;
				MessageBox.Show("Fail to stop SysLog Daemon !",this.Text);
				return;
			}
			m_statusBar.Text=m_statusBar.Text.Replace("Started","");
			m_statusBar.Text=m_statusBar.Text.Replace("Pause","");
			m_statusBar.Text=m_statusBar.Text+"Stopped";
			
			UpdateSvrStatusFncItem(false,true,false);
		}

		/// <summary> Function to stop the SysLog Daemon </summary>
		private bool StopServer() 
		{
			// Each live worker is stopped and its slot cleared. m_boolThreadCreated is left
			// unchanged.
			if (m_boolThreadCreated) 
			{
				
				for (int i=0; i<ThreadCnt; i++)
					if (monitor[i] != null) 
					{
						monitor[i].StopIndLogMonitorThread(); 
						monitor[i]=null;
						m_ErrorLog.LogEvent("Stop SysLog Daemon");
					} 
			}
			
			m_boolStarted=false; 
			
			// Hides the tray icon so it does not stay behind after the form goes away.
			m_notifyIcon.Visible=false;
            
			// Ends every running process whose name is SysLogMgr, then reports success in every
			// case.
			Process[] myProcesses = Process.GetProcesses();
            for (int i = 0; i < myProcesses.Length; i++) 
			{
				if (myProcesses[i].ProcessName=="SysLogMgr")
				{
					myProcesses[i].Kill();
				}
			}
			return true;
		}

		/// <summary> Function to add new item at syslog log view </summary>
		public void AddSysLogItem(string strTimeStamp, string strSwitchName, string strFacility, 
			string strSeverity,string strMenmonic, string strDesc) 
		{
			// New rows are inserted at index 0, so the newest entry is always at the top. Columns
			// follow the designer order: time, host, facility, severity, mnemonic (zero width) and
			// description.
			ListViewItem item = m_lstViewRight.Items.Insert(0,strTimeStamp);
			item.SubItems.Add(strSwitchName);
			item.SubItems.Add(strFacility);
			item.SubItems.Add(strSeverity);
			item.SubItems.Add(strMenmonic);
			item.SubItems.Add(strDesc);
			// The colour depends on the row count after insertion: even gives Khaki, odd gives
			// LemonChiffon. The first row, with count 1, is LemonChiffon and the second is Khaki.
			if (m_lstViewRight.Items.Count == (m_lstViewRight.Items.Count/2)*2)
				item.BackColor=Color.Khaki;
			else
				item.BackColor=Color.LemonChiffon;
			item.ImageIndex=3;
		}

		/// <summary> Function to add new item at alarm log view </summary>
		public void AddProcessLog(string strDateTime,string strText,
			string strChannel,string strReceiver,string strStatus) 
		{
			ListViewItem item = m_lstProcessView.Items.Insert(0,strDateTime);
			item.SubItems.Add(strText);
			item.SubItems.Add(strChannel);
			item.SubItems.Add(strReceiver);
			item.SubItems.Add(strStatus);
			if (m_lstProcessView.Items.Count == (m_lstProcessView.Items.Count/2)*2)
				item.BackColor=Color.Khaki;
			else
				item.BackColor=Color.LemonChiffon;
			item.ImageIndex=3;
			string strContent = strDateTime+","+strText+","+strChannel+","+strReceiver+","+strStatus;
			// Besides the on-screen row, the record is appended to the alert log as
			// date,text,channel,receiver,status. A comma inside any field is not escaped.
			m_AlertLog.WriteLine(strContent);
		}

		/// <summary> Event handler when application is closing </summary>
		private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			
			// Closing the form, by any route, stops the workers through StopServer.
			StopServer();
		}

		/// <summary> Event handler when alert setup menu item is clicked </summary>
		private void m_mnuAlertSetup_Click(object sender, System.EventArgs e) 
		{
			ClickAlertSetupMenuItem();
		}

		/// <summary> Handle the clicking of Alert Setup menu item </summary>
		private void ClickAlertSetupMenuItem() 
		{
			this.Cursor=Cursors.WaitCursor;
			frmAlertDefineSetup frm = new frmAlertDefineSetup();
			frm.Text=m_mnuAlertSetup.Text.Replace("&","");
			frm.ShowDialog();
			frm=null;this.Cursor=Cursors.Default;
		}

		/// <summary> Handle the clicking of Clear debugging view menu item </summary>
		private void ClickClearAllLogViewMenuItem() 
		{
			// The three clear helpers ask for Yes before clearing and only empty the on-screen
			// lists. The log files are left untouched.
			if (MessageBox.Show("Are you sure ?",this.Text,MessageBoxButtons.YesNo)==DialogResult.Yes) 
			{
				m_lstViewRight.Items.Clear();
				m_lstProcessView.Items.Clear();
			}
		}

		/// <summary> Handle the clicking of Clear debugging view menu item </summary>
		private void ClickClearSysLogViewMenuItem() 
		{
			if (MessageBox.Show("Are you sure ?",this.Text,MessageBoxButtons.YesNo)==DialogResult.Yes) 
			{
				m_lstViewRight.Items.Clear();
			}
		}

		/// <summary> Event handler when Clear alarm view menu item is clicked </summary>
		private void m_mnuClearCurrentEmailLogView_Click(object sender, System.EventArgs e) 
		{
			ClickClearEmailLogViewMenuItem();
		}

		/// <summary> Handle the clicking of Clear alarm view menu item </summary>
		private void ClickClearEmailLogViewMenuItem() 
		{
			if (MessageBox.Show("Are you sure ?",this.Text,MessageBoxButtons.YesNo)==DialogResult.Yes) 
			{
				m_lstProcessView.Items.Clear();
			}
		}

		/// <summary> Event handler when Pause menu item is clicked </summary>
		private void m_mnuSuspend_Click(object sender, System.EventArgs e) 
		{
			ClickPauseMenuItem();
		}

		private void ClickPauseMenuItem() 
		{
			// Pausing while not started shows the stopped state again and a message, and changes
			// nothing else.
			if (!m_boolStarted) 
			{
				myNiceMenu.mnsStop.Enabled=false;
				myNiceMenu.mnsStart.Enabled=true;
				m_tbtnStart.Pushed=false;
				m_tbtnStop.Pushed=true;
				MessageBox.Show("Server is already stopped !",this.Text);
				return;
			}
			// Each live worker is paused rather than stopped, so a later Start can resume it. The
			// Pause menu item is disabled after the first worker pauses.
			if (m_boolThreadCreated) 
			{
				for (int i=0; i<ThreadCnt; i++)
					if (monitor[i] != null) 
					{
						monitor[i].PauseIndLogMonitorThread();	
						m_ErrorLog.LogEvent("Pause SysLog Daemon");
						m_mnuPause.Enabled=false;
						// m_boolStarted is cleared only inside the loop. With no live workers it
						// stays true, although the buttons below still show stopped.
						m_boolStarted=false;
					}
			}
			myNiceMenu.mnsStop.Enabled=false;
			myNiceMenu.mnsStart.Enabled=true;
			m_tbtnStart.Pushed=false;
			m_tbtnStop.Pushed=true;
			// Rewrites the status bar with "Stopped", which also covers a pause.
			UpdateStatusBarByClick(false);
		}

		/// <summary> Event handler when SysLog Enquiry menu item is clicked </summary>
		private void m_mnuSysLogEnquiry_Click(object sender, System.EventArgs e) 
		{
			ClickSysLogEnquiryMenuItem();
		}

		/// <summary> Handle the clicking of SysLog Enquiry menu item </summary>
		private void ClickSysLogEnquiryMenuItem() 
		{
			this.Cursor=Cursors.WaitCursor;
			frmLogEnquiry frm = new frmLogEnquiry();
			frm.Text=m_mnuSysLogEnquiry.Text.Replace("&","");
			frm.ShowDialog();
			frm=null;
			this.Cursor=Cursors.Default;
		}

		/// <summary> Event handler when Email Log Enquiry menu item is clicked </summary>
		private void m_mnuAlertLogEnquiry_Click(object sender, System.EventArgs e) 
		{
			ClickAlertLogEnquiryMenuItem();
		}

		/// <summary> Handle the clicking of Alert Log Enquiry menu item </summary>
		private void ClickAlertLogEnquiryMenuItem() 
		{
			this.Cursor=Cursors.WaitCursor;
			frmAlertLogEnquirycs frm = new frmAlertLogEnquirycs();
			frm.Text=m_mnuAlertLogEnquiry.Text.Replace("&","");
			frm.ShowDialog();
			frm=null;
			this.Cursor=Cursors.Default;
		}

		/// <summary> Event Handler when SysLog debugging view is clicked </summary>
		private void m_lstViewRight_DoubleClick(object sender, System.EventArgs e)
		{
			// Opens the detail dialog for the first selected row. Column 4, the hidden mnemonic,
			// is not passed on; the description is taken from column 5.
			ListViewItem item = m_lstViewRight.SelectedItems[0];
			frmSysLogMsgDetail frm = new frmSysLogMsgDetail();
			frm.DateTime=item.Text;
			frm.Host=item.SubItems[1].Text;
			frm.Facility=item.SubItems[2].Text;
			frm.Severity=item.SubItems[3].Text;
			frm.Description=item.SubItems[5].Text;
			frm.ShowDialog();
		}

		/// <summary> Event Handler when alert view is clicked </summary>
		private void m_lstProcessView_DoubleClick(object sender, System.EventArgs e) 
		{
			// Columns 1 to 4 match the order in which AddProcessLog adds the subitems.
			ListViewItem item = m_lstProcessView.SelectedItems[0];
			frmAlertLogDetail frm = new frmAlertLogDetail();
			frm.DateTime=item.Text;
			frm.Message=item.SubItems[1].Text;
			frm.AlertMethod=item.SubItems[2].Text;
			frm.Receiver=item.SubItems[3].Text;
			frm.Status=item.SubItems[4].Text;
			frm.ShowDialog();
		}

		/// <summary> Event Handler when Exit menu item is clicked</summary>
		private void m_mnuExit_Click(object sender, System.EventArgs e) 
		{
			ClickExitMenuItem();
		}

		/// <summary> Handle the clicking of Exit menu item </summary>
		private void ClickExitMenuItem() 
		{
			// Workers are stopped before Close. Close then calls StopServer once more through
			// frmMain_Closing.
			ClickStopMenuItem();
			this.Close();
		}

		private void ClickStopMenuItem() 
		{
			if (!StopServer()) 
			{
				MessageBox.Show("Fail to stop SysLog Daemon !",this.Text);
			} 
		}

        
		/// <summary> Event Handler when toolbar button is clicked</summary>
		private void m_toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Buttons are told apart by their Text, so renaming a button's caption silently stops
			// its action.
			switch (e.Button.Text) 
			{
				case "Start":
					ClickStartMenuItem();
					break;
				// The Stop button pauses the workers, so a later Start resumes them rather than
				// recreating them.
				case "Stop":
                    				ClickPauseMenuItem();
					break;
				case "Setup":
					ClickLogFileSetupMenuItem();
					break;
				case "Alarm":
					ClickEmailSetupMenuItem();
					break;
				case "Filter":
					ClickAlertSetupMenuItem();
					break;
				case "Exit":
					ClickExitMenuItem();
					break;
				case "About":
					ClickAboutMenuItem();
					break;
				case "Help":
					ClickHelpMenuItem();
					break;
			}
		}

		/// <summary> Event handler when register menu item is clicked</summary>
		private void m_mnuRegister_Click(object sender, System.EventArgs e) 
		{
			ClickRegisterMenuItem();
		}

		/// <summary> Function to handle register menu item clicking </summary>
		private void ClickRegisterMenuItem() 
		{
			this.Cursor=Cursors.WaitCursor;
			frmRegister frm = new frmRegister();
			frm.Text=m_mnuRegister.Text.Replace("&","");
			frm.m_strExpireDate =strExpireDate;
			frm.ShowDialog();
			// When the register dialog reports m_ret, this form closes as well.
			if (frm.m_ret)
				this.Close();
			frm=null;
			this.Cursor=Cursors.Default;
		}

		/// <summary> Function to check if product expired </summary>
		[System.Runtime.InteropServices.ComRegisterFunctionAttribute]
		private bool IsExpired()
		{
			Microsoft.Win32.RegistryKey LocalM,LocalM1,LocalM2;
			LocalM=Microsoft.Win32.Registry.LocalMachine;
			// Reads the stored date from a subkey under HKEY_LOCAL_MACHINE\SOFTWARE. SOFTWARE is
			// opened with write access.
			LocalM1=LocalM.OpenSubKey("SOFTWARE",true);
			LocalM2=LocalM1.OpenSubKey("Star");
			strExpireDate=LocalM2.GetValue("zzz").ToString();

			// Unless the stored value equals this fixed string, it is read as yyyyMMdd and the
			// evaluation period is checked. For that one value, no date check runs at all.
			if (strExpireDate!="99999999") 
			{
				DateTime dt = new DateTime(int.Parse(strExpireDate.Substring(0,4)),
					int.Parse(strExpireDate.Substring(4,2)),int.Parse(strExpireDate.Substring(6,2)));
				// The copy expires 30 days after the stored date. Example: 20240105 becomes
				// 20240204.
				dt=dt.AddDays(30);
				strExpireDate=dt.ToString("yyyyMMdd");
				// Plain string comparison works because both sides are fixed-width yyyyMMdd. The
				// copy counts as expired only after the expiry day itself has passed.
				if (strExpireDate.CompareTo(DateTime.Now.ToString("yyyyMMdd"))<0)
				{
					LocalM2.Close();
					LocalM1.Close();
					LocalM.Close();
				
					MessageBox.Show("Evaluation Copy of the System has already expired !",this.Text);
					m_boolExpire=true;
					return true;
				} 
				else
				{
					// The days remaining are worked out from day-of-year values, adding 365 when
					// the expiry falls in the next year. Example: expiry on day 10 and today day
					// 360 gives 10+365-360 = 15. Either branch shows the count.
					int intExpireDay = dt.DayOfYear;
					int intNowDay = DateTime.Now.DayOfYear;
					if (intExpireDay < intNowDay)
						intExpireDay = intExpireDay+365;

					int intDayRemain = intExpireDay - intNowDay;
					if (intDayRemain==1) 
					{
						MessageBox.Show(intDayRemain.ToString()+" day remain for this evaluation copy of SysLog Daemon !",this.Text);
					} 
					else 
					{
						MessageBox.Show(intDayRemain.ToString()+" day remain for this evaluation copy of SysLog Daemon !",this.Text);
					}
				}
			}
			
			LocalM2.Close();
			LocalM1.Close();
			LocalM.Close();
			m_boolExpire=false;
			return false;
		}

		private void m_mnuAbout_Click(object sender, System.EventArgs e) 
		{
			// Maps menu text with '&' removed to an action number. NiceMenu hands every main-menu
			// click to this handler, so a key must match the clicked item's text exactly.
			Hashtable hash = new Hashtable(34);
			hash.Add("Start",0);
			hash.Add("Stop",1);
			hash.Add("Exit",2);
			hash.Add("Help",3);
			hash.Add("Setup",4);
			hash.Add("Alarm",5);
			hash.Add("Filter",6);
			hash.Add("About SysLog Daemon ...",7);
			hash.Add("Register",8);
			// The designer text "SysLog && Alarm" loses both ampersands, which leaves two spaces
			// between the words, so the key carries two spaces.
			hash.Add("Clear All Messages (SysLog  Alarm)",9);
			hash.Add("Clear SysLog View",10);
			hash.Add("Clear Alarm View",11);
			hash.Add("SysLog Enquiry",12);
			hash.Add("Alarm Log Enquiry",13);
			hash.Add("800 x 600",14);
			hash.Add("1024 x 768",15);
			
			// The sender is cast to NiceMenu, so this handler works only when NiceMenu raises the
			// click.
			NiceMenu nmnu=(NiceMenu) sender ;
			string strMenuText = nmnu.Text.Replace("&","");
			// Text with no entry in the table, such as a top-level menu caption, is ignored.
			if (hash[strMenuText]==null) return;
			switch((int) hash[strMenuText]) 
			{
				case 0:
					ClickStartMenuItem();
					break;
				case 1:
					ClickPauseMenuItem();
					break;
				case 2:
					ClickExitMenuItem();
					break;
				case 3:
					ClickHelpMenuItem();
					break;
				case 4:
					ClickLogFileSetupMenuItem();
					break;
				case 5:
					ClickEmailSetupMenuItem();
					break;
				case 6:
					ClickAlertSetupMenuItem();
					break;
				case 7:
					ClickAboutMenuItem();
					break;
				case 8:
					ClickRegisterMenuItem();
					break;
				case 9:
					ClickClearAllLogViewMenuItem();
					break;
				case 10:
					ClickClearSysLogViewMenuItem();
					break;
				case 11:
					ClickClearEmailLogViewMenuItem();
					break;
				case 12:
					ClickSysLogEnquiryMenuItem();
					break;
				case 13:
					ClickAlertLogEnquiryMenuItem();
					break;
				// Switches to an 800 x 566 window at the top-left corner and redoes the panel
				// layout. The case below does the same at 1024 x 732, which matches the size used
				// at load.
				case 14:
					this.Width=800;
					this.Height=566;
					this.WindowState=FormWindowState.Normal;
					this.Top=0;
					this.Left=0;
					ResizeWindow();
					break;
				case 15:
					this.Width=1024;
					this.Height=732;
					this.WindowState=FormWindowState.Normal;
					this.Top=0;
					this.Left=0;
					ResizeWindow();
					break;
			
			}
		}

		/// <summary> Function to handling about menu item click</summary>
		private void ClickAboutMenuItem() 
		{
			this.Cursor=Cursors.WaitCursor;
			frmAbout frm = new frmAbout();
			frm.Text=m_mnuAbout.Text.Replace("&","");
			frm.ShowDialog();
			frm=null;
			this.Cursor=Cursors.Default;
		}

		/// <summary> Event handler when clear SysLog Log View is clicked at context menu</summary>
		private void m_cmnuClearCurrentSysLogView_Click(object sender, System.EventArgs e)
		{
			ClickClearSysLogViewMenuItem();
		}

		/// <summary> Event handler when clear Alarm View is clicked at context menu</summary>
		private void m_cmnuClearCurrentEmailLogView_Click(object sender, System.EventArgs e)
		{
			ClickClearEmailLogViewMenuItem();
		}

		/// <summary> Event handler when SysLog Enquiry is clicked at context menu</summary>
		private void m_cmnuSysLogEnquiry_Click(object sender, System.EventArgs e)
		{
			ClickSysLogEnquiryMenuItem();
		}

		/// <summary> Event handler when Alert Log Enquiry is clicked at context menu</summary>
		private void m_cmnuAlertLogEnquiry_Click(object sender, System.EventArgs e)
		{
			ClickAlertLogEnquiryMenuItem();
		}

		/// <summary> Event handler when Help menu item is clicked</summary>
		private void m_mnuHelp_Click(object sender, System.EventArgs e) 
		{
			ClickHelpMenuItem();
		}

		/// <summary> Handle the clicking of Help menu item</summary>
		private void ClickHelpMenuItem() 
		{
			string HelpFile = System.Environment.CurrentDirectory+
				"\\Help\\SysLogDaemon.hlp";
			// The help file path is relative to the current directory, the same base the Log
			// folder uses.
			Help.ShowHelp(this, HelpFile,HelpNavigator.TableOfContents,0);
		}

		/// <summary> Event handler for double click at notify icon</summary>
		private void m_notifyIcon_DoubleClick(object sender, System.EventArgs e) 
		{
			// Double-clicking the tray icon is the way back from the hidden state set by
			// minimizing or by service mode.
			this.Visible=true;
			this.WindowState=FormWindowState.Maximized;
		}

		/// <summary> Event handler when minimum size changed</summary>
		private void frmMain_MinimumSizeChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary> Event handler when form resized</summary>
		private void frmMain_Resize(object sender, System.EventArgs e)
		{
			// Minimizing hides the form completely, leaving only the tray icon. Any other size
			// change lays out the panels again.
			if (this.WindowState==FormWindowState.Minimized) 
			{
				this.Visible=false;
			} 
			else
			{
				ResizeWindow();
			}
		}

		private void m_cmnuClearCurrentAllView_Click(object sender, System.EventArgs e) 
		{
			ClickClearAllLogViewMenuItem();
		}

		private void m_cmnuClearCurrentSysLogView_Click_1(object sender, System.EventArgs e) 
		{
		    ClickClearSysLogViewMenuItem();
		}

		private void m_mnuOperation_Click(object sender, System.EventArgs e) 
		{
		}

		private void m_notifyIcon_Click(object sender, System.EventArgs e)
		{
            m_notifyIcon.ContextMenu.GetContextMenu();
		}

		private void m_mnuMaximize_Click(object sender, System.EventArgs e) 
		{
			// Tray menu item: shows the form maximized. Minimize below hides it again.
			this.WindowState=FormWindowState.Maximized;
			this.Visible=true;
		}

		private void m_mnuMinimize_Click(object sender, System.EventArgs e) 
		{
			this.WindowState=FormWindowState.Minimized;
			this.Visible=false;
		}

		private void m_mnuClose_Click(object sender, System.EventArgs e) 
		{
			// The tray Close item goes through the same stop-and-close path as the Exit menu item.
			ClickExitMenuItem();
		}

	}	// end of frmMain
}	// end of namespace
