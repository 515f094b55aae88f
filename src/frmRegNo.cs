/*
 * Asks for a registration code and saves it to the INI file whose path the caller puts in
 * PR_Project before showing the form. Yes writes the text box content as typed, even when empty,
 * and closes; No and the close button exit the whole application instead of returning to the
 * caller.
 */
using System;
using System.Windows.Forms;

namespace BlendSync
{
   public partial class frmRegNo : Form
    {
        IniFile iniFile;
        private SplitContainer splitContainer1;
        private Panel panel4;
        private Button button1;
        private Label label2;
        private Panel panel3;
        private Panel panel2;
        private Panel panel1;
        private TextBox txtCode;
        private Panel panel5;
        private Button btnNo;
        private Button btnYes;
        private Label label1;
        public string PR_Project = "";
        string ifid = string.Empty;
        private System.ComponentModel.IContainer components = null;
        public frmRegNo()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            // A new IniFile is built per click, so PR_Project is read at the moment of saving.
            iniFile = new IniFile(PR_Project);
            iniFile.IniWriteValue("", "", txtCode.Text);
            this.Close();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }
    }
}
