/*
 * Tests the support launcher that Program.Main runs for one argument: an app already on the
 * support drive is started as it is, and a missing one is downloaded from the web root first; each
 * app is compiled here and leaves a marker file when it runs.
 */
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace BlendSync
{
	public class SupportTests
	{
		/// <summary>
		/// Builds a small support app at xPath that leaves a marker file when it runs; returns the marker's path.
		/// </summary>
		static string BuildApp(string xPath)
		{
			string xMarker = Path.GetFullPath(xPath + ".ran");
			File.Delete(xMarker);
			File.WriteAllText("app.cs", "class App { static void Main() { System.IO.File.WriteAllText(@\"" + xMarker + "\", \"ran\"); } }");
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(xPath)));
			Process.Start(new ProcessStartInfo("mcs", "-out:" + xPath + " app.cs") { UseShellExecute = false }).WaitForExit();
			return xMarker;
		}

		static bool Ran(string xMarker)
		{
			// Polls for up to about 10 s (100 tries, 100 ms apart), because the app runs in its
			// own process.
			for (int i = 0; i < 100 && !File.Exists(xMarker); i++) Thread.Sleep(100);
			return File.Exists(xMarker);
		}

		static void Launch(string xApp)
		{
			SynchronizationContext.SetSynchronizationContext(null); // WinForms' own, not xunit's, as in the program
			Program.Main(new[] { xApp });
		}

		[Fact]
		public void SupportLauncher_StartsPresentApp_WithoutDownload()
		{
			string xApp = Path.Combine(ConfigurationManager.AppSettings["SupportDrive"], "present.exe");
			string xMarker = BuildApp(xApp);
			File.Delete(Path.Combine(Web.Root, "present.exe"));
			Launch("present.exe");
			Assert.True(Ran(xMarker));
			Assert.True(File.Exists(xApp));
		}

		[Fact]
		public void SupportLauncher_DownloadsMissingApp_ThenStartsIt()
		{
			string xApp = Path.Combine(ConfigurationManager.AppSettings["SupportDrive"], "missing.exe");
			File.Delete(xApp);
			// The app exists only under Web.Root, so only a download can supply it; the marker
			// path is compiled in, so the downloaded copy writes the same marker.
			string xMarker = BuildApp(Path.Combine(Web.Root, "missing.exe"));
			Launch("missing.exe");
			Assert.True(File.Exists(xApp));
			Assert.True(Ran(xMarker));
		}
	}
}
