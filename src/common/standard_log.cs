/*
 * Appends tab-separated lines to files in a log folder beside the program, creating the folder on
 * first use; save_log writes the daily operation file, and write_log also serves other names such
 * as the error log.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace common
{
    //操作日志：log\日期.log，一行一条（时间、操作员、本机、内容）
    class standard_log
    {
        public static void save_log(string text)
        {
            write_log(DateTime.Now.ToString("yyyy-MM-dd") + ".log", text);
        }

        public static void write_log(string file_name, string text)
        {
            // Any failure, such as a locked file or no write access, is swallowed, so logging
            // never stops the caller but the line is lost.
            try
            {
                string path = Path.Combine(Application.StartupPath, "log");
                if (!Directory.Exists(path)) Directory.CreateDirectory(path);
                File.AppendAllText(Path.Combine(path, file_name), string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}\t{3}\r\n",
                    DateTime.Now, standard_data.operator_Name, standard_data.Computer_Name, text));
            }
            catch
            {
            }
        }
    }
}
