using System.Windows.Forms;

namespace BlendSync
{
	partial class FormBlendSync
	{
		private NotifyIcon notifyIcon1;
		private Timer timer1;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label1 = new Label();
			this.progressBar1 = new ProgressBar();
			this.smoothProgressBar1 = new SmoothProgressBar.SmoothProgressBar();
			this.button1 = new Button();
			this.notifyIcon1 = new NotifyIcon(this.components);
			this.timer1 = new Timer(this.components);
			this.label1.SetBounds(12, 12, 360, 20);
			this.label1.Click += this.label1_Click;
			this.progressBar1.SetBounds(12, 40, 360, 20);
			this.smoothProgressBar1.SetBounds(12, 70, 360, 10);
			this.button1.SetBounds(297, 90, 75, 25);
			this.button1.Text = "Close";
			this.button1.Click += this.button1_Click;
			this.button1.Enter += this.button1_Enter;
			this.button1.Leave += this.button1_Leave;
			this.notifyIcon1.DoubleClick += this.notifyIcon1_DoubleClick;
			this.timer1.Interval = 1000;
			this.timer1.Enabled = true;
			this.timer1.Tick += this.timer1_Tick;
			this.ClientSize = new System.Drawing.Size(384, 127);
			this.Controls.AddRange(new Control[] { this.label1, this.progressBar1, this.smoothProgressBar1, this.button1 });
			this.Load += this.FormLoad;
			this.Resize += this.FormBlendSync_Resize;
			this.FormClosing += this.FormBlendSync_FormClosing;
		}
	}
}
