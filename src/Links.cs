using System.Configuration;

namespace BlendSync
{
	/// <summary>
	/// The update server's links, built from the update address in the settings.
	/// </summary>
	public class Links
	{
		public string UpdateURL;
		public string VersionLink;

		public void Init(string xVersDate)
		{
			UpdateURL = ConfigurationManager.AppSettings["UpdateURL"];
			VersionLink = UpdateURL + "version.txt";
		}

		/// <summary>
		/// Where the file of the given version is.
		/// </summary>
		public string FileLink(string xVers)
		{
			return UpdateURL + xVers + "/BlendSync.exe";
		}
	}
}
