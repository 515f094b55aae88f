using System.Windows.Forms;

namespace BlendSync
{
	partial class frmDownloadSupport
	{
		private void InitializeComponent()
		{
			this.labelPerc = new Label();
			this.labelDownloaded = new Label();
			this.progressBar1 = new ProgressBar();
			this.smoothProgressBar1 = new SmoothProgressBar.SmoothProgressBar();
			this.button1 = new Button();
			this.labelPerc.SetBounds(12, 12, 60, 20);
			this.labelDownloaded.SetBounds(78, 12, 294, 20);
			this.progressBar1.SetBounds(12, 40, 360, 20);
			this.smoothProgressBar1.SetBounds(12, 70, 360, 10);
			this.button1.SetBounds(297, 90, 75, 25);
			this.button1.Text = "Close";
			this.button1.Click += this.button1_Click;
			this.button1.Enter += this.button1_Enter;
			this.button1.Leave += this.button1_Leave;
			this.ClientSize = new System.Drawing.Size(384, 127);
			this.Controls.AddRange(new Control[] { this.labelPerc, this.labelDownloaded, this.progressBar1, this.smoothProgressBar1, this.button1 });
			this.FormClosing += this.frmDownloadSupport_FormClosing;
			this.Text = "Download";
		}
	}
}
