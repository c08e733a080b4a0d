/*
 * Static helpers that look up and stop processes by name, read this machine's IPv4 address, MAC
 * and host name, and register and configure the computer in the database. They share state through
 * static fields of standard_data and private_common. Get_Local_main_mac_IP fills the MAC, IP and
 * name. get_Client_ID then uses the MAC to find or insert the CDS_company_Client row and stores
 * its ID, and get_CommonMessage and get_Client_Message read by that ID, so the MAC must be known
 * before the ID is fetched. get_Client_Message also deletes local files the row flags, clears each
 * flag after a delete and restarts the program if anything was removed. Most errors are caught and
 * shown in a message box, which leaves the shared fields as they were.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using eHelp;

namespace common
{
    /// <summary>
    /// All members are static and are used without an instance. Lookups store their results in
    /// shared static fields rather than returning them, apart from the success flags.
    /// </summary>
    internal class private_use_function
    {
        //作用：确定是否登录
        public static Boolean LoginState = false;

        public static String managePassword = "MANAGE_PASSWORD_PLACEHOLDER"; // 初始化系统管理员密码

        #region Process处理

        /// <summary>
        /// 关闭进程
        /// </summary>
        public static void Process_kill(String processName)
        {
            try
            {
                // GetProcessesByName matches the process name without the .exe extension, so
                // callers pass names such as eRemote_Server. An empty array leaves the loop with
                // nothing to do.
                System.Diagnostics.Process[] ProList = System.Diagnostics.Process.GetProcessesByName(processName);

                foreach (System.Diagnostics.Process cp in ProList)
                {
                    // CloseMainWindow asks a windowed process to close and returns false when
                    // there is no main window or the request can't be sent, and only then is Kill
                    // used. A true result is not waited on, so the process may still be running
                    // when this method returns.
                    if (!cp.CloseMainWindow())
                    {
                        cp.Kill();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception, such as access denied on Kill, stops the loop at that process and
                // is shown to the user instead of being thrown.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 进程是否存在
        /// </summary>
        public static Boolean Process_Exist(String processName)
        {
            Boolean blnResult = false;

            try
            {
                // True when at least one process with this name exists; on error the message is
                // shown and false is returned.
                if (System.Diagnostics.Process.GetProcessesByName(processName).Count() > 0)
                {
                    blnResult = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            return blnResult;
        }

        /// <summary>
        /// 得到进程数量
        /// </summary>
        public static int Process_count(String processName)
        {
            int Result = 0;

            try
            {
                // The count equals the length of the returned array, and it stays 0 if the lookup
                // throws.
                foreach (System.Diagnostics.Process cp in System.Diagnostics.Process.GetProcessesByName(processName))
                {
                    Result = Result + 1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            return Result;
        }

        /// <summary>
        /// 得到进程()
        /// </summary>
        public static Process Process_get(String processName)
        {
            Process Result = null;

            try
            {
                System.Diagnostics.Process[] ProList = System.Diagnostics.Process.GetProcessesByName(processName);

                // Takes the first process returned and stops, so the result is null when none
                // match or the lookup fails.
                foreach (System.Diagnostics.Process cp in ProList)
                {
                    Result = cp;
                    break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            return Result;
        }
        #endregion

        /// <summary>
        /// SQL文本值转义（单引号）
        /// </summary>
        private static string Sql_Text(object value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL string literal,
            // and null becomes an empty string. Example: it's becomes it''s.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 获得本机IPV4地址
        /// </summary>
        public static string get_Local_IP()
        {
            //获得本机所有的IPV4
            string strLocalIP = "";

            //遍历本机可有IP,获取列表中第一个IPV4格式的IP地址
            foreach (IPAddress _IPAddress in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
            {
                // Comparing the enum names as text is the same as checking for InterNetwork
                // (IPv4). The first IPv4 address in the DNS list wins, an empty string comes back
                // when there is none, and lookup errors are not caught here but reach the caller.
                if (_IPAddress.AddressFamily.ToString().Equals(AddressFamily.InterNetwork.ToString()))
                {
                    strLocalIP = _IPAddress.ToString();
                    break;
                }
            }
            return strLocalIP;
        }

        /// <summary>
        /// 获得本机物理地址（只获取首个有线MAC、IP）
        /// </summary>
        public static void Get_Local_main_mac_IP()
        {
            try
            {
                // Runs ipconfig /all hidden, with its output redirected so the text can be parsed
                // line by line. Both the English and the Chinese labels are matched below.
                ProcessStartInfo startInfo = new ProcessStartInfo("ipconfig", "/all");
                startInfo.UseShellExecute = false;
                startInfo.RedirectStandardInput = true;
                startInfo.RedirectStandardOutput = true;
                startInfo.RedirectStandardError = true;
                startInfo.CreateNoWindow = true;

                System.Diagnostics.Process ipcfg = System.Diagnostics.Process.Start(startInfo);

                System.IO.StreamReader reader = ipcfg.StandardOutput;

                // One line is read before the loop and each later one at the end of a pass, so
                // every pass handles the line read just before it.
                string _data = reader.ReadLine();
                while (!reader.EndOfStream)
                {
                    if (!String.IsNullOrEmpty(_data))
                    {
                        _data = _data.Trim();
                        // Only the first physical address found is kept, because this branch is
                        // skipped once Computer_Mac is set, and the IP branch works the same way.
                        // A value left from an earlier call is never replaced here. Example: for
                        // the trimmed line 物理地址. . . : AA-BB, the substring starts two characters
                        // past the first colon, which skips the colon and its space, and yields
                        // AA-BB.
                        if ((_data.StartsWith("Physical Address") || _data.StartsWith("物理地址")) && private_common.Computer_Mac == null)
                        {
                            //找到"Physical Address"之后，而且是一个网卡的第一项（mac变量为空）
                            _data = _data.Substring(_data.IndexOf(':') + 2, _data.Length - _data.IndexOf(':') - 2);
                            private_common.Computer_Mac = _data; //mac不为空，则为本机主IP
                        }
                        else if ((_data.StartsWith("IPv4 Address") || _data.StartsWith("IPv4 地址")) && standard_data.Computer_IP == null)
                        {
                            //找到"IPv4 Address"之后，而且IP变量为空
                            _data = _data.Substring(_data.IndexOf(':') + 2, _data.Length - _data.IndexOf(':') - 2);
                            // The (首选) or (Preferred) tag that follows the address is removed, so
                            // only the address is stored.
                            if (_data.Contains("(首选)") || _data.Contains("(Preferred)"))
                                _data = _data.Replace("(首选)", "").Replace("(Preferred)", "");
                            standard_data.Computer_IP = _data;
                        }
                        else if (_data.StartsWith("Host Name") || _data.StartsWith("主机名"))
                        {
                            // Unlike the MAC and IP, the host name has no null check, so any later
                            // matching line overwrites it.
                            _data = _data.Substring(_data.IndexOf(':') + 2, _data.Length - _data.IndexOf(':') - 2);
                            standard_data.Computer_Name = _data;
                        }
                    }

                    _data = reader.ReadLine();
                }

                // Waits for ipconfig to end before the process and reader are closed.
                ipcfg.WaitForExit();
                ipcfg.Close();
                reader.Close();

            }
            catch (Exception ex)
            {
                // A failure part way through keeps whatever values were already set.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 开启任意程序
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="argument"></param>
        /// <param name="showResult"></param>
        /// <returns></returns>
        public static string doCommand(string fileName, string argument, bool showResult)
        {
            // Stays empty unless showResult is true, and it is also what comes back after any
            // exception, because the catch swallows errors.
            string result = "";
            try
            {

                ProcessStartInfo psi = new ProcessStartInfo();
                System.Diagnostics.Process p = new System.Diagnostics.Process();

                psi.FileName = fileName;        //设置程序名
                psi.Arguments = argument;           //设置命令参数
                psi.UseShellExecute = false;    //禁用系统外壳
                psi.RedirectStandardInput = false;  //不重定向输入
                psi.RedirectStandardOutput = true;  //重定向输出
                psi.RedirectStandardError = true;   //重定向错误
                psi.CreateNoWindow = false;
                p.StartInfo = psi;
                p.Start();

                // Only when showResult is true is the output read, standard output first with
                // standard error appended, and the call waits for exit. Otherwise the program is
                // left running and an empty string returns at once.
                if (showResult)
                {
                    result = p.StandardOutput.ReadToEnd();  //获取执行后的返回信息
                    result += p.StandardError.ReadToEnd();
                    p.WaitForExit();
                }

                // Close frees this Process object's resources; it does not stop the started
                // program.
                p.Close();

                return result;
            }
            catch
            {
                return result;
            }
        }

        /// <summary>
        /// 得到公共消息
        /// </summary>
        public static void get_CommonMessage()
        {
            string mySql = string.Empty;
            System.Data.DataTable dt;

            //得到公司、部门、员工消息
            try
            {
                // Loads the operator's staff, department, company and company-type names, plus the
                // company's feature flags, in one joined query. company_ID is inserted without
                // quotes, so it has to be numeric text, while operator_ID is quoted through
                // Sql_Text.
                mySql = "select CDS_staff.ID AS staff_ID,CDS_staff.name AS staff_name,CDS_staff.ePT_theme_ID AS staff_theme_ID,\r\n" +
                         "                                  CDS_company.ID AS company_ID,CDS_company.name AS company_name,\r\n" +
                         "                                  base_company_type.ID AS company_type_ID,base_company_type.name AS company_type_name,\r\n" +
                         "                                  CDS_department.ID AS department_ID,CDS_department.name AS department_name,\r\n" +
                         "                                  CDS_company.customer_Source_Staff_Flag AS company_customer_Source_Staff_Flag,\r\n" +
                         "                                  CDS_company.customer_member_Flag AS company_customer_member_Flag,\r\n" +
                         "                                  CDS_company.new_goods_private_Flag AS company_new_goods_private_Flag,\r\n" +
                         "                                  CDS_company.help_button_show_Flag AS company_help_button_show_Flag,\r\n" +
                         "                                  CDS_company.sale_filter_sex_Flag AS company_sale_filter_sex_Flag\r\n" +
                         "                             from CDS_staff inner join CDS_department on CDS_staff.department_ID=CDS_department.ID \r\n" +
                         "                                            inner join CDS_company on CDS_department.company_ID=CDS_company.ID\r\n" +
                         "                                            inner join base_company_type on CDS_company.type_ID=base_company_type.ID\r\n" +
                         "                            where CDS_company.ID=" + standard_data.company_ID + " and CDS_staff.ID='" + Sql_Text(standard_data.operator_ID) + "'";
                dt = new System.Data.DataTable();
                standard_sql.exeSqlCommon_Base(mySql, ref dt);
                // Only the first row is used, and with no row the shared fields keep their earlier
                // values. The strings are set before the flags, so a DBNull flag makes
                // Convert.ToBoolean throw, the catch shows the message, and the remaining flags
                // stay unchanged.
                if (dt.Rows.Count > 0)
                {
                    // Columns are found by their alias names, so renaming an alias in the query
                    // needs the same change here.
                    standard_data.company_Name = dt.Rows[0][dt.Columns.IndexOf("company_name")].ToString();
                    standard_data.company_TypeID = dt.Rows[0][dt.Columns.IndexOf("company_type_ID")].ToString();
                    standard_data.company_TypeName = dt.Rows[0][dt.Columns.IndexOf("company_type_name")].ToString();
                    standard_data.department_name = dt.Rows[0][dt.Columns.IndexOf("department_name")].ToString();
                    standard_data.operator_Name = dt.Rows[0][dt.Columns.IndexOf("staff_name")].ToString();
                    standard_data.operator_theme_ID = dt.Rows[0][dt.Columns.IndexOf("staff_theme_ID")].ToString();
                    standard_data.help_button_show_Flag= Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("company_help_button_show_Flag")]);
                    standard_data.company_customer_Source_Staff_Flag = Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("company_customer_Source_Staff_Flag")]);
                    standard_data.company_customer_member_Flag = Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("company_customer_member_Flag")]);
                    standard_data.company_new_goods_private_Flag = Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("company_new_goods_private_Flag")]);
                    standard_data.company_goods_type_filter_sex_Flag = Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("company_sale_filter_sex_Flag")]);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            //得到客户/登录电脑消息
            try
            {
                // This query is in its own try block, so it still runs when the company query
                // fails. It reads the stored name, MAC, IP and department of the computer whose ID
                // get_Client_ID placed in Computer_ID.
                mySql = "select CDS_company_Client.ID AS client_ID,CDS_department.ID AS department_ID,CDS_department.name AS department_name,\r\n" +
                         "                                  CDS_company_Client.name AS client_name,\r\n" +
                         "                                  CDS_company_Client.mac AS client_mac,CDS_company_Client.ip AS client_ip\r\n" +
                         "                             from CDS_company_Client inner join CDS_department on CDS_company_Client.department_ID=CDS_department.ID \r\n" +
                         "                            where CDS_company_Client.id ='" + Sql_Text(standard_data.Computer_ID) + "'";
                dt = new System.Data.DataTable();
                standard_sql.exeSqlCommon_Base(mySql, ref dt);
                if (dt.Rows.Count > 0)
                {
                    // These overwrite the values Get_Local_main_mac_IP read from ipconfig with the
                    // ones stored in the database.
                    standard_data.Computer_Name = dt.Rows[0][dt.Columns.IndexOf("client_name")].ToString();
                    private_common.Computer_Mac = dt.Rows[0][dt.Columns.IndexOf("client_mac")].ToString();
                    standard_data.Computer_IP = dt.Rows[0][dt.Columns.IndexOf("client_ip")].ToString();
                    private_common.Computer_department_Name = dt.Rows[0][dt.Columns.IndexOf("department_name")].ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 重启程序
        /// </summary>
        /// <param name="delay_second"></param>
        public static void Restart_Application_With_Delay(int delay_second = 2)
        {
            try
            {
                // ExecutablePath is this program's own exe, which the command below starts again.
                string exePath = Application.ExecutablePath;

                // cmd waits delay_second seconds and then starts the exe. Example: with 1 the
                // arguments are /c timeout /t 1 /nobreak && start "" "path". The empty quotes are
                // start's window title, so the quoted path is taken as the program to run.
                ProcessStartInfo psi = new ProcessStartInfo()
                {
                    FileName = "cmd.exe",
                    Arguments = string.Format("/c timeout /t {0} /nobreak && start \"\" \"{1}\"",delay_second,exePath),
                    WindowStyle = ProcessWindowStyle.Hidden,
                    CreateNoWindow = true,
                    UseShellExecute = false
                };

                // The helper cmd is launched first and this process exits right after, so the old
                // instance is gone before the timeout ends. The method never returns to its caller
                // on either path, and the exit code is 1 when starting the helper fails.
                System.Diagnostics.Process.Start(psi);
                // 快速退出当前进程（释放端口）
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                MessageBox.Show("重启程序失败"+ex.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }
        }


        /// <summary>
        /// 得到客户电脑ID
        /// </summary>
        public static Boolean get_Client_ID()
        {
            Boolean blnResult = false;

            //检查是否有记录
            try
            {
                // Looks up this company's client row by MAC, so Computer_Mac must already hold the
                // address, normally from Get_Local_main_mac_IP.
                string mySql = "select ID from CDS_company_Client where company_ID='" + Sql_Text(standard_data.company_ID) + "' and mac='" + Sql_Text(private_common.Computer_Mac) + "'";
                System.Data.DataTable dt = new System.Data.DataTable();
                standard_sql.exeSqlCommon_Base(mySql, ref dt);
                // No row means the computer is new: a row is inserted and then fetched back by a
                // fresh GUID, because the insert itself returns no ID. The N format gives 32 hex
                // digits with no hyphens.
                if (dt.Rows.Count == 0)
                {
                    //本机配置信息
                    string loc_info = doCommand("ipconfig", "/all", true);

                    //本机名称
                    string loc_name = Environment.MachineName;

                    //保存当前写入的Guid
                    string mw_guid = Guid.NewGuid().ToString("N");

                    //建立记录
                    mySql = "insert into CDS_company_Client(company_ID,name,mac,ipconfig,login_Ver,DT_use,Guid) \r\n" +
                        "                                             values ('" + Sql_Text(standard_data.company_ID) + "','" + Sql_Text(loc_name) + "','" + Sql_Text(private_common.Computer_Mac) + "','" 
                        + Sql_Text(standard_function.Encrypt(loc_info, "ENCRYPTION_KEY_PLACEHOLDER")) + "','" + Sql_Text(private_common.ver_Client) + "',getDate(),'" + mw_guid + "')";
                    // The row stores the company, name and MAC, the ipconfig text after
                    // standard_function.Encrypt, the client version, the server's current time and
                    // the GUID.
                    standard_sql.exeSqlCommon_Base(mySql);

                    //返回ID
                    mySql = "select ID from CDS_company_Client where company_ID='" + Sql_Text(standard_data.company_ID) + "' and Guid='" + mw_guid + "'";
                    dt = new System.Data.DataTable();
                    // Reads the ID of the row just inserted by matching the GUID written with it.
                    standard_sql.exeSqlCommon_Base(mySql, ref dt);
                    // If the read-back finds nothing, the method returns false and Computer_ID is
                    // left as it was.
                    if (dt.Rows.Count > 0)
                    {
                        standard_data.Computer_ID = dt.Rows[0][dt.Columns.IndexOf("ID")].ToString();
                        blnResult = true;
                    }
                }
                else
                {
                    // An existing row gives its ID directly; when several rows share one MAC, the
                    // first returned is used.
                    standard_data.Computer_ID = dt.Rows[0][dt.Columns.IndexOf("ID")].ToString();
                    blnResult = true;
                }
            }
            catch (Exception ex)
            {
                // Database errors are shown and the result stays false.
                MessageBox.Show(ex.Message);
            }

            return blnResult;
        }

        /// <summary>
        /// 得到客户电脑的其他内容
        /// </summary>
        public static Boolean get_Client_Message()
        {
            Boolean blnResult = false;

            try
            {
                //先得到ID
                if (get_Client_ID())
                {
                    // Runs only after get_Client_ID succeeded, so Computer_ID points at this
                    // computer's row. It loads the usage, authorisation, remote and startup
                    // settings plus the delete flags handled below.
                    string mySql = "select ID,Use_Flag,Authorize_Flag,DT_Authorize,Authorize_Msg_Show_Flag,login_use_group_Flag,\r\n" +
                                   "                                  remote_auto_Flag,remote_show_Flag,loading_wait_value,login_topMost_Flag,\r\n" +
                                   "                                  delete_update_Flag,delete_tool_Flag,delete_tool_Files_Flag,delete_tool_Files_List,\r\n" +
                                   "                                  delete_bin_Flag,delete_bin_common_Flag,delete_bin_help_Flag,delete_bin_remote_Flag\r\n" +
                                   "                             from CDS_company_Client \r\n" +
                                   "                            where ID='" + Sql_Text(standard_data.Computer_ID) + "'";
                    System.Data.DataTable dt = new System.Data.DataTable();
                    standard_sql.exeSqlCommon_Base(mySql, ref dt);
                    if (dt.Rows.Count > 0)
                    {
                        standard_data.Computer_ID = dt.Rows[0][dt.Columns.IndexOf("ID")].ToString();
                        // A DBNull in any of these columns makes its Convert call throw, which
                        // skips the rest, including the file deletion, and the method returns
                        // false.
                        standard_data.Computer_Use_Flag = Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("use_Flag")]);
                        private_common.Computer_Authorize_Flag = Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("Authorize_Flag")]);
                        private_common.Computer_Authorize_Show_Flag = Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("Authorize_Msg_Show_Flag")]);
                        private_common.Computer_Authorize_DT = Convert.ToDateTime(dt.Rows[0][dt.Columns.IndexOf("DT_Authorize")]);
                        private_common.Computer_Use_Group_Flag = Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("login_use_group_Flag")]);
                        private_common.Computer_Top_Flag = Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("login_topMost_Flag")]);
                        standard_data.Computer_loading_wait_value = Convert.ToInt32(dt.Rows[0][dt.Columns.IndexOf("loading_wait_value")]);

                        private_common.Computer_Remote_Auto = Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("remote_auto_Flag")]);
                        private_common.Computer_Remote_Show = Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("remote_show_Flag")]);

                        //删除文件处理---一旦删除后需要重启程序
                        Boolean blnDeleted = false;

                        //删除自动更新工具标记
                        if (Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("delete_update_Flag")]))
                        {
                            // Looks for eUpdate.exe in the program's own folder. The flag is
                            // cleared in the database only after the delete succeeds, so a failed
                            // delete leaves it set for the next run.
                            DirectoryInfo theFolder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                            foreach (FileInfo NextFile in theFolder.GetFiles())
                            {
                                if (NextFile.Name == "eUpdate.exe")
                                {
                                    try
                                    {
                                        NextFile.Delete();
                                        // Computer_ID goes into these updates without quotes, so
                                        // it must be numeric text, as read from the ID column.
                                        mySql = "update CDS_company_Client set delete_update_Flag=0 where id=" + standard_data.Computer_ID;
                                        standard_sql.exeSqlCommon_Base(mySql);
                                        blnDeleted = true;
                                    }
                                    catch
                                    {

                                    }
                                    break;
                                }
                            }
                        }

                        //删除tool文件夹中所有文件标记
                        if (Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("delete_tool_Flag")]))
                        {
                            // Deletes every file in the tool folder, and each success runs the
                            // same update again. An empty folder leaves the flag set and causes no
                            // restart, and a missing folder makes GetFiles throw into the outer
                            // catch.
                            DirectoryInfo theFolder = new DirectoryInfo(private_common.path_tool);
                            foreach (FileInfo NextFile in theFolder.GetFiles())
                            {
                                try
                                {
                                    NextFile.Delete();
                                    mySql = "update CDS_company_Client set delete_tool_Flag=0 where id=" + standard_data.Computer_ID;
                                    standard_sql.exeSqlCommon_Base(mySql);
                                    blnDeleted = true;
                                }
                                catch
                                {

                                }
                            }
                        }

                        //删除tool文件夹中部分文件标记
                        if (Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("delete_tool_Files_Flag")]))
                        {
                            DirectoryInfo theFolder = new DirectoryInfo(private_common.path_tool);
                            List<string> delList = new List<string>();
                            // The list is split on '|'. Example: a.dll|b.exe gives a.dll and
                            // b.exe, and for each entry the first file whose name contains it is
                            // deleted. The folder is listed again for each entry, so removed files
                            // are not seen twice. An empty entry, such as one from a trailing '|',
                            // matches any name.
                            delList = Convert.ToString(dt.Rows[0][dt.Columns.IndexOf("delete_tool_Files_List")]).Split('|').ToList();
                            foreach (string delContent in delList)
                            {
                                foreach (FileInfo NextFile in theFolder.GetFiles())
                                {
                                    // This is a substring test, so an entry of .dll matches
                                    // whichever dll file is listed first.
                                    if (NextFile.Name.Contains(delContent))
                                    {
                                        try
                                        {
                                            NextFile.Delete();
                                            mySql = "update CDS_company_Client set delete_tool_Files_Flag=0 where id=" + standard_data.Computer_ID;
                                            standard_sql.exeSqlCommon_Base(mySql);
                                            blnDeleted = true;
                                        }
                                        catch
                                        {

                                        }
                                        break;
                                    }
                                }
                            }
                        }

                        //删除bin文件夹中所有文件标记
                        if (Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("delete_bin_Flag")]))
                        {
                            // Same all-files pattern as the tool folder, applied to the bin
                            // folder, with the same empty-folder and missing-folder outcomes.
                            DirectoryInfo theFolder = new DirectoryInfo(private_common.path_bin);
                            foreach (FileInfo NextFile in theFolder.GetFiles())
                            {
                                try
                                {
                                    NextFile.Delete();
                                    mySql = "update CDS_company_Client set delete_bin_Flag=0 where id=" + standard_data.Computer_ID;
                                    standard_sql.exeSqlCommon_Base(mySql);
                                    blnDeleted = true;
                                }
                                catch
                                {

                                }
                            }
                        }

                        //删除bin文件夹中common.dll文件标记
                        if (Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("delete_bin_common_Flag")]))
                        {
                            DirectoryInfo theFolder = new DirectoryInfo(private_common.path_bin);
                            foreach (FileInfo NextFile in theFolder.GetFiles())
                            {
                                // Only client_Common.dll is removed. The break ends the scan once
                                // the name is found, whether or not the delete worked.
                                if (NextFile.Name == "client_Common.dll")
                                {
                                    try
                                    {
                                        NextFile.Delete();
                                        mySql = "update CDS_company_Client set delete_bin_common_Flag=0 where id=" + standard_data.Computer_ID;
                                        standard_sql.exeSqlCommon_Base(mySql);
                                        blnDeleted = true;
                                    }
                                    catch
                                    {

                                    }
                                    break;
                                }
                            }
                        }

                        //删除bin文件夹中help.dll文件标记
                        if (Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("delete_bin_help_Flag")]))
                        {
                            DirectoryInfo theFolder = new DirectoryInfo(private_common.path_bin);
                            foreach (FileInfo NextFile in theFolder.GetFiles())
                            {
                                // Same single-file pattern for eHelp.dll in the bin folder.
                                if (NextFile.Name == "eHelp.dll")
                                {
                                    try
                                    {
                                        NextFile.Delete();
                                        mySql = "update CDS_company_Client set delete_bin_help_Flag=0 where id=" + standard_data.Computer_ID;
                                        standard_sql.exeSqlCommon_Base(mySql);
                                        blnDeleted = true;
                                    }
                                    catch
                                    {

                                    }
                                    break;
                                }
                            }
                        }

                        //删除remote文件夹中远程控制程序标记
                        if (Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("delete_bin_remote_Flag")]))
                        {
                            DirectoryInfo theFolder = new DirectoryInfo(private_common.path_remote);
                            foreach (FileInfo NextFile in theFolder.GetFiles())
                            {
                                if (NextFile.Name == "eRemote_Server.exe")
                                {
                                    try
                                    {
                                        //结束进程
                                        Process_kill("eRemote_Server");
                                        // The server is stopped first because Windows will not
                                        // delete an exe that is running. If it has not exited yet,
                                        // the delete throws, the error is ignored and the flag
                                        // stays set.
                                        NextFile.Delete();
                                        mySql = "update CDS_company_Client set delete_bin_remote_Flag=0 where id=" + standard_data.Computer_ID;
                                        standard_sql.exeSqlCommon_Base(mySql);
                                        blnDeleted = true;
                                    }
                                    catch
                                    {

                                    }
                                    break;
                                }
                            }
                        }

                        // Restart_Application_With_Delay ends this process, so the line below runs
                        // only when nothing was deleted.
                        if (blnDeleted)
                            Restart_Application_With_Delay(1);

                        blnResult = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            return blnResult;
        }

        /// <summary>
        /// 开始远程控制
        /// </summary>
        public static void start_remote_server(Boolean show_form)
        {
            try
            {
                // Starts the server only when no eRemote_Server process is running and its exe
                // exists in the remote folder next to the program; otherwise nothing happens.
                if (!Process_Exist("eRemote_Server"))
                {
                    string remoteServerPath = Path.Combine(Application.StartupPath, "remote", "eRemote_Server.exe");
                    if (File.Exists(remoteServerPath))
                    {
                        System.Diagnostics.Process cp = new System.Diagnostics.Process();
                        cp.StartInfo.UseShellExecute = true;
                        cp.StartInfo.FileName = remoteServerPath;
                        // The bool is formatted as True or False, so the arguments read like True
                        // R. Any start error is swallowed.
                        cp.StartInfo.Arguments = string.Format("{0} R", show_form);
                        cp.Start();
                    }
                }
            }
            catch
            {

            }
        }
    }
}
