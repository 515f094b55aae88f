/*
 * Starts one local HTTP server per test run and puts files where the update code fetches them;
 * parallel tests are off because every test shares this server, the config's files and the
 * database.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BlendSync
{
	/// <summary>
	/// The update and download server of the tests: python3 -m http.server on the settings' port, serving Root.
	/// </summary>
	static class Web
	{
		public static readonly string Root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "blendsync-www")).FullName;

		static Web()
		{
			Process server = Process.Start(new ProcessStartInfo("python3", "-m http.server 8000 --bind 127.0.0.1 --directory " + Root) { UseShellExecute = false, RedirectStandardError = true });
			AppDomain.CurrentDomain.DomainUnload += delegate { server.Kill(); };
			// Polls the root up to 50 times, 100 ms apart, and returns at the first answer.
			for (int i = 0; i < 50; i++)
			{
				try { new WebClient().DownloadString("http://127.0.0.1:8000/"); return; }
				catch (WebException) { Thread.Sleep(100); }
			}
		}

		public static void Serve(string xName, string xText)
		{
			// Creates subfolders first, such as "99" for "99/BlendSync.exe".
			Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Root, xName)));
			File.WriteAllText(Path.Combine(Root, xName), xText);
		}
	}
}
