/*
 * Holds the session's shared state as static fields, read across the program. For example, queries
 * pass operator_ID and company_ID as parameters, standard_log writes operator_Name and
 * Computer_Name into each line, and supper_Flag with theme_ID decides which modules
 * my_module_function lists. Nothing here assigns them, so they stay null, false or 0 until other
 * code sets them.
 */
using System.Drawing;

namespace common
{
    //公共数据：登录、公司、员工、本机的信息
    class standard_data
    {
        //公司
        public static string company_ID;
        public static string company_Name;
        public static string company_TypeID;
        public static string company_TypeName;
        public static bool company_Group_Flag;            //集团公司标志
        public static string company_Group_Guid;          //集团Guid
        public static bool company_customer_Source_Staff_Flag;
        public static bool company_customer_member_Flag;
        public static bool company_new_goods_private_Flag;
        public static bool company_goods_type_filter_sex_Flag;
        public static bool help_button_show_Flag;

        //员工
        public static string department_name;
        public static string operator_ID;
        public static string operator_Name;
        public static string operator_theme_ID;           //平台肤色
        public static Image operator_photo;
        /// <summary>
        /// When true, get_staff_module lists every module of the default theme and ignores
        /// theme_ID, company type and the operator's module limits.
        /// </summary>
        public static bool supper_Flag;                   //超级用户
        public static string theme_ID;                    //模块主题
        public static bool get_theme_Flag;

        //本机
        public static string Computer_ID;
        public static string Computer_IP;
        public static string Computer_Name;
        public static bool Computer_Use_Flag;
        public static int Computer_loading_wait_value;

        //商品颜色显示
        public static bool color_jcsj_goods_Flag;
        public static bool color_menD_sale_query_FLag;
        public static bool color_KC_Flag;
        public static bool color_menD_sale_zhiD_Flag;
    }
}
