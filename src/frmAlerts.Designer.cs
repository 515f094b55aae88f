using System.Windows.Forms;

namespace BlendSync
{
	partial class frmAlerts
	{
		private void InitializeComponent()
		{
			this.label3 = new Label();
			this.label4 = new Label();
			this.btnYes = new Button();
			this.btnNo = new Button();
			this.button1 = new Button();
			this.label3.SetBounds(12, 12, 360, 20);
			this.label4.SetBounds(12, 40, 360, 60);
			this.btnYes.SetBounds(135, 110, 75, 25);
			this.btnYes.Text = "Yes";
			this.btnYes.Click += this.btnYes_Click;
			this.btnNo.SetBounds(216, 110, 75, 25);
			this.btnNo.Text = "No";
			this.btnNo.Click += this.btnNo_Click;
			this.button1.SetBounds(297, 110, 75, 25);
			this.button1.Text = "Close";
			this.button1.Click += this.button1_Click;
			this.button1.Enter += this.button1_Enter;
			this.button1.Leave += this.button1_Leave;
			this.ClientSize = new System.Drawing.Size(384, 147);
			this.Controls.AddRange(new Control[] { this.label3, this.label4, this.btnYes, this.btnNo, this.button1 });
			this.Load += this.frmAlerts_Load;
		}
	}
}
