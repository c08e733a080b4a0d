/*
 * Keeps goods query modes and per-mode lengths as static state. goods_CXFS starts empty, and
 * goods_DM starts as the pinyin label until other code sets them.
 */
namespace common
{
    //商品查询方式
    class common_query
    {
        /// <summary>
        /// Pairs a query mode's enabled flag with the name shown for it.
        /// </summary>
        public class cxfs
        {
            public bool enabled;
            public string showName;

            public cxfs(bool enabled, string showName)
            {
                this.enabled = enabled;
                this.showName = showName;
            }
        }

        public static cxfs[] goods_CXFS = new cxfs[0];
        public static string goods_DM = "拼音";
        public static int goods_dm_count = 0;

        //各查询方式的长度
        public static short goods_CX_txm;
        /// <summary>
        /// The length fields default to 0 until set.
        /// </summary>
        public static short goods_CX_hh;
        public static short goods_CX_py;
        public static short goods_CX_wb;
        public static short goods_CX_spmc;
        public static short goods_CX_sccj;
        public static short goods_CX_zdy;
        public static short goods_CX_txm_zdy;

        //查询长度：由 frmMain.set_State 从 CDS_staff 读入，这里不再另读
        public static void set_GoodsCx_length()
        {
        }

        //销售参数：只由模块使用，本目录不含其数据来源
        public static void get_XS_cs()
        {
        }
    }
}
