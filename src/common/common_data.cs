/*
 * Static slots through which the main form shares its window, panels, status strips, progress bar,
 * screen sizes and query key handler with modules. They stay null or zero until the main form
 * assigns them.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace common
{
    //主界面交给各模块共用的控件和数据
    class common_data
    {
        public static Form baseMain;
        public static Panel baseMain_panel_top;
        public static Panel baseMain_panel_bottom;
        public static Size screen_work_area;
        public static Size screen_full_area;
        public static StatusStrip statusStrip_query;
        public static StatusStrip statusStrip_function;
        public static ProgressBar pBar;
        public static KeyEventHandler query_type_Do;        //左右键切换商品查询方式
        /// <summary>
        /// Starts as an empty list, so callers can add to it without a null check.
        /// </summary>
        public static List<string> company_module_list = new List<string>();
        public static string module_DM;                      //当前打开的模块
    }
}
