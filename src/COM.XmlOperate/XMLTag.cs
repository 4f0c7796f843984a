namespace COM.XmlOperate
{
    /// <summary>
    /// The groups use separate ranges (0, 10, 20). A new constant needs a value not already taken
    /// here.
    /// </summary>
    public class XMLTag
    {
        //
        // 摘要:
        //     插件
        public const int XML_PLUG_QUOTA = 0;
        //
        // 摘要:
        //     插件
        public const int XML_PLUG_OPTIONAL = 1;

        //
        // 摘要:
        //     行情标签
        public const int XML_FUNC_QUOTA = 10;
        //
        // 摘要:
        //     拓展行情标签
        public const int XML_FUNC_EXTEND = 11;

        //
        // 摘要:
        //     数据更新来自登陆状态.
        public const int XML_SS_ESA = 20;

        //
        // 摘要:
        //     数据更新来自登陆状态.
        public const int XML_SZ_ESA = 21;
    }

}
