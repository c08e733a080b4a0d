/*
 * Starts the desktop client and blocks until the main form closes. Startup first finds the company
 * from a saved system code or a registration prompt, then runs the login dialog and loads this
 * computer's settings. It also handles optional group company selection and the common data. Each
 * of these steps returns false to abort, and Main then returns before any main form exists. Shared
 * results travel through static fields of private_common, standard_data and private_use_function.
 * For example, set_company fills standard_data.company_ID, which the login dialog's staff queries
 * filter on, so it must run first.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace common
{
    static class Program
    {
        public static Form frm_main;
        /// <summary>
        /// Assigned on the loading form's own thread inside show_wait, before its Shown event
        /// fires, so it is non-null once show_wait returns.
        /// </summary>
        public static Form frm_wait;

        //启动：系统编码（注册码）→ 登录 → 本机登记 → 集团公司选择 → 公共信息 → 加载条 → 主界面
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // A failed or cancelled login returns here, so Main ends and the process exits.
            if (!start_login()) return;

            // show_wait blocks until the loading form is on screen, so it stays visible while the
            // frmMain constructor runs.
            show_wait();
            frm_main = new frmMain();
            frm_main.TopMost = private_common.Computer_Top_Flag;
            //Mono 按当前大小固定不可调整边框的窗口，先放满工作区，最大化才铺满
            frm_main.StartPosition = FormStartPosition.Manual;
            frm_main.Bounds = Screen.PrimaryScreen.WorkingArea;
            // Runs before Application.Run, so the remote server is started before the main message
            // loop begins.
            if (private_common.Computer_Remote_Auto)
                private_use_function.start_remote_server(private_common.Computer_Remote_Show);
            Application.Run(frm_main);
        }

        public static bool start_login()
        {
            // The sysCode file sits next to the executable; get_sysCode reads and rewrites this
            // path, so it must be set first.
            private_common.File_sysCode = Path.Combine(Application.StartupPath, "sysCode");
            private_common.server_Code = ConfigurationManager.AppSettings["server_Code"];

            // Null means the registration dialog was cancelled.
            if (get_sysCode() == null) return false;

            private_use_function.Get_Local_main_mac_IP();

            new frmLogin().ShowDialog();
            // LoginState becomes true only when frmLogin.check_login matches a password, and the
            // exit button sets it false.
            if (!private_use_function.LoginState) return false;

            return start_client();
        }

        //本机登记与标志、集团公司选择、公共信息
        public static bool start_client()
        {
            if (!private_use_function.get_Client_Message()) return false;
            if (!standard_data.Computer_Use_Flag)
            {
                MessageBox.Show("本机已停用，请联系管理员。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // The company picker appears only when the company is a group and this computer is
            // allowed to use group selection; cancelling it aborts startup.
            if (standard_data.company_Group_Flag && private_common.Computer_Use_Group_Flag)
            {
                frmLogin_company_Select frm = new frmLogin_company_Select();
                frm.ShowDialog();
                if (!frm.select_Flag) return false;
            }

            // get_main_func_backColor reads standard_data.operator_theme_ID, so it runs last,
            // after the common and theme data are loaded.
            private_use_function.get_CommonMessage();
            private_theme.get_themeID();
            do_download.exam_client_ver_download();
            get_main_func_backColor();
            return true;
        }

        //系统编码：取自 sysCode 文件；没有（或已无此公司）时输入注册码，正确后写入文件
        public static string get_sysCode()
        {
            if (File.Exists(private_common.File_sysCode))
            {
                // Trim drops whitespace or a trailing newline left in a hand-edited file.
                string sys_Code = File.ReadAllText(private_common.File_sysCode).Trim();
                // A stored code that no longer matches any company falls through to the
                // registration prompt.
                if (set_company(sys_Code)) return sys_Code;
            }

            // Repeats until a code matches a company or the user cancels (frm.flag false).
            while (true)
            {
                frmReg_code frm = new frmReg_code();
                frm.ShowDialog();
                if (!frm.flag) return null;

                if (set_company(frm.code))
                {
                    // The file is written only after the code matched, replacing any older
                    // content.
                    File.WriteAllText(private_common.File_sysCode, frm.code);
                    return frm.code;
                }
                MessageBox.Show("注册码错误，请重新输入。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        //按系统编码找公司
        public static bool set_company(string sys_Code)
        {
            DataTable dt = new DataTable();
            standard_sql.exeSqlCommon_Base("select ID,group_Flag,group_Guid from CDS_company where sys_Code=@sys_Code", ref dt,
                new SqlParameter[] { new SqlParameter("@sys_Code", sys_Code) });
            // No matching row means the code is unknown; if several rows match, the first one is
            // used.
            if (dt.Rows.Count == 0) return false;

            standard_data.company_ID = dt.Rows[0][dt.Columns.IndexOf("ID")].ToString();
            standard_data.company_Group_Flag = Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("group_Flag")]);
            standard_data.company_Group_Guid = dt.Rows[0][dt.Columns.IndexOf("group_Guid")].ToString();
            return true;
        }

        //主界面背景色：操作员的平台肤色
        static void get_main_func_backColor()
        {
            DataTable dt = new DataTable();
            standard_sql.exeSqlCommon_Base("select main_func_backColor from sys_theme where ID=@theme_id", ref dt,
                new SqlParameter[] { new SqlParameter("@theme_id", standard_data.operator_theme_ID ?? string.Empty) });
            if (dt.Rows.Count > 0)
                private_common.main_func_backColor = Color.FromArgb(Convert.ToInt32(dt.Rows[0][0]));
        }

        //加载条在自己的界面线程上显示，直到主界面淡入后关闭
        public static void show_wait()
        {
            // Signalled from the loading thread once its form is shown.
            ManualResetEvent shown = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                frm_wait = new frmLoading();
                frm_wait.Shown += (s, e) => shown.Set();
                Application.Run(frm_wait);
            });
            // WinForms windows need a single-threaded apartment on the thread that runs them.
            thread.SetApartmentState(ApartmentState.STA);
            // A background thread does not keep the process alive after the main form's loop ends.
            thread.IsBackground = true;
            thread.Start();
            // Blocks the startup thread until the loading form has appeared.
            shown.WaitOne();
        }
    }
}
