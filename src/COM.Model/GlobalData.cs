/*
 * Holds session flags and user identifiers in static properties, so every caller in the process
 * reads and changes the same values; HasFinance starts as true, and the other properties start at
 * their type's default.
 */
namespace COM.Model
{
    /// <summary>
    /// 全局数据
    /// </summary>
    public static class GlobalData
    {
        /// <summary> 是否有融资菜单 </summary>
        public static bool HasFinance { get; set; } = true;

        public static string UserId { get; set; }

        public static string Account { get; set; }

        /// <summary> 是否显示佣金申请, "1" 显示 </summary>
        public static string MiddleMan { get; set; }

        public static bool IsTradeGetOnePrice { get; set; }

        public static bool CanNoName { get; set; }

        public static bool IsHideSecdName { get; set; }

        public static bool IsPwdAndAccount { get; set; }

        public static bool ShowZiXun { get; set; }
    }
}
