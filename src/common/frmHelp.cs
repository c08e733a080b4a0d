/*
 * Builds a help window entirely in code. A single read-only, multiline text box fills the form and
 * lists the main screen's operations and shortcuts.
 */
using System.Drawing;
using System.Windows.Forms;

namespace eHelp
{
    //操作帮助：非模态窗口，列出主界面的操作
    public class frmHelp : Form
    {
        public frmHelp()
        {
            TextBox textBox_help = new TextBox();
            textBox_help.Multiline = true;
            textBox_help.ReadOnly = true;
            textBox_help.Dock = DockStyle.Fill;
            textBox_help.Font = new Font("微软雅黑", 10.5F);
            // A multiline TextBox breaks lines on \r\n, so each entry ends with that pair.
            textBox_help.Text = "主操作：打开开始菜单，选择功能\r\n"
                              + "主桌面：回到日常应用\r\n"
                              + "日常应用：点击模块图标打开模块；F5 刷新，F8 显示版本\r\n"
                              + "查询方式：左右键切换商品查询方式\r\n"
                              + "单据打印：是/否\r\n"
                              + "点击顶部的公司、员工信息：员工资料、修改密码\r\n"
                              + "Alt+Shift+E：关闭系统";
            Controls.Add(textBox_help);
            Text = "操作帮助";
            // Fixes a 420 by 220 client area centred on screen, sized for these seven lines at
            // 10.5-point font.
            ClientSize = new Size(420, 220);
            StartPosition = FormStartPosition.CenterScreen;
            ShowIcon = false;
        }
    }
}
