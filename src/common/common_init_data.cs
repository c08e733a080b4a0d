/*
 * Holds the bottom function bar's overflow button, the theme's module icon table, and the handler
 * that removes a closed function. Items are removed by the closing form's Name, so they must be
 * added with that Name as their key.
 */
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace common
{
    //底部功能栏（已打开的功能）和模块的主题、权限数据
    class common_init_data
    {
        public static int item_witdh_All_totle;   //功能栏可用宽度
        public static int end_space_witdh = 10;    //功能栏右端留空
        public static int item_witdh_more = 60;    //"更多"项宽度
        public static ToolStripDropDownButton item_more_button;

        public static DataTable dt_theme_module = new DataTable();   //主题的模块图标

        //"更多"项：功能栏放不下的功能放在它的下拉里
        public static void item_more()
        {
            item_more_button = new ToolStripDropDownButton("更多");
            item_more_button.AutoSize = false;
            // AutoSize is off, so the width stays fixed at item_witdh_more.
            item_more_button.Width = item_witdh_more;
            item_more_button.Alignment = ToolStripItemAlignment.Right;
            // Hidden until the bar runs out of room.
            item_more_button.Visible = false;
        }

        //功能窗口关闭：从功能栏和"更多"中移除它的项
        public static void function_close(object sender, FormClosedEventArgs e)
        {
            string name = (sender as Form).Name;
            if (common_data.statusStrip_function != null)
                common_data.statusStrip_function.Items.RemoveByKey(name);
            // The null checks let this handler run even before item_more has created the button.
            if (item_more_button != null)
                item_more_button.DropDownItems.RemoveByKey(name);
        }

        public static void init_Theme_module()
        {
            DataTable dt = new DataTable();
            standard_sql.exeSqlCommon_Base("select module_ID,image_file_name from sys_theme_module where theme_ID=@theme_id", ref dt,
                new SqlParameter[] { new SqlParameter("@theme_id", standard_data.theme_ID ?? string.Empty) });
            // The table is replaced, not cleared, so code holding the old table keeps the old
            // rows.
            dt_theme_module = dt;
        }

        //操作员有权限的模块：即开始菜单的数据（my_module_function.dt_staff_menu）
        public static void init_Limit_module_function()
        {
            my_module_function.init_staff_memu_Data();
        }

        //主题的功能图片由 do_download 存为 image\*.png，模块按文件名读取
        public static void init_Theme_module_function()
        {
        }

        //只由模块使用，本目录不含其数据来源
        public static void init_module_function_show_Style()
        {
        }
    }
}
