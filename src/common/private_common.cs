/*
 * Process-wide static settings for the client: version strings, local folders derived from the
 * executable's startup directory, and machine, server and display fields that start at their
 * defaults here. get_goods_color_showState reads the enabled rows of jcsj_goods_Color joined to
 * sys_base_dict. It copies each row's select_Flag into one of four standard_data colour flags,
 * chosen by the dictionary code; rows with other codes are ignored.
 */
using System;
using System.Data;
using System.Drawing;

namespace common
{
    class private_common
    {
        /// <summary>
        /// exam_client_ver_download compares this value with the server's soft_ver, and any
        /// difference at all triggers a download.
        /// </summary>
        public static string ver_Client = "1.0";
        public static string ver_Update = "1.0";
        //本地目录
        public static string path_bin = System.Windows.Forms.Application.StartupPath + @"\bin\";
        /// <summary>
        /// Each folder path ends with a backslash so file names can be appended directly, as
        /// DownLoad_background_image does with path_image.
        /// </summary>
        public static string path_image = System.Windows.Forms.Application.StartupPath + @"\image\";
        public static string path_tool = System.Windows.Forms.Application.StartupPath + @"\tool\";
        public static string path_remote = System.Windows.Forms.Application.StartupPath + @"\remote\";
        //其他目录
        public static string path_tmp = System.Windows.Forms.Application.StartupPath + @"\tmp\";

        /// <summary>
        /// The company dialog writes the default company's sys_Code to this path. It has no initial
        /// value, so it stays null until something assigns it.
        /// </summary>
        public static string File_sysCode;                //文件sysCode
        public static string server_Code;                 //服务器编码
        public static DateTime ePlat_dateTime;            //服务器时间
        public static Color main_func_backColor;          //主界面背景色
        public static string Computer_Mac;                //计算机mac地址
        public static bool Computer_Authorize_Flag;       //计算机认证标示
        public static bool Computer_Authorize_Show_Flag;  //计算机认证时间是否必须显示
        public static DateTime Computer_Authorize_DT;     //计算机认证时间
        /// <summary>
        /// Together with standard_data.company_Group_Flag, this decides whether the company dialog
        /// loads any companies.
        /// </summary>
        public static bool Computer_Use_Group_Flag;       //计算机使用集团二级公司标志
        public static bool Computer_Top_Flag;             //主界面置顶显示
        public static string Computer_department_Name = "";    //计算机对应的部门名称

        //远程登陆
        public static bool Computer_Remote_Auto = false;
        public static bool Computer_Remote_Show = false;
        public static bool Computer_remote_auto_start_Flag = false;

        //销售模块快捷码
        public static bool sale_code_show_Flag = true;
        public static bool help_button_show_Flag = true;

        //获得商品的显示状态
        public static void get_goods_color_showState()
        {
            try
            {
                //查找语句
                string sql = @"select sys_base_dict.DM AS yszd_DM,jcsj_goods_Color.select_Flag AS goods_select_Flag
                             from jcsj_goods_Color inner join sys_base_dict on jcsj_goods_Color.yszd_ID=sys_base_dict.ID
                            where jcsj_goods_Color.use_Flag=1
                         order by jcsj_goods_Color.bh";
                DataTable dt = new DataTable();
                standard_sql.exeSqlCommon_Base(sql, ref dt);

                // Codes are compared exactly. If several rows share a code, the last one in bh
                // order wins, because each match overwrites the flag.
                for (int n = 0; n < dt.Rows.Count; n++)
                {
                    //商品
                    if (dt.Rows[n][dt.Columns.IndexOf("yszd_DM")].ToString() == "JCSJ_SPDA_Fname")
                    {
                        // Convert.ToBoolean treats a non-zero number as true and a bit column as
                        // its bool value. DBNull throws, which ends the loop and leaves the flags
                        // not yet reached unchanged.
                        standard_data.color_jcsj_goods_Flag = Convert.ToBoolean(dt.Rows[n][dt.Columns.IndexOf("goods_select_Flag")]);
                    }
                    //门店销售-商品查询
                    if (dt.Rows[n][dt.Columns.IndexOf("yszd_DM")].ToString() == "XS_XSKPZD_KCSPCX_Fname")
                    {
                        standard_data.color_menD_sale_query_FLag = Convert.ToBoolean(dt.Rows[n][dt.Columns.IndexOf("goods_select_Flag")]);
                    }
                    //门店库存
                    if (dt.Rows[n][dt.Columns.IndexOf("yszd_DM")].ToString() == "SPKC_KCMXB_Fname")
                    {
                        standard_data.color_KC_Flag = Convert.ToBoolean(dt.Rows[n][dt.Columns.IndexOf("goods_select_Flag")]);
                    }
                    //门店销售单
                    if (dt.Rows[n][dt.Columns.IndexOf("yszd_DM")].ToString() == "XS_XSKPZD_Fname")
                    {
                        standard_data.color_menD_sale_zhiD_Flag = Convert.ToBoolean(dt.Rows[n][dt.Columns.IndexOf("goods_select_Flag")]);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, tagged with the method name; flags set before the
                // error keep their new values.
                log_Class.save_Error("【get_goods_color_showState】" + ex.Message);
            }
        }
    }
}
