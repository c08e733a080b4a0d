/*
 * Callers build SqlParameter arrays as for SQL Server whatever database is configured. Each call
 * opens its own connection and disposes it when done. Queries fill the caller's DataTable through
 * the provider's data adapter, and statements without results go through exe_NonQuery. Errors are
 * not thrown: show_Error logs them through log_Class and shows a message box, and a failed query
 * leaves the table without rows.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Windows.Forms;
using Npgsql;
using NpgsqlTypes;

namespace common
{
    //数据访问：提供程序和连接串取自 App.config 的 connectionStrings["common"]，
    //调用方的 SqlParameter 按名称和值复制给所配置的提供程序
    class standard_sql
    {
        /// <summary>
        /// These run on first use of the class; a missing "common" entry or an unregistered
        /// provider makes every member of standard_sql fail with a type initialization exception.
        /// </summary>
        static ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["common"];
        static DbProviderFactory factory = DbProviderFactories.GetFactory(setting.ProviderName);

        //数据库名称
        public static string dataNameCommon_Data
        {
            get
            {
                using (DbConnection con = get_connection())
                {
                    // The connection is never opened here; DataSource and Database are read from
                    // the connection string.
                    return con.DataSource + " / " + con.Database;
                }
            }
        }

        static DbConnection get_connection()
        {
            DbConnection con = factory.CreateConnection();
            con.ConnectionString = setting.ConnectionString;
            return con;
        }

        static DbCommand get_command(DbConnection con, string sql, SqlParameter[] ps)
        {
            DbCommand com = con.CreateCommand();
            com.CommandText = sql;
            if (ps == null) return com;
            foreach (SqlParameter sp in ps)
            {
                DbParameter p = com.CreateParameter();
                p.ParameterName = sp.ParameterName;
                // A null value becomes DBNull, so the parameter is sent as SQL NULL.
                p.Value = sp.Value ?? DBNull.Value;
                //PostgreSQL：文本值不定类型，由数据库按比较的列转换（如 int 列与 '1'，同 SQL Server）
                if (p is NpgsqlParameter && sp.Value is string) ((NpgsqlParameter)p).NpgsqlDbType = NpgsqlDbType.Unknown;
                com.Parameters.Add(p);
            }
            return com;
        }

        static void exe_NonQuery(string sql, SqlParameter[] ps)
        {
            try
            {
                using (DbConnection con = get_connection())
                {
                    con.Open();
                    get_command(con, sql, ps).ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                show_Error(ex);
            }
        }

        public static void exeSqlCommon_Base(string sql)
        {
            exe_NonQuery(sql, null);
        }

        public static void exeSqlCommon_Base(string sql, ref DataTable dt)
        {
            exeSqlCommon_Base(sql, ref dt, null);
        }

        public static void exeSqlCommon_Base(string sql, ref DataTable dt, SqlParameter[] ps)
        {
            try
            {
                using (DbConnection con = get_connection())
                {
                    DbDataAdapter da = factory.CreateDataAdapter();
                    // Fill opens and closes the connection itself, so no Open call is needed here.
                    da.SelectCommand = get_command(con, sql, ps);
                    // Fill adds rows to whatever dt already holds.
                    da.Fill(dt);
                }
            }
            catch (Exception ex)
            {
                // Clear drops the rows but keeps the columns, so callers testing Rows.Count see
                // zero after a failure.
                dt.Clear();
                show_Error(ex);
            }
        }

        public static void exeSqlCommon_BaseImage(string sql, byte[] image)
        {
            // The SQL must name its parameter @picture; a null image is stored as NULL.
            exe_NonQuery(sql, new SqlParameter[] { new SqlParameter("@picture", (object)image ?? DBNull.Value) });
        }

        static void show_Error(Exception ex)
        {
            log_Class.save_Error("【standard_sql】" + ex.Message);
            MessageBox.Show(ex.Message);
        }
    }
}
