/*
 * Wraps SQL Server access: Connction_Conncet builds a connection string into the static Con and
 * sets ConStats, while executeQuery and executeNonQuery each build a new SqlConnection from the
 * string they are given, run one command text and close the connection in a finally block. The
 * instance fields cn, cmd and adp are shared and overwritten by each call.
 */
using System.Data;
using System.Data.SqlClient;
using System;

namespace BlendSync
{
    public class DataAccess
    {
        #region "Connaction Function"
        SqlConnection cn = new SqlConnection();
        SqlCommand cmd = new SqlCommand();
        SqlDataAdapter adp = new SqlDataAdapter();
        public static string Con = "" ;
        public static bool ConStats = false;
        /// <summary>
        /// With xSSPI false the string is assembled from server, user, password and catalog; with
        /// it true xCon is used as given. Con is assigned before the SqlConnection constructor
        /// runs, so if the constructor rejects the string, Con holds the new value while ConStats
        /// keeps its old one, and the exception is swallowed.
        /// </summary>
        public void Connction_Conncet(string xServer, string xUserID, string xPWD, string xDBName, bool xSSPI, string xCon) {
		    try
			{
				if (!xSSPI)
				{
				    Con = "Data Source=" + xServer + ";" + "User ID=" + xUserID + ";" + "Password=" + xPWD + ";" + "Initial Catalog=" + xDBName;
				    cn = new SqlConnection(Con);
                    ConStats = true;
				}
				else {
				    Con = xCon;
				    cn = new SqlConnection(Con);
                    ConStats = true;
				}
			}
			catch (Exception) {
			}
	    }
        #endregion

        #region "Public Function"
        public DataSet executeQuery(string strQuery,string xcon)
        {
            DataSet dsReturn = new DataSet();
            cn = new SqlConnection(xcon);
            cmd = new SqlCommand(strQuery, cn);
            if (cn.State == ConnectionState.Open)
                cn.Close();
            cn.Open();
            adp.SelectCommand = cmd;
            // Fill loads every result set into its own table of dsReturn; the finally closes the
            // connection even when the query throws, and the exception still reaches the caller.
            try { adp.Fill(dsReturn); }
            finally { cn.Close(); }
            return dsReturn;
        }
        public int executeNonQuery(string strQuery, string xcon)
        {
            int result = 0;
            cn = new SqlConnection(xcon);
            cmd = new SqlCommand(strQuery, cn);
            if (cn.State == ConnectionState.Open)
                cn.Close();
            cn.Open();
            // The result is the affected-row count reported by ExecuteNonQuery, which is -1 for
            // statements that report none, such as SELECT.
            try { result= cmd.ExecuteNonQuery(); }
            finally { cn.Close(); }
            return result;
        }
        #endregion
    }
}
