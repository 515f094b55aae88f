/*
 * Runs DataAccess against the database of the "DataConnection" connection string: SetXmlConn fills
 * DataAccess.Con, then the test recreates a table, writes rows and reads them back.
 */
using System.Data;
using System.Data.SqlClient;
using Xunit;

namespace BlendSync
{
	public class DataAccessTests
	{
		[Fact]
		public void DataAccess_WritesAndReadsRows_ThroughTheConfigsConnection()
		{
			LibBlendSync.MyData.SetXmlConn(new XmlConnData("DataConnection", true));
			DataAccess da = new DataAccess();
			da.executeNonQuery("DROP TABLE IF EXISTS DataAccessTest", DataAccess.Con);
			da.executeNonQuery("CREATE TABLE DataAccessTest (Id INT, Name NVARCHAR(50))", DataAccess.Con);
			// executeNonQuery must return the affected row count, which is two for this one
			// multi-row insert.
			Assert.Equal(2, da.executeNonQuery("INSERT INTO DataAccessTest VALUES (1, 'one'), (2, NULL)", DataAccess.Con));
			DataTable t = da.executeQuery("SELECT Id, Name FROM DataAccessTest ORDER BY Id", DataAccess.Con).Tables[0];
			Assert.Equal(2, t.Rows.Count);
			Assert.Equal(1, System.Convert.ToInt32(t.Rows[0]["Id"]));
			Assert.Equal("one", t.Rows[0]["Name"]);
			// A SQL NULL must come back as DBNull.Value.
			Assert.Equal(System.DBNull.Value, t.Rows[1]["Name"]);
			Assert.Throws<SqlException>(() => da.executeQuery("SELECT Id FROM NoSuchTable", DataAccess.Con));
		}
	}
}
