using System;
using System.Configuration;
using System.Windows.Forms;

namespace BlendSync
{
	static class Program
	{
		/// <summary>
		/// With the support app's file name as the one argument: the support launcher; else the main window.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			if (args.Length == 1)
			{
				frmDownloadSupport frm = new frmDownloadSupport();
				frm.N_App = args[0];
				frm.URl = ConfigurationManager.AppSettings["UpdateURL"];
				frm.Shown += delegate { frm.L_StartRemoteApp(); };
				Application.Run(frm);
			}
			else
			{
				Application.Run(new FormBlendSync());
			}
		}
	}
}
