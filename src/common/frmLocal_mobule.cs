/*
 * Shows the modules the current operator may open as a grid of local_mobule tiles inside a centred
 * panel, and offers context-menu actions that update program files. show_item reads the company's
 * allowed module IDs and then queries either every default-theme module (super user) or the
 * staff's permitted modules filtered by those IDs and the current theme. For each result row it
 * builds a tile and queues a DLL download when the local file is missing or its version differs.
 * It then deletes image files that no result row names and downloads missing images in the
 * background. Load and F5 call show_item, Shown centres the panel and auto-opens flagged tiles,
 * and the context menu opens only when the company's update flag is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace common
{
    public class frmLocal_mobule : Form
    {
        /// <summary>
        /// Win32 call that sets the process working-set limits; passing -1 for both sizes asks
        /// Windows to trim the working set.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize")]
        public static extern int SetProcessWorkingSetSize(IntPtr process, int minSize, int maxSize);

        /// <summary>
        /// Forces a full collection, waits for finalizers, then trims the working set on NT
        /// platforms; any exception is swallowed, so a failure passes silently.
        /// </summary>
        public static void clearMemory()
        {
            try
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, -1, -1);
                }
            }
            catch
            {

            }
        }
        public frmLocal_mobule()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Docking and tile building happen here, before Shown, so the AutoSize tile panel already
        /// has its final size when Shown centres it.
        /// </summary>
        private void frmLocal_mobule_Load(object sender, EventArgs e)
        {
            this.Dock = DockStyle.Fill;
            show_item();
        }

        private void frmLocal_mobule_Shown(object sender, EventArgs e)
        {
            FormBorderStyle = FormBorderStyle.None;

            // Centres the tile panel with a 10-pixel upward offset, e.g. form 1074x527 and panel
            // 120x177 give Top = (527-177)/2-10 = 165 and Left = (1074-120)/2 = 477.
            panel_mobule_list.Top = (Height - panel_mobule_list.Height) / 2 - 10;
            panel_mobule_list.Left = (Width - panel_mobule_list.Width) / 2;

            init_color();
            // Auto-open runs only here, on the first show; tiles rebuilt later by F5 or a refresh
            // are not auto-opened. The loop casts every child, so the panel must hold only
            // local_mobule controls.
            foreach (local_mobule bn in panel_mobule_list.Controls)
            {
                if (bn.open_auto_Flag)
                {
                    bn.do_open();
                }
            }
        }
        /// <summary>
        /// KeyPreview is set in InitializeComponent, so the form receives these keys even when a
        /// tile has focus; F5 reclaims memory and rebuilds the tiles, F8 toggles every tile's
        /// version label.
        /// </summary>
        private void frmLocal_mobule_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                clearMemory();

                show_item();
            }
            else if (e.KeyCode == Keys.F8)
            {
                foreach (Control bn in panel_mobule_list.Controls)
                {
                    (bn as local_mobule).label_ver.Visible = !(bn as local_mobule).label_ver.Visible;
                }
            }
        }
       
        public void init_color()
        {
            panel_main.BackColor = private_common.main_func_backColor;
        }

        private static string add_in_parameters(List<string> values, List<SqlParameter> parameters)
        {
            List<string> names = new List<string>();
            for (int i = 0; i < values.Count; i++)
            {
                string name = "@module_id" + i;
                names.Add(name);
                parameters.Add(new SqlParameter(name, values[i]));
            }
            return names.Count > 0 ? string.Join(",", names.ToArray()) : "null"; // 空列表：in (null) 不匹配任何模块
        }
        
        /// <summary>
        /// Rebuilds the tile grid from the database and keeps local DLLs and images in step with
        /// the result rows; any exception ends the rebuild with a message box.
        /// </summary>
        private void show_item()
        {
            try
            {
                string tool_path = Application.StartupPath + "\\image\\";

                // 创建文件夹
                if (!Directory.Exists(tool_path)) Directory.CreateDirectory(tool_path);

                // top/left track the next tile position; mod_height and mod_width are the 10-pixel
                // gaps between rows and columns.
                int top = 0;
                int left = 0;
                int mod_height = 10;
                int mod_width = 10;

                // Reset first so that, when no company row is found, the list stays empty and
                // non-super users see no modules.
                common_data.company_module_list = new List<string>();

                string strsql = @"select base_company_type.module_ID_List from CDS_company inner join  base_company_type on CDS_company.TYPE_ID=base_company_type.ID 
                         where CDS_company.ID=@company_id";
                DataTable Table = new DataTable();
                standard_sql.exeSqlCommon_Base(strsql, ref Table, new SqlParameter[] { new SqlParameter("@company_id", standard_data.company_ID) });
                if (Table.Rows.Count > 0)
                {
                    // The IDs are stored as one '|'-separated string, e.g. "1|4|9" becomes
                    // ["1","4","9"]; an empty string yields one empty entry.
                    common_data.company_module_list = Table.Rows[0][0].ToString().Split('|').ToList();
                }

                ArrayList filelist = new ArrayList();
                ArrayList image_list = new ArrayList();

                // Shared by both queries; for the non-super query add_in_parameters appends the
                // module-ID parameters to this same list.
                List<SqlParameter> sqlParameters = new List<SqlParameter>
                {
                    new SqlParameter("@company_id", standard_data.company_ID),
                    new SqlParameter("@staff_id", standard_data.operator_ID),
                    new SqlParameter("@theme_id", standard_data.theme_ID),
                };

                string strSql;
                // The super-user query ignores staff permissions, the company module list and the
                // theme ID, takes the 'default' theme, and uses the literal 'false' so no tile
                // auto-opens.
                if (standard_data.supper_Flag)
                {
                    strSql = @"select sys_module.ID AS module_ID,'false' AS limit_module_auto_FLag,
                                      sys_module.name_show AS module_name_show,sys_module.name_full AS module_name_full,
                                      sys_module.image_Item AS module_image_Item,sys_module.file_Ver AS module_file_Ver,sys_module.frm_Name AS module_frm_Name,
                                      sys_theme_module.ID AS theme_module_ID,sys_theme_module.image_TB_big AS module_image_TB_big,sys_theme_module.image_file_name AS module_image_file_name
                                 from sys_module inner join sys_theme_module on sys_module.ID=sys_theme_module.module_ID
                                                 inner join sys_theme on sys_theme.ID=sys_theme_module.theme_ID
                                where sys_theme.DM='default'
                             order by sys_module.bh ";
                }
                else
                {
                    strSql = @"select sys_module.ID AS module_ID,CDS_staff_limit_module.auto_FLag AS limit_module_auto_FLag,
                                      sys_module.name_show AS module_name_show,sys_module.name_full AS module_name_full,
                                      sys_theme_module.ID AS theme_module_ID,sys_theme_module.image_TB_big AS module_image_TB_big,sys_theme_module.image_file_name AS module_image_file_name,
                                      sys_module.file_Ver AS module_file_Ver,sys_module.frm_Name AS module_frm_Name
                                 from CDS_staff_limit_module inner join sys_module on CDS_staff_limit_module.yszd_ID=sys_module.yszd_ID
                                                             inner join sys_theme_module on sys_module.ID=sys_theme_module.module_ID
                                                             inner join sys_theme on sys_theme.ID=sys_theme_module.theme_ID
                                where CDS_staff_limit_module.company_ID=@company_id
                                  and CDS_staff_limit_module.staff_ID=@staff_id
                                  and sys_module.id in (" + add_in_parameters(common_data.company_module_list, sqlParameters) + @")
                                  and sys_theme.id=@theme_id
                             order by sys_module.bh ";
                }

                DataTable bbsTable = new DataTable();
                // Columns are later read by name through IndexOf, so the two queries may list
                // their columns in different orders.
                standard_sql.exeSqlCommon_Base(strSql, ref bbsTable, sqlParameters.ToArray());

                // 清空显示区域
                foreach (local_mobule old_mobule in panel_mobule_list.Controls.Cast<local_mobule>().ToList())
                {
                    old_mobule.Dispose();
                    old_mobule.pictureBox_cmd.BackgroundImage?.Dispose();
                }
                panel_mobule_list.Controls.Clear();

                // Tiles run left to right and wrap after every ninth, e.g. at i = 8 (the ninth
                // tile) (8+1) % 9 == 0, so top moves down one tile height plus 10 and left returns
                // to 0.
                for (int i = 0; i < bbsTable.Rows.Count; i++)
                {
                    local_mobule mobel = new local_mobule();

                    mobel.Left = left;
                    mobel.Top = top;
                    mobel.label_cmd_Name.Text = bbsTable.Rows[i][bbsTable.Columns.IndexOf("module_name_show")].ToString();

                    mobel.frm_Name = bbsTable.Rows[i][bbsTable.Columns.IndexOf("module_frm_Name")].ToString();
                    mobel.mobule_ID = bbsTable.Rows[i][bbsTable.Columns.IndexOf("module_ID")].ToString();
                    mobel.name_full = bbsTable.Rows[i][bbsTable.Columns.IndexOf("module_name_full")].ToString();

                    mobel.label_ver.Text = bbsTable.Rows[i][bbsTable.Columns.IndexOf("module_file_Ver")].ToString();
                    // Convert.ToBoolean accepts both the literal 'false' and a bit column; a null
                    // flag throws and ends the rebuild through the outer catch.
                    mobel.open_auto_Flag = Convert.ToBoolean(bbsTable.Rows[i][bbsTable.Columns.IndexOf("limit_module_auto_FLag")]);
                    // 获得图标
                    try
                    {
                        // A null or non-image value throws inside this try, and the tile simply
                        // has no icon. The stream is left open because Image.FromStream needs it
                        // for the image's lifetime.
                        byte[] Photo_Image = (byte[])bbsTable.Rows[i][bbsTable.Columns.IndexOf("module_image_TB_big")];
                        MemoryStream PhotoStrm_Image = new System.IO.MemoryStream(Photo_Image);
                        mobel.pictureBox_cmd.BackgroundImage = System.Drawing.Image.FromStream(PhotoStrm_Image);
                    }
                    catch
                    {

                    }

                    // 检查模块文件是否需要更新
                    string module_file = private_common.path_tool + mobel.frm_Name + ".Dll";
                    // A DLL is queued when it is absent, or when its ProductVersion differs from
                    // the module's file_Ver text, e.g. file 1.0.2 against row 1.0.3.
                    if (!((File.Exists(module_file))
                        && mobel.label_ver.Text == FileVersionInfo.GetVersionInfo(module_file).ProductVersion))
                    {
                        filelist.Add(mobel.frm_Name + ".Dll");
                    }

                    panel_mobule_list.Controls.Add(mobel);
                    left = left + mobel.Width + mod_width;

                    if (((i + 1) % (9)) == 0)
                    {
                        top = top + mobel.Height + mod_height;
                        left = 0;
                    }
                }
                // ShowDialog blocks, so the image cleanup and image downloads below wait until the
                // module DLLs have finished downloading.
                if (filelist.Count > 0)
                {
                    frmDown_file frm = new frmDown_file();
                    frm.file_list = filelist;
                    frm.file_Path = private_common.path_tool;
                    frm.file_in_ftp_path = "tool";
                    frm.ShowDialog();
                }

                // Deletes each image file whose name without extension matches no row's
                // module_image_file_name. The inner loop decides on its first pass, because the
                // Select does not depend on i; with zero rows it never runs, so nothing is
                // deleted.
                DirectoryInfo TheFolder = new DirectoryInfo(private_common.path_image);
                //清理
                foreach (FileInfo NextFile in TheFolder.GetFiles())
                {
                    for (int i = 0; i < bbsTable.Rows.Count; i++)
                    {
                        if (bbsTable.Select("module_image_file_name='" + Path.GetFileNameWithoutExtension(NextFile.Name) + "'").Length == 0)
                        {
                            File.Delete(NextFile.FullName);
                            break;
                        }
                    }
                }

                // 下载
                for (int i = 0; i < bbsTable.Rows.Count; i++)
                {
                    // Images are expected as <module_image_file_name>.png; for each missing file
                    // the row's theme_module_ID is queued.
                    string file_to_check_name = private_common.path_image + bbsTable.Rows[i][bbsTable.Columns.IndexOf("module_image_file_name")].ToString() + ".png";
                    if (!File.Exists(file_to_check_name))
                    {
                        image_list.Add(bbsTable.Rows[i][bbsTable.Columns.IndexOf("theme_module_ID")].ToString());
                    }
                }
                if (image_list.Count > 0)
                {
                    // Runs on a thread-pool thread so the form does not wait for the images.
                    ThreadPool.QueueUserWorkItem(do_download.DownLoad_background_image, image_list);
                }
            }
            catch (Exception ex)
            {
                // Tiles added before the failure stay on the panel.
                MessageBox.Show(ex.Message);
            }
        }

        #region 菜单处理
        /// <summary>
        /// show_item runs after the theme and common-data refresh calls and before the limit and
        /// theme init calls, so the tiles are rebuilt between those two pairs.
        /// </summary>
        private void toolStripMenuItem_refresh_parameter_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("是否刷新系统模块？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.No) return;

            // 先回去主题
            private_theme.get_themeID();
            // 重新更新信息
            private_use_function.get_CommonMessage();
            // 重新显示模块名称
            show_item();
            // 重新显示权限信息
            common_init_data.init_Limit_module_function();
            // 主题切换
            common_init_data.init_Theme_module_function();
            MessageBox.Show("完成。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Downloads every permitted module DLL whatever its version, then the two client libraries
        /// into bin, then restarts. The query always applies staff permissions, even for super
        /// users.
        /// </summary>
        private void toolStripMenuItem_update_module_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("是否升级系统模块？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.No) return;

            try
            {
                // 下载系统的模块
                #region
                List<SqlParameter> sqlParameters = new List<SqlParameter>
                {
                    new SqlParameter("@company_id", standard_data.company_ID),
                    new SqlParameter("@staff_id", standard_data.operator_ID),
                    new SqlParameter("@theme_id", standard_data.theme_ID),
                };

                // Same filter as the non-super query in show_item, but only module file names are
                // needed.
                string strsql = @"select sys_module.frm_Name AS module_frm_Name
                             from CDS_staff_limit_module inner join sys_module on CDS_staff_limit_module.yszd_ID=sys_module.yszd_ID
                                                         inner join sys_theme_module on sys_module.ID=sys_theme_module.module_ID
                                                         inner join sys_theme on sys_theme.ID=sys_theme_module.theme_ID
                            where CDS_staff_limit_module.company_ID=@company_id
                              and CDS_staff_limit_module.staff_ID=@staff_id
                              and sys_module.id in (" + add_in_parameters(common_data.company_module_list, sqlParameters) + @")
                              and sys_theme.id=@theme_id";

                DataTable Table = new DataTable();
                standard_sql.exeSqlCommon_Base(strsql, ref Table, sqlParameters.ToArray());
                ArrayList filelist = new ArrayList();
                for (int i = 0; i < Table.Rows.Count; i++)
                {
                    filelist.Add(Table.Rows[i][Table.Columns.IndexOf("module_frm_Name")].ToString() + ".Dll");
                }
                // 开始下载
                if (filelist.Count > 0)
                {
                    frmDown_file frm = new frmDown_file();
                    frm.file_list = filelist;
                    frm.file_Path = private_common.path_tool;
                    frm.file_in_ftp_path = "tool";
                    frm.ShowDialog();
                }
                #endregion
                // 下载程序
                #region
                filelist.Clear();
                filelist.Add("client_Common.dll");
                filelist.Add("client_Standard.dll");

                // 开始下载
                if (filelist.Count > 0)
                {
                    frmDown_file frm = new frmDown_file();
                    frm.file_list = filelist;
                    // These libraries go to the bin folder under the startup path, not to the
                    // module tool path.
                    frm.file_Path = Path.Combine(Application.StartupPath, "bin");
                    frm.file_in_ftp_path = "bin";
                    frm.ShowDialog();
                }
                #endregion

                MessageBox.Show("升级完成,系统重新登录。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The restart runs only after both modal downloads have returned.
                private_my_function.restart_software();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Fetches the remote-management executable and its JSON library into the remote path; no
        /// restart follows.
        /// </summary>
        private void toolStripMenuItem_update_remote_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("是否升级远程管理？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.No) return;

            try
            {
                ArrayList filelist = new ArrayList();
                filelist.Add("eRemote_Server.exe");
                filelist.Add("Newtonsoft.Json.dll");

                // 开始下载
                if (filelist.Count > 0)
                {
                    frmDown_file frm = new frmDown_file();
                    frm.file_list = filelist;
                    frm.file_Path = private_common.path_remote;
                    frm.file_in_ftp_path = "remote";
                    frm.ShowDialog();
                }
                MessageBox.Show("完成。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// Downloads a new main executable, starts eUpdate.exe and ends this process.
        /// </summary>
        private void toolStripMenuItem_update_File_soft_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("是否升级并重启系统程序？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.No) return;

            try
            {
                ArrayList filelist = new ArrayList();
                filelist.Add("eClient.exe");
                // 开始下载
                if (filelist.Count > 0)
                {
                    frmDown_file frm = new frmDown_file();
                    frm.file_list = filelist;
                    frm.file_Path = Application.StartupPath;
                    frm.file_in_ftp_path = "web";
                    // The download is stored as eClient_new.exe rather than over the running
                    // executable.
                    frm.change_file_name_Flag = true;
                    frm.new_file_name = "eClient_new.exe";
                    frm.ShowDialog();
                }

                // 重启

                string currentExePath = Application.ExecutablePath;
                int currentProcessId = Process.GetCurrentProcess().Id;
                Process updaterProcess = new Process();
                updaterProcess.StartInfo.FileName = Path.Combine(Application.StartupPath, "eUpdate.exe");
                updaterProcess.StartInfo.CreateNoWindow = true;
                updaterProcess.StartInfo.UseShellExecute = false;

                // 参数 1|C:\Path\To\Client\Client.exe
                updaterProcess.StartInfo.Arguments = string.Format("{0}|\"{1}\"", currentProcessId, currentExePath);
                updaterProcess.Start();

                // Environment.Exit ends the process at once, right after the updater starts, and
                // the updater has this process's ID.
                Environment.Exit(0);

                MessageBox.Show("完成。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens the context menu only when the company's can_update_Flag is true. A missing
        /// company row or a null flag counts as false, so the whole menu, including parameter
        /// refresh, stays closed.
        /// </summary>
        private void contextMenuStrip_main_Opening(object sender, CancelEventArgs e)
        {
            bool enabled_Falg = false;
            // 查看公司的升级情况
            string strSql = "select can_update_Flag from CDS_company where id=@id";

            DataTable bbsTable = new DataTable();
            SqlParameter sqlParameter = new SqlParameter("@id", standard_data.company_ID);
            standard_sql.exeSqlCommon_Base(strSql, ref bbsTable, new SqlParameter[] { sqlParameter });
            if (bbsTable.Rows.Count > 0)
            {
                enabled_Falg = !bbsTable.Rows[0].IsNull(bbsTable.Columns.IndexOf("can_update_Flag")) ? Convert.ToBoolean(bbsTable.Rows[0][bbsTable.Columns.IndexOf("can_update_Flag")]) : false;
            }
            if (!enabled_Falg)
            {
                e.Cancel = !enabled_Falg;
            }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer dispose pattern: releases the component container that owns the context menu,
        /// then the form's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the context menu hangs on panel_main, KeyPreview enables the F5/F8
        /// handler, and the Fixed3D border is replaced by None in Shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel_mobule_list = new System.Windows.Forms.Panel();
            this.panel_main = new System.Windows.Forms.Panel();
            this.contextMenuStrip_main = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_refresh_parameter = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator_Line10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_update_File_soft = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_update_File_module = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_update_File_remote = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_main.SuspendLayout();
            this.contextMenuStrip_main.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_mobule_list
            // 
            this.panel_mobule_list.AutoSize = true;
            this.panel_mobule_list.BackColor = System.Drawing.Color.Transparent;
            this.panel_mobule_list.Location = new System.Drawing.Point(210, 69);
            this.panel_mobule_list.Name = "panel_mobule_list";
            this.panel_mobule_list.Size = new System.Drawing.Size(120, 177);
            this.panel_mobule_list.TabIndex = 0;
            // 
            // panel_main
            // 
            this.panel_main.BackColor = System.Drawing.Color.Gray;
            this.panel_main.ContextMenuStrip = this.contextMenuStrip_main;
            this.panel_main.Controls.Add(this.panel_mobule_list);
            this.panel_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_main.Location = new System.Drawing.Point(0, 0);
            this.panel_main.Name = "panel_main";
            this.panel_main.Size = new System.Drawing.Size(1074, 527);
            this.panel_main.TabIndex = 52;
            // 
            // contextMenuStrip_main
            // 
            this.contextMenuStrip_main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_refresh_parameter,
            this.toolStripSeparator_Line10,
            this.toolStripMenuItem_update_File_soft,
            this.toolStripMenuItem_update_File_module,
            this.toolStripMenuItem_update_File_remote});
            this.contextMenuStrip_main.Name = "contextMenuStrip_main";
            this.contextMenuStrip_main.Size = new System.Drawing.Size(181, 120);
            this.contextMenuStrip_main.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_main_Opening);
            // 
            // toolStripMenuItem_refresh_parameter
            // 
            this.toolStripMenuItem_refresh_parameter.Name = "toolStripMenuItem_refresh_parameter";
            this.toolStripMenuItem_refresh_parameter.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_refresh_parameter.Text = "参数刷新";
            this.toolStripMenuItem_refresh_parameter.Click += new System.EventHandler(this.toolStripMenuItem_refresh_parameter_Click);
            // 
            // toolStripSeparator_Line10
            // 
            this.toolStripSeparator_Line10.Name = "toolStripSeparator_Line10";
            this.toolStripSeparator_Line10.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItem_update_File_soft
            // 
            this.toolStripMenuItem_update_File_soft.Name = "toolStripMenuItem_update_File_soft";
            this.toolStripMenuItem_update_File_soft.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_update_File_soft.Text = "主程序升级";
            this.toolStripMenuItem_update_File_soft.Click += new System.EventHandler(this.toolStripMenuItem_update_File_soft_Click);
            // 
            // toolStripMenuItem_update_File_module
            // 
            this.toolStripMenuItem_update_File_module.Name = "toolStripMenuItem_update_File_module";
            this.toolStripMenuItem_update_File_module.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_update_File_module.Text = "模块功能升级";
            this.toolStripMenuItem_update_File_module.Click += new System.EventHandler(this.toolStripMenuItem_update_module_Click);
            // 
            // toolStripMenuItem_update_File_remote
            // 
            this.toolStripMenuItem_update_File_remote.Name = "toolStripMenuItem_update_File_remote";
            this.toolStripMenuItem_update_File_remote.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_update_File_remote.Text = "远程功能升级";
            this.toolStripMenuItem_update_File_remote.Click += new System.EventHandler(this.toolStripMenuItem_update_remote_Click);
            // 
            // frmLocal_mobule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1074, 527);
            this.ControlBox = false;
            this.Controls.Add(this.panel_main);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLocal_mobule";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = " 日常应用";
            this.Load += new System.EventHandler(this.frmLocal_mobule_Load);
            this.Shown += new System.EventHandler(this.frmLocal_mobule_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmLocal_mobule_KeyDown);
            this.panel_main.ResumeLayout(false);
            this.panel_main.PerformLayout();
            this.contextMenuStrip_main.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// AutoSize panel holding only the tiles; it grows with them, which the centring in Shown
        /// relies on.
        /// </summary>
        private System.Windows.Forms.Panel panel_mobule_list;
        /// <summary>
        /// Its background colour comes from private_common in init_color.
        /// </summary>
        public System.Windows.Forms.Panel panel_main;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_main;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_refresh_parameter;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator_Line10;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_update_File_module;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_update_File_remote;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_update_File_soft;
    }
}
