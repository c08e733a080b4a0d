/*
 * Runs SQL against the entry database through one fixed connection string, either as a non-query
 * or by filling a DataTable the caller supplies. Each call opens and disposes its own connection.
 * An empty command does nothing, and any exception is shown in a message box and swallowed, so
 * callers get no error signal.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace common
{
    class private_sql_function
    {
        public static string server_entry_IP = "db.entry-server.example,41963";
        public static string server_entry_PW = "<ENTRY_DB_PASSWORD>";

        /// <summary>
        /// Built once when the type is initialized, so later changes to the IP or password fields
        /// do not reach this string.
        /// </summary>
        public static string SqlString_entry = "Data Source=" + server_entry_IP + ";Initial Catalog=commonServer;User ID=sa;Password=" + server_entry_PW;

        public static void exeSql_entry(string strCom)
        {
            try
            {
                if (strCom == "") return;

                using (SqlConnection sqlcon = new SqlConnection(SqlString_entry))
                {
                    sqlcon.Open();
                    SqlCommand sqlcom = new SqlCommand(strCom, sqlcon);
                    sqlcom.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public static void exeSql_entry(string strCom, ref DataTable dt)
        {
            try
            {
                if (strCom == "") return;

                using (SqlConnection sqlcon = new SqlConnection(SqlString_entry))
                using (SqlDataAdapter sqlda = new SqlDataAdapter(strCom, sqlcon))
                {
                    sqlcon.Open();
                    // Fill adds rows to the caller's table, so rows already in dt are kept.
                    sqlda.Fill(dt);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
