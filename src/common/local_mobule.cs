/*
 * Shows one tool module as a clickable tile and loads that module on demand. A click on the tile,
 * its picture or its label logs the click, then either brings an already open form with the
 * module's name forward or loads the module DLL from the tool folder, creates the common.frmMain
 * type from it and shows it as a borderless MDI child of Program.frm_main. Set frm_Name, name_full
 * and mobule_ID before Load, because Load builds the tooltips and the DLL path from them. The
 * context menu compares the local DLL version with the one stored in sys_module, and its update
 * item downloads the DLL again through frmDown_file.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace common
{
    public partial class local_mobule : UserControl
    {
        public string mobule_ID;
        public string frm_Name;
        public string name_full;
        public bool open_auto_Flag;

        /// <summary>
        /// Path of this module's DLL, built in Load and read by the context menu to get the file
        /// version.
        /// </summary>
        string tool_file;

        /// <summary>
        /// Background colour captured in Load, so that mouse-leave can restore it after the hover
        /// highlight.
        /// </summary>
        Color my_color;

        public local_mobule()
        {
            InitializeComponent();

            // The name box is read-only, so entering it clears ActiveControl and focus does not
            // stay in it.
            toolStripTextBox_name.Enter += (s, e) => ActiveControl=null ;
        }

        private void local_mobule_Load(object sender, EventArgs e)
        {
            toolTip_main.SetToolTip(pictureBox_cmd, name_full);
            toolTip_main.SetToolTip(label_cmd_Name, name_full);
            my_color = BackColor;
            label_ver.Visible = false;
            // With frm_Name "abc", this gives StartupPath\tool\abc.Dll, the same path do_open
            // builds.
            tool_file = Application.StartupPath + @"\tool\" + frm_Name + ".Dll";
        }

        private void local_mobule_Click(object sender, EventArgs e)
        {
            do_open();
        }

        private void label_cmd_Name_Click(object sender, EventArgs e)
        {
            local_mobule_Click(sender, e);
        }

        private void pictureBox_cmd_Click(object sender, EventArgs e)
        {
            local_mobule_Click(sender, e);
        }

        public void do_open()
        {
            try
            {
                standard_log.save_log("点击：我的应用-" + label_cmd_Name.Text);
                // isOpened also focuses any form it finds, so a second click brings the existing
                // window forward instead of loading another copy.
                if (isOpened(frm_Name)) return;

                string childrenFormName = frm_Name;
                string childrenFormClassName = "common.frmMain";
                string dllFileName = Application.StartupPath + @"\tool\" + frm_Name + ".Dll";

                // Loading from a byte array means the DLL file is not held open by the loaded
                // assembly.
                Assembly fileAssembly = Assembly.Load(File.ReadAllBytes(dllFileName));//加载程序集
                Object fileInstance = fileAssembly.CreateInstance(childrenFormClassName);//实例化程序集
                // If the type is not found, CreateInstance returns null, and the next line throws
                // into the catch below, which shows the message.
                Form frmBase = fileInstance as Form;

                frmBase.MdiParent = Program.frm_main;
                frmBase.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                frmBase.FormClosed += new FormClosedEventHandler(common_init_data.function_close);
                common_data.module_DM = frm_Name;
                // Giving the form the module name is what lets isOpened find it later.
                frmBase.Name = frm_Name;
                frmBase.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        //判断当前窗体是否已经打开
        private bool isOpened(string childrenFormName)
        {
            // Searches the MDI children first (bringing a match to front) and then all open forms
            // (activating a match); it returns true if either search finds the name.
            bool opened = false;

            for (int i = 0; i < Program.frm_main.MdiChildren.Length; i++)
            {
                if (Program.frm_main.MdiChildren[i].Name == childrenFormName)
                {
                    Program.frm_main.MdiChildren[i].BringToFront();
                    opened = true;
                    break;
                }
            }

            foreach (System.Windows.Forms.Form frm in Application.OpenForms)
            {
                if (frm.Name == childrenFormName)
                {
                    frm.Activate();
                    opened = true;
                    break;
                }
            }

            return opened;
        }

        private void pictureBox_cmd_MouseEnter(object sender, EventArgs e)
        {
            this.BackColor = Color.LightGreen;

            this.Cursor = System.Windows.Forms.Cursors.Hand;//鼠标移动到控件上变成小手
        }

        private void pictureBox_cmd_MouseLeave(object sender, EventArgs e)
        {
            this.BackColor = my_color;

            this.Cursor = System.Windows.Forms.Cursors.Default;//鼠标移动到控件上变成默认状态
        }

        private void label_cmd_Name_MouseEnter(object sender, EventArgs e)
        {
            pictureBox_cmd_MouseEnter(sender,e);
        }

        private void label_cmd_Name_MouseLeave(object sender, EventArgs e)
        {
            pictureBox_cmd_MouseLeave(sender, e);
        }

        private void contextMenuStrip_main_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                toolStripTextBox_name.Text = "【"+label_cmd_Name.Text+ "】";
                // If the file is missing, label_ver keeps its earlier text, starting as "label1",
                // and that text is what gets compared below.
                if (System.IO.File.Exists(tool_file)) label_ver.Text = System.Diagnostics.FileVersionInfo.GetVersionInfo(tool_file).ProductVersion;

                // Doubling single quotes keeps the ID inside the SQL literal, and a null ID
                // becomes an empty string.
                string strCom = "select check_Ver_Flag,file_Ver from sys_module where ID='" + (mobule_ID ?? "").Replace("'", "''") + "'";
                DataTable dt = new DataTable();
                standard_sql.exeSqlCommon_Base(strCom, ref dt);

                // Only the first row is read, so an ID with no row throws and the catch shows the
                // error. This handler never sets the update item visible again once it has hidden
                // it.
                if (Convert.ToBoolean(dt.Rows[0][dt.Columns.IndexOf("check_Ver_Flag")]) == true)
                {
                    if (dt.Rows[0][dt.Columns.IndexOf("file_Ver")].ToString() == label_ver.Text) toolStripMenuItem_update.Visible = false;
                }

                if (System.IO.File.Exists(tool_file))
                {
                    toolStripTextBox_ver.Text = "版本：" + System.Diagnostics.FileVersionInfo.GetVersionInfo(tool_file).ProductVersion;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void toolStripMenuItem_update_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("是否更新模块【" + label_cmd_Name.Text + "】？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

            // The update is refused while the module is open, and isOpened has already focused
            // that window.
            if (isOpened(frm_Name))
            {
                MessageBox.Show("该模块已打开，请先关闭，待更新后打开使用。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Downloads only this module's DLL from the remote "tool" folder into
            // private_common.path_tool.
            ArrayList file_list = new ArrayList();
            file_list.Add(frm_Name + ".Dll");
            frmDown_file frmDown_file = new frmDown_file();
            frmDown_file.file_list = file_list;
            frmDown_file.file_Path = private_common.path_tool;
            frmDown_file.file_in_ftp_path = "tool";
            frmDown_file.ShowDialog();
        }
    }
}
