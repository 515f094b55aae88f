/*
 * Shows a modal alert with a number and a message, which the caller sets through Alert_No and
 * Alert_Msg before ShowDialog. The buttons record the choice in cStatus: Yes sets it true, while
 * No and the close button set it false, so the caller reads cStatus after ShowDialog returns.
 */
using System;
using System.Windows.Forms;

namespace BlendSync
{
   public partial class frmAlerts : Form
    {
        private SplitContainer splitContainer1;
        private Panel panel4;
        private Button button1;
        private Label label2;
        private Panel panel3;
        private Panel panel2;
        private Panel panel1;
        private Panel panel5;
        private Button btnNo;
        private Button btnYes;
        private Label label1;
        private Panel panel6;
        private Label label3;
        private Label label4;
        public string Alert_No = "";
        public string Alert_Msg = "";
        public string Alert_Block = "";
        public bool cStatus = true; //To check if cancelled set it to false
	    public bool Msg = false;
        private System.ComponentModel.IContainer components = null;
        public frmAlerts()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The labels are filled on Load, not in the constructor, because the caller assigns the
        /// fields after construction and before ShowDialog.
        /// </summary>
        private void frmAlerts_Load(object sender, EventArgs e)
        {
            label3.Text = Alert_No;
            label4.Text = Alert_Msg;
        }

        /// <summary>
        /// Closing the window any other way, such as the title bar, leaves cStatus at its default
        /// of true.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            cStatus = false;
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

        private void btnYes_Click(object sender, EventArgs e)
        {
            cStatus = true;
            this.Close();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            cStatus = false;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }
    }
}
