/*
 * Drives the main window end to end. Each start stores a registration number through frmRegNo,
 * clears the local data file and the download folder, seeds the P001 table, and serves a version
 * file and an update through Web. It then shows FormBlendSync so that its Load handler runs the
 * version check and the sync. The tests read the form's private fields by reflection.
 */
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MgtLog;
using Xunit;

namespace BlendSync
{
	public class MainWindowTests
	{
		static readonly string Downloads = ConfigurationManager.AppSettings["StorePath"];

		static object Field(object xObj, string xName)
		{
			// Reads a private instance field by name, such as a designer control; a wrong name
			// makes GetField return null and the call throw.
			return xObj.GetType().GetField(xName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(xObj);
		}

		/// <summary>
		/// Types the registration number into frmRegNo and presses Yes, as a user does at the first start.
		/// </summary>
		static void StoreRegNo()
		{
			File.Delete(ConfigurationManager.AppSettings["RegFile"]);
			using (frmRegNo frm = new frmRegNo())
			{
				frm.PR_Project = ConfigurationManager.AppSettings["RegFile"];
				frm.Show();
				((TextBox)Field(frm, "txtCode")).Text = "REG-1";
				((Button)Field(frm, "btnYes")).PerformClick();
			}
		}

		static FormBlendSync Start(string xServedVersion)
		{
			StoreRegNo();
			File.Delete(ConfigurationManager.AppSettings["P001File"]);
			// The folder is removed so the same-version test can prove by its absence that nothing
			// was downloaded.
			if (Directory.Exists(Downloads)) Directory.Delete(Downloads, true);
			LibBlendSync.MyData.SetXmlConn(new XmlConnData("DataConnection", true));
			new DataAccess().executeNonQuery("DELETE FROM P001", DataAccess.Con);
			new DataAccess().executeNonQuery("INSERT INTO P001 VALUES ('synced-1')", DataAccess.Con);
			SynchronizationContext.SetSynchronizationContext(null); // WinForms' own, not xunit's, as in the program
			FormBlendSync frm = new FormBlendSync();
			// With null the server reports the form's own AppVers, so no update is due; the next
			// file sits at the path Links.FileLink("99") builds.
			Web.Serve("version.txt", xServedVersion ?? frm.AppVers);
			Web.Serve("99/BlendSync.exe", "update");
			frm.Show();
			return frm;
		}

		[Fact]
		public void CompareVersion_OrdersPlainNumbers()
		{
			Assert.Equal(1, FormBlendSync.CompareVersion("1.5", "1.4"));
			// The space-padded operand shows versions are trimmed before comparing.
			Assert.Equal(-1, FormBlendSync.CompareVersion("1.4", " 1.5 "));
			Assert.Equal(0, FormBlendSync.CompareVersion("2", "2.0"));
			Assert.Equal(1, FormBlendSync.CompareVersionNumber("10", "9.5"));
			Assert.Equal(-1, FormBlendSync.CompareVersionNumber("9", "9.5"));
			Assert.Equal(0, FormBlendSync.CompareVersionNumber("9.5", "9.50"));
		}

		[Fact]
		public void StartUp_DownloadsNewerVersion_AndSyncsP001FromServer()
		{
			using (FormBlendSync frm = Start("99"))
			{
				Assert.Equal("REG-1", frm.MachineID);
				Assert.Equal("update", File.ReadAllText(Path.Combine(Downloads, "BlendSync.exe")));
				Assert.Equal("synced-1", frm.ReadFileP001());
				Assert.EndsWith("synced-1", ((LogDetail)Field(frm, "objlog")).ViewLog().TrimEnd());
				// Pumps messages for about 1.5 s, longer than timer1's 1000 ms interval, so at
				// least one Tick can run.
				for (int i = 0; i < 15; i++, Thread.Sleep(100)) Application.DoEvents(); // timer1 refreshes the status
				Assert.Equal("synced-1", ((Label)Field(frm, "label1")).Text);
			}
		}

		[Fact]
		public void StartUp_WithSameVersion_DownloadsNothing()
		{
			using (FormBlendSync frm = Start(null))
			{
				Assert.False(Directory.Exists(Downloads));
				Assert.Equal("synced-1", frm.ReadFileP001());
			}
		}
	}
}
