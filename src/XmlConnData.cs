using System.Configuration;
using System.Data.SqlClient;

namespace BlendSync
{
	/// <summary>
	/// The connection data named in the program's XML config (server and database), with the login given.
	/// </summary>
	public class XmlConnData
	{
		public string Server;
		public string DBName;
		public string UserID;
		public string PWD;

		public XmlConnData(string xName, bool xFlag)
		{
			SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings[xName].ConnectionString);
			Server = csb.DataSource;
			DBName = csb.InitialCatalog;
		}

		public void XUserID(string xUserID)
		{
			UserID = xUserID;
		}

		public void XPWD(string xPWD)
		{
			PWD = xPWD;
		}
	}

	public static class LibBlendSync
	{
		public static class MyData
		{
			/// <summary>
			/// Connects DataAccess with the given connection data: DataAccess.Con holds the connection string.
			/// </summary>
			public static void SetXmlConn(XmlConnData xData)
			{
				new DataAccess().Connction_Conncet(xData.Server, xData.UserID, xData.PWD, xData.DBName, false, null);
			}
		}
	}
}
