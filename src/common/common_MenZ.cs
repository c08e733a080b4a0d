namespace common
{
    //门诊
    class common_MenZ
    {
        //基础病种：只由门诊模块使用，本目录不含其数据来源
        public static void init_base_disease()
        {
        }
    }
}
