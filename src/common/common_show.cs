/*
 * Exposes the module splitter width as a static value defaulting to 4.
 */
namespace common
{
    class common_show
    {
        //模块界面分隔条宽度
        public static int splitter_width = 4;

        //只由模块使用，本目录不含其数据来源，保留默认宽度
        public static void get_splitter_width()
        {
        }
    }
}
