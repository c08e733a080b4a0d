/*
 * Holds one static yes/no switch for bill printing, on by default.
 */
namespace common
{
    class common_print
    {
        //单据打印：是/否
        public static bool print_Flag = true;
    }
}
