using System.Windows.Forms;

namespace BlendSync
{
	partial class frmRegNo
	{
		private void InitializeComponent()
		{
			this.txtCode = new TextBox();
			this.btnYes = new Button();
			this.btnNo = new Button();
			this.button1 = new Button();
			this.txtCode.SetBounds(12, 12, 360, 20);
			this.btnYes.SetBounds(135, 45, 75, 25);
			this.btnYes.Text = "Yes";
			this.btnYes.Click += this.btnYes_Click;
			this.btnNo.SetBounds(216, 45, 75, 25);
			this.btnNo.Text = "No";
			this.btnNo.Click += this.btnNo_Click;
			this.button1.SetBounds(297, 45, 75, 25);
			this.button1.Text = "Close";
			this.button1.Click += this.button1_Click;
			this.ClientSize = new System.Drawing.Size(384, 82);
			this.Controls.AddRange(new Control[] { this.txtCode, this.btnYes, this.btnNo, this.button1 });
			this.Text = "Registration number";
		}
	}
}
