/*
 * Error lines go through standard_log.write_log, so each also carries the time, operator and
 * computer name.
 */
using System;

namespace common
{
    //错误日志：log\error_日期.log
    class log_Class
    {
        public static void save_Error(string text)
        {
            standard_log.write_log("error_" + DateTime.Now.ToString("yyyy-MM-dd") + ".log", text);
        }
    }
}
