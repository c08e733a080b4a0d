/*
 * Loads the logged-in staff member's theme into standard_data.theme_ID by querying CDS_staff with
 * the current company and operator ids.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace common
{
    class private_theme
    {
        public static void get_themeID()
        {
            try
            {
                string sql = @"select theme_ID from CDS_staff where company_ID=@company_id and id=@staff_id";
                SqlParameter[] sqlParameters = new SqlParameter[] { new SqlParameter("@company_id", standard_data.company_ID)
                                                                                                                ,new SqlParameter("@staff_id", standard_data.operator_ID)
                };
                DataTable DT = new DataTable();
                standard_sql.exeSqlCommon_Base(sql, ref DT, sqlParameters);

                // With no matching row, theme_ID keeps whatever value it already had.
                if (DT.Rows.Count > 0)
                {
                    standard_data.theme_ID = DT.Rows[0][DT.Columns.IndexOf("theme_ID")].ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                MessageBox.Show(ex.StackTrace);
            }

            // The flag is set after the attempt whether or not the query succeeded, so it marks
            // completion, not success. Errors are shown as two message boxes: the message, then
            // the stack trace.
            standard_data.get_theme_Flag = true;
        }
    }
}
