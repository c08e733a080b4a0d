using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace common
{
    //开始菜单：操作员有权限的模块，选中后作为 mdiParent 的子窗口打开
    class my_module_function
    {
        public static Form mdiParent;
        public static ToolStrip toolStrip_menu;
        public static ToolStripDropDownButton toolStripDropDownButton_power;
        public static int toolStrip_menu_Bottom;

        public static DataTable dt_staff_menu = new DataTable();

        //操作员有权限的模块；超级用户为全部模块
        public static DataTable get_staff_module()
        {
            string sql = standard_data.supper_Flag
                ? "select name_show,name_full,frm_Name from sys_module order by bh"
                : @"select sys_module.name_show,sys_module.name_full,sys_module.frm_Name
                      from CDS_staff_limit_module inner join sys_module on CDS_staff_limit_module.yszd_ID=sys_module.yszd_ID
                     where CDS_staff_limit_module.company_ID=@company_id and CDS_staff_limit_module.staff_ID=@staff_id
                  order by sys_module.bh";
            DataTable dt = new DataTable();
            standard_sql.exeSqlCommon_Base(sql, ref dt, new SqlParameter[] {
                new SqlParameter("@company_id", standard_data.company_ID),
                new SqlParameter("@staff_id", standard_data.operator_ID) });
            return dt;
        }

        public static void init_staff_memu_Data()
        {
            dt_staff_menu = get_staff_module();
        }

        public static void show_staff_menu()
        {
            toolStrip_menu.Items.Clear();
            foreach (DataRow dr in dt_staff_menu.Rows)
            {
                ToolStripButton item = new ToolStripButton(dr["name_show"].ToString());
                item.Name = dr["frm_Name"].ToString();
                item.ToolTipText = dr["name_full"].ToString();
                item.TextAlign = ContentAlignment.MiddleLeft;
                item.Click += menu_item_Click;
                toolStrip_menu.Items.Add(item);
            }
            toolStrip_menu.Items.Add(toolStripDropDownButton_power);
            toolStrip_menu.Height = (dt_staff_menu.Rows.Count + 1) * 30 + 10;
        }

        //与桌面的模块图标同样打开
        static void menu_item_Click(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;
            toolStrip_menu.Visible = false;
            local_mobule mobule = new local_mobule();
            mobule.frm_Name = item.Name;
            mobule.label_cmd_Name.Text = item.Text;
            mobule.do_open();
        }
    }
}
