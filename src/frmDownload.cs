using System;
using System.ComponentModel;
using System.Diagnostics;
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
LogDetail objlog = new LogDetail(Application.StartupPath + "");
	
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

private void frmDownload_FormClosing(object sender, FormClosingEventArgs e)
{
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
