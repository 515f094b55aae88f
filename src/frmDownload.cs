/*
 * Downloads one file from URl into StorePath in the background, then closes itself. Load creates
 * the folder, starts the stopwatch and begins the asynchronous download; progress events update
 * both bars and the labels through ShowProgress, which frmDownloadSupport also uses. The
 * completion handler deletes the file on error or cancel, and closing the form by any route
 * cancels a download still running.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows.Forms;
using MgtLog;

namespace BlendSync
{
public partial class frmDownload : Form
{
#region "Defination Section"
WebClient MywebClient;         //Used to access WebResource and download file from internet
Stopwatch sw = new Stopwatch();  //Used to calulate time taken to download file
LogDetail objlog = new LogDetail(Path.ChangeExtension(Application.ExecutablePath, "log"));
	
public string URl = "";
public string StorePath = "";

#endregion

private IContainer components = null;
private Label labelDownloaded;
private Label labelPerc;
private Label label1;
private ProgressBar progressBar1;
private SplitContainer splitContainer1;
private Button button1;
private Label label2;
private Panel panel3;
private Panel panel2;
private Panel panel1;
private Panel panel4;
private SmoothProgressBar.SmoothProgressBar smoothProgressBar1;

public frmDownload()
{
InitializeComponent();
}

private void WriteFileP001(string xVal)
{
IniFile objini1 = new IniFile(StorePath + "");
objini1.IniWriteValue("","", xVal);
objlog.WriteErrorLog("" + xVal);
}

private void frmDownload_Load(object sender, EventArgs e)
{
	// The local name is the last segment of the URL, e.g. a URL ending in /files/Setup.exe is
	// saved as Setup.exe inside StorePath; CreateDirectory does nothing when the folder already
	// exists.
	string xFile = Path.Combine(StorePath, Path.GetFileName(URl));
	Directory.CreateDirectory(StorePath);
	MywebClient = new WebClient();
	MywebClient.DownloadProgressChanged += delegate (object s, DownloadProgressChangedEventArgs a)
	{
		ShowProgress(a, progressBar1, smoothProgressBar1, labelPerc, labelDownloaded, sw);
	};
	MywebClient.DownloadFileCompleted += delegate (object s, AsyncCompletedEventArgs a)
	{
		// A cancel from FormClosing arrives here as Cancelled, so the incomplete file is removed;
		// after a successful download this Close is what ends the dialog.
		if (a.Error != null || a.Cancelled) File.Delete(xFile);
		this.Close();
	};
	sw.Start();
	MywebClient.DownloadFileAsync(new Uri(URl), xFile);
}

/// <summary>
/// Moves both progress bars and shows the percentage, the bytes and the speed.
/// </summary>
internal static void ShowProgress(DownloadProgressChangedEventArgs e, ProgressBar xBar, SmoothProgressBar.SmoothProgressBar xSmooth, Label xPerc, Label xDownloaded, Stopwatch xSw)
{
	// Speed is bytes received divided by time since sw.Start, an average over the whole download,
	// e.g. 2048 KB after 4 seconds shows 512.0 KB/s.
	xSmooth.Value = xBar.Value = e.ProgressPercentage;
	xPerc.Text = e.ProgressPercentage + "%";
	xDownloaded.Text = string.Format("{0:0.0} KB / {1:0.0} KB ({2:0.0} KB/s)", e.BytesReceived / 1024d, e.TotalBytesToReceive / 1024d, e.BytesReceived / 1024d / xSw.Elapsed.TotalSeconds);
}

private void frmDownload_FormClosing(object sender, FormClosingEventArgs e)
{
	// The null check covers a form that closes before Load has created the client.
	if (MywebClient != null) MywebClient.CancelAsync();
}

private void button1_Click(object sender, EventArgs e)
{
	this.Close();
}

private void button1_Enter(object sender, EventArgs e)
{
    button1.FlatAppearance.BorderSize = 1;
}

private void button1_Leave(object sender, EventArgs e)
{
    button1.FlatAppearance.BorderSize = 0;
}
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)) { components.Dispose(); }
        base.Dispose(disposing);
    }
}
}
