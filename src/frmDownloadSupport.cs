/*
 * Starts a helper program from the SupportDrive folder named in app config, downloading it first
 * when it is missing. The caller sets URl and N_App and calls L_StartRemoteApp, which launches the
 * file at once if it exists; otherwise it creates the folder if needed and fetches URl plus N_App
 * asynchronously. Completed then launches the downloaded file or deletes the failed one, and
 * closing this form ends the whole application.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace BlendSync
{
public partial class frmDownloadSupport : Form
{
#region "Defination Section"
WebClient MywebClient;         //Used to access WebResource and download file from internet
Stopwatch sw = new Stopwatch();  //Used to calulate time taken to download file

public string URl = "";
public string N_App = "";
string N_Drive = System.Configuration.ConfigurationManager.AppSettings["SupportDrive"];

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

public frmDownloadSupport()
{
InitializeComponent();
}

public void L_StartRemoteApp()
{
    try
    {
        bool appFound = true;
        if (Directory.Exists(N_Drive+""))
        {
            if (File.Exists(Path.Combine(N_Drive, N_App)))
            {
                Process.Start(Path.Combine(N_Drive, N_App));
                this.Close();
            }
            else
            {
                appFound = false;
            }
        }
        else
        {
            Directory.CreateDirectory(N_Drive+"");
            appFound = false;
        }
        if (!appFound)
        {
            try
            {
                using (MywebClient = new WebClient())
                {
                    MywebClient.DownloadFileCompleted += new AsyncCompletedEventHandler(Completed);
                    MywebClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);
                    sw.Start();

                    try
                    {
                        // The file name is appended to URl by plain concatenation, so URl must end
                        // with its own slash, e.g. a base ending in /tools/ plus Helper.exe gives
                        // /tools/Helper.exe.
                        MywebClient.DownloadFileAsync(new Uri(URl + N_App), Path.Combine(N_Drive, N_App));
                    }
                    catch (Exception ex) { Completed(this, new AsyncCompletedEventArgs(ex, false, null)); }
                }
            }
            catch { }
        }
    }
    catch { }
}
private void Completed(object sender, AsyncCompletedEventArgs e)
{
// An error or cancel deletes any partly written file so the next run downloads it again instead of
// launching a broken copy.
if (e.Error != null || e.Cancelled)
{
    try
    {
        if (File.Exists(Path.Combine(N_Drive, N_App)))
        {
            File.Delete(Path.Combine(N_Drive, N_App));
        }
    }
    catch { }
    this.Close();
    return;
}
Process.Start(Path.Combine(N_Drive, N_App));
this.Close();
}

/// <summary>
/// Reuses the shared display routine with this form's own controls and stopwatch.
/// </summary>
private void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
{
	frmDownload.ShowProgress(e, progressBar1, smoothProgressBar1, labelPerc, labelDownloaded, sw);
}

/// <summary>
/// Every close of this form, whether after launching, after a failure or from the button, exits the
/// application.
/// </summary>
private void frmDownloadSupport_FormClosing(object sender, FormClosingEventArgs e)
{
if (e.CloseReason != CloseReason.ApplicationExitCall) //Mono's Application.Exit closes this form again
Application.Exit();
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
