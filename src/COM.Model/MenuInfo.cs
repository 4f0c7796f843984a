/*
 * Defines menu trees in two forms: MenuInfo nodes with integer IDs and a Children list that starts
 * empty, so children can be added at once, and MenuInfoStrID nodes with string IDs whose Children
 * stays null until a list is assigned.
 */
using System.Collections.Generic;
using System.Windows;

namespace COM.Model
{
    /// <summary>
    /// 菜单项
    /// </summary>
    public class MenuInfo
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string IconResourceKey { get; set; }
        public string IndexURL { get; set; }
        public Visibility IsVisible { get; set; }
        public FuncType FuncType { get; set; }
        public List<MenuInfo> Children { get; set; } = new List<MenuInfo>();
    }

    /// <summary>
    /// 菜单功能类型
    /// </summary>
    public enum FuncType
    {
        推广
    }

    /// <summary>
    /// 字符串ID的菜单项
    /// </summary>
    public class MenuInfoStrID
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string IconResourceKey { get; set; }
        public int parentIndex { get; set; }
        public List<MenuInfoStrID> Children { get; set; }
    }
}
