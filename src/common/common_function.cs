/*
 * Asks the database server for its time on each read, falling back to the local clock when no row
 * returns.
 */
using System;
using System.Data;

namespace common
{
    class common_function
    {
        //服务器时间
        public static DateTime System_LongDate
        {
            get
            {
                DataTable dt = new DataTable();
                standard_sql.exeSqlCommon_Base("select getDate()", ref dt);
                return dt.Rows.Count > 0 ? Convert.ToDateTime(dt.Rows[0][0]) : DateTime.Now;
            }
        }
    }
}
