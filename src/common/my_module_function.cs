/*
 * Builds the start menu from the modules the operator may open. get_staff_module queries them,
 * init_staff_memu_Data caches the result in dt_staff_menu, and show_staff_menu turns each cached
 * row into a button on toolStrip_menu, followed by the power drop-down. A click hides the menu and
 * opens the module through local_mobule. The static fields are shared with the caller, which must
 * assign toolStrip_menu and toolStripDropDownButton_power and call init_staff_memu_Data before
 * show_staff_menu, or the menu comes out empty or the call fails.
 */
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

        //操作员有权限的模块，与桌面（frmLocal_mobule）相同：超级用户为默认主题的全部模块；
        //其他操作员为其权限内、公司类型所含、其主题的模块
        public static DataTable get_staff_module()
        {
            string sql = standard_data.supper_Flag
                ? @"select sys_module.ID,sys_module.name_show,sys_module.name_full,sys_module.frm_Name
                      from sys_module inner join sys_theme_module on sys_module.ID=sys_theme_module.module_ID
                                      inner join sys_theme on sys_theme.ID=sys_theme_module.theme_ID
                     where sys_theme.DM='default'
                  order by sys_module.bh"
                : @"select sys_module.ID,sys_module.name_show,sys_module.name_full,sys_module.frm_Name
                      from CDS_staff_limit_module inner join sys_module on CDS_staff_limit_module.yszd_ID=sys_module.yszd_ID
                                                  inner join sys_theme_module on sys_module.ID=sys_theme_module.module_ID
                     where CDS_staff_limit_module.company_ID=@company_id and CDS_staff_limit_module.staff_ID=@staff_id
                       and sys_theme_module.theme_ID=@theme_id
                  order by sys_module.bh";
            // The same array goes to both queries: the superuser query refers to none of these
            // names, and the company-type query below uses only @company_id.
            SqlParameter[] ps = new SqlParameter[] {
                new SqlParameter("@company_id", standard_data.company_ID),
                new SqlParameter("@staff_id", standard_data.operator_ID),
                new SqlParameter("@theme_id", standard_data.theme_ID ?? string.Empty) };
            DataTable dt = new DataTable();
            standard_sql.exeSqlCommon_Base(sql, ref dt, ps);
            // A superuser gets every module of the default theme, without the company-type filter
            // below.
            if (standard_data.supper_Flag) return dt;

            //公司类型的模块（base_company_type.module_ID_List，'|' 分隔）
            DataTable dt_type = new DataTable();
            standard_sql.exeSqlCommon_Base(@"select base_company_type.module_ID_List from CDS_company inner join base_company_type on CDS_company.type_ID=base_company_type.ID
                                              where CDS_company.ID=@company_id", ref dt_type, ps);
            // Example: a list "3|7|12" keeps only rows whose ID is 3, 7 or 12; when the company
            // has no type row, the array is empty and every row is removed.
            string[] type_modules = dt_type.Rows.Count > 0 ? dt_type.Rows[0][0].ToString().Split('|') : new string[0];
            // dt.Select() returns a separate array of rows, so rows can be removed from dt while
            // looping over that array.
            foreach (DataRow dr in dt.Select())
                if (Array.IndexOf(type_modules, dr["ID"].ToString()) < 0) dt.Rows.Remove(dr);
            return dt;
        }

        public static void init_staff_memu_Data()
        {
            dt_staff_menu = get_staff_module();
        }

        public static void show_staff_menu()
        {
            // Clearing first lets this run again after dt_staff_menu changes without doubling the
            // buttons.
            toolStrip_menu.Items.Clear();
            foreach (DataRow dr in dt_staff_menu.Rows)
            {
                ToolStripButton item = new ToolStripButton(dr["name_show"].ToString());
                // The button's Name carries frm_Name, which menu_item_Click passes to local_mobule
                // to pick the module to open.
                item.Name = dr["frm_Name"].ToString();
                item.ToolTipText = dr["name_full"].ToString();
                item.TextAlign = ContentAlignment.MiddleLeft;
                item.Click += menu_item_Click;
                toolStrip_menu.Items.Add(item);
            }
            toolStrip_menu.Items.Add(toolStripDropDownButton_power);
            //高度容纳全部项（电源按钮在最下），不进溢出
            int height = toolStrip_menu.Padding.Vertical + 4;
            foreach (ToolStripItem i in toolStrip_menu.Items) height += i.Height + i.Margin.Vertical;
            toolStrip_menu.Height = height;
        }

        //与桌面的模块图标同样打开
        static void menu_item_Click(object sender, EventArgs e)
        {
            // sender is one of the ToolStripButtons from show_staff_menu, the only place this
            // handler is attached.
            ToolStripItem item = sender as ToolStripItem;
            toolStrip_menu.Visible = false;
            local_mobule mobule = new local_mobule();
            mobule.frm_Name = item.Name;
            mobule.label_cmd_Name.Text = item.Text;
            mobule.do_open();
        }
    }
}
