/*
 * Holds the main sync window and a plain-text log appended beside the executable. FormLoad passes
 * a user ID and password to XmlConnData, hands it to SetXmlConn, copies DataAccess.Con into the
 * form's own SqlConnection and calls P_Settings. P_Settings then runs RefreshStatus, LoadSettings,
 * CheckUpdates and StartSync in that order, moving both progress bars to 10, 20 and finally 100.
 * StartSync copies one database value into the local P001 INI file only when it differs, and each
 * write is also appended to the log.
 */
using System;
using MgtLog;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;
using System.Net;
using System.Configuration;

namespace MgtLog
{

    /// <summary>
    /// Used to hold a generic LogDetail instance
    /// </summary>
    partial class LogDetail
    {

        /// <summary>
        /// The file to log the information in.
        /// </summary>
        private string logFile;


        /// <summary>
        /// Initializes a new instance of the <see cref="LogDetail"/> class.
        /// </summary>
        /// <param name="strFileName">Name of the STR file.</param>
        public LogDetail(string strFileName)
        {
            logFile = strFileName;
            // CreateText returns an open writer, disposed at once so the new empty file is not
            // left locked for later appends and reads.
            if (!File.Exists(logFile))
            {
                File.CreateText(logFile).Dispose();
            }

        }
        /// <summary>
        /// Opens the file for appending and writes the string given, to the end
        /// of the log.
        /// </summary>
        public void WriteErrorLog(string strToWrite)
        {
            try
            {
                // The using block closes the file after each entry, so nothing stays open between
                // writes; an IOException is swallowed and never reaches the caller.
                using (StreamWriter logWriter = File.AppendText(logFile))
                {
                    WriteLogEntry(strToWrite, logWriter);
                }
            }
            catch (IOException)
            {
            }


        }
        /// <summary>
        /// Returns the log of the file currently being used.
        /// </summary>
        public string ViewLog()
        {
            using (StreamReader logReader = File.OpenText(logFile))
            {
                return logReader.ReadToEnd();
            }
        }
        /// <summary>
        /// Counts the lines in the log for working with application-specific
        /// backup methods
        /// </summary>
        public int CountLogRecords()
        {
            using (StreamReader logReader = new StreamReader(logFile))
            {
                int iLines = 0;
                // Counting by ReadLine means a last line without a trailing newline still counts
                // once, and an empty file gives 0.
                while (logReader.ReadLine() != null)
                {
                    iLines++;
                }
                return iLines;
            }
        }	
    }
}

namespace BlendSync
{

public partial class FormBlendSync : Form
{
#region "Defination Section"
public string Con;
public string AppVers;
public string VersDate;
public string pMainPath;
public string pKillApp;
public string mFileName;
public string MachineID;
public string IPAddress;
    IniFile iMainP001;
    IniFile iMainM002;
WebClient MywebClient;         //Used to access WebResource and download file from internet
Stopwatch sw = new Stopwatch();  //Used to calulate time taken to download file
/// <summary>
/// The log path is the executable path with its extension swapped, e.g. Sync.exe gives Sync.log in
/// the same folder; building the form creates that file if it is absent.
/// </summary>
LogDetail objlog = new LogDetail(Path.ChangeExtension(Application.ExecutablePath, "log"));
string F_SettingPath;
string F_VideoStr;
string F_DriveL;
string F_DDrive;
string F_DDrivePath;
SqlConnection cn;
SqlCommand cmd;
Links objLink = new Links();
#endregion

private System.ComponentModel.IContainer components;
private ProgressBar progressBar1;
private Label label1;
private SplitContainer splitContainer1;
private Button button1;
private Label label2;
private Panel panel3;
private Panel panel2;
private Panel panel1;
private Panel panel4;
private Button button2;
private SmoothProgressBar.SmoothProgressBar smoothProgressBar1;

    public FormBlendSync()
    {
        InitializeComponent();
        AppVers = GetType().Assembly.GetName().Version.ToString(2);
        VersDate = File.GetLastWriteTime(GetType().Assembly.Location).ToShortDateString();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)) { components.Dispose(); }
        base.Dispose(disposing);
    }
#region "Functions"

/// <summary>
/// Any exception that escapes setup, including one from LoadSettings or CheckUpdates inside
/// P_Settings, ends the application.
/// </summary>
private void FormLoad(object sender, EventArgs e)
{
	try
	{
	XmlConnData cndata = new XmlConnData("DataConnection", true);
	cndata.XUserID("ess2@");
	cndata.XPWD("BoaM7VS13@ess");
	LibBlendSync.MyData.SetXmlConn(cndata);
	// The string is copied once, so GetData keeps using this value even if DataAccess.Con changes
	// later.
	Con = DataAccess.Con;
	cn = new SqlConnection(Con);
	this.Text = base.ProductName;
	P_Settings();
	}
	catch
	{
		Application.Exit();
	}
}

public void WriteFileP001(string xVal)
{
	// A new IniFile is built on F_DDrive per call, so the path LoadSettings read from config is
	// picked up at the time of the write.
	iMainM002 = new IniFile(F_DDrive + "");
	iMainM002.IniWriteValue("", "", xVal);
	objlog.WriteErrorLog("" + xVal);
}

public string ReadFileP001()
{
	iMainM002 = new IniFile(F_DDrive + "");
	return iMainM002.IniReadValue("", "", 200, "");
}

/// <summary>
/// Both strings are parsed as doubles with the current culture's number format and compared as
/// numbers, e.g. "1.5" against "1.4" gives 1, and "1.10" against "1.9" gives -1 because 1.1 is less
/// than 1.9; text that is not a number throws FormatException.
/// </summary>
public static int CompareVersion(string xVers1, string xVers2)
{
	double dVers1 = Convert.ToDouble(xVers1.Trim());
	double dVers2 = Convert.ToDouble(xVers2.Trim());
	if (dVers1 > dVers2) return 1;
	if (dVers1 < dVers2) return -1;
	return 0;
}

/// <summary>
/// Same comparison as CompareVersion, but xL is parsed without trimming.
/// </summary>
public static int CompareVersionNumber(string xL, string xVers)
{
	double dVers1 = Convert.ToDouble(xL);
	double dVers2 = Convert.ToDouble(xVers.Trim());
	if (dVers1 > dVers2) return 1;
	if (dVers1 < dVers2) return -1;
	return 0;
}

private void FormBlendSync_Resize(object sender, EventArgs e)
{
}

private void FormBlendSync_FormClosing(object sender, FormClosingEventArgs e)
{
}

private void notifyIcon1_DoubleClick(object sender, EventArgs e)
{
	this.WindowState = FormWindowState.Normal;
	this.ShowInTaskbar = true;
	notifyIcon1.Visible = false;
}

/// <summary>
/// Close is marshalled to the UI thread when called from another thread, since WinForms controls
/// may only be used on the thread that created them.
/// </summary>
private void button1_Click(object sender, EventArgs e)
{
	if (this.InvokeRequired)
		this.Invoke(new MethodInvoker(delegate { this.Close(); }));
	else
		this.Close();
}

private void label1_Click(object sender, EventArgs e)
{
}

/// <summary>
/// Shows a one-pixel border while the button has focus; it works through sender, so any Button
/// wired to it gets the same effect.
/// </summary>
private void button1_Enter(object sender, EventArgs e)
{
	Button btn = sender as Button;
	btn.FlatAppearance.BorderSize = 1;
}

private void button1_Leave(object sender, EventArgs e)
{
	Button btn = sender as Button;
	btn.FlatAppearance.BorderSize = 0;
}

/// <summary>
/// Runs one query on the form's cn with an 800-second timeout and returns all result sets; the
/// finally closes the connection whether Fill succeeds or throws.
/// </summary>
private DataSet GetData(string strQuery)
{
	DataSet dsReturn = new DataSet();
	SqlDataAdapter adp = new SqlDataAdapter();
	if (cn.State == ConnectionState.Open) cn.Close();
	cn.Open();
	cmd = new SqlCommand(strQuery, cn);
	if (cn.State == ConnectionState.Open) cn.Close();
	cn.Open();
	cmd.CommandTimeout = 800;
	adp.SelectCommand = cmd;
	try { adp.Fill(dsReturn); }
	finally { cn.Close(); }
	return dsReturn;
}

private void ShowMessage(string xMsg)
{
	ShowMessage(xMsg, "");
}

private void P_Settings()
{
	objLink.Init(VersDate);
	smoothProgressBar1.Minimum = progressBar1.Minimum = 0;
	smoothProgressBar1.Maximum = progressBar1.Maximum = 100;
	RefreshStatus();
	LoadSettings();
	smoothProgressBar1.Value = progressBar1.Value = 10;
	CheckUpdates();
	smoothProgressBar1.Value = progressBar1.Value = 20;
	StartSync();
}

private void timer1_Tick(object sender, EventArgs e)
{
	RefreshStatus();
}

private void ShowMessage(string xMsg, string xNo)
{
	frmAlerts frm = new frmAlerts();
	frm.Alert_Msg = xMsg;
	frm.Alert_No = xNo;
	frm.ShowDialog();
}

/// <summary>
/// Also run on each timer1 tick, so the label follows changes to the P001 file made by other
/// writers.
/// </summary>
private void RefreshStatus()
{
	label1.Text = ReadFileP001();
}

/// <summary>
/// If the registration INI holds no machine ID, frmRegNo is shown modally and the value is read
/// again after it closes; frmRegNo exits the application when cancelled, so on return MachineID
/// holds whatever was saved, which can still be empty if an empty code was submitted.
/// </summary>
private void LoadSettings()
{
	F_DDrive = ConfigurationManager.AppSettings["P001File"];
	F_DDrivePath = ConfigurationManager.AppSettings["StorePath"];
	F_SettingPath = ConfigurationManager.AppSettings["RegFile"];
	MachineID = new IniFile(F_SettingPath).IniReadValue("", "", 200, "");
	if (MachineID == "")
	{
		frmRegNo frm = new frmRegNo();
		frm.PR_Project = F_SettingPath;
		frm.ShowDialog();
		MachineID = new IniFile(F_SettingPath).IniReadValue("", "", 200, "");
	}
}

/// <summary>
/// Only WebException is caught, so a network failure skips the update check; any other exception
/// propagates to FormLoad's catch.
/// </summary>
private void CheckUpdates()
{
	string xVers;
	try
	{
		using (MywebClient = new WebClient())
			xVers = MywebClient.DownloadString(objLink.VersionLink).Trim();
	}
	catch (WebException)
	{
		return;
	}
	// The download is offered only when the remote version is strictly higher, e.g. remote "1.5"
	// against AppVers "1.4".
	if (CompareVersion(xVers, AppVers) > 0)
	{
		frmDownload frm = new frmDownload();
		frm.URl = objLink.FileLink(xVers);
		frm.StorePath = F_DDrivePath;
		frm.ShowDialog();
	}
}

private void StartSync()
{
	try
	{
		// Takes the first column of the first row of the first table; an empty result throws and
		// is shown in an alert instead of ending the application.
		string xVal = GetData("SELECT P001Value FROM P001").Tables[0].Rows[0][0].ToString();
		// Writing only on a difference avoids rewriting the file and adding a log entry when the
		// value is unchanged.
		if (xVal != ReadFileP001()) WriteFileP001(xVal);
	}
	catch (Exception ex)
	{
		ShowMessage(ex.Message);
	}
	// Reached whether or not the query succeeded, so the bars finish at 100 in both cases.
	smoothProgressBar1.Value = progressBar1.Value = 100;
}
#endregion
}
}
