/*
 * Loads the column layout file into one shared tree of groups, grids and columns, and each level
 * builds itself from its XML node in its constructor. CreateInstance decrypts and parses the file
 * on its first call and caches the result even when the file is missing or parsing fails, so later
 * calls never load it again. Lookups go from group name to grid name and return null when nothing
 * matches. Every attribute goes through Read, which uses the given default only when the attribute
 * is absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using HSUCF.WPF.Core;

namespace COM.XmlOperate
{
    /// <summary>
    /// 列布局配置 (Const.DataGridConfig_Path), 形如:
    /// &lt;ColumnLayout&gt;&lt;Group Name="功能号"&gt;&lt;Grid Name="表格名"&gt;&lt;Column colName="..." HeaderText="..."/&gt;
    /// 属性名及缺省值见 GridLayoutInfo
    /// </summary>
    public class MyColumnLayout
    {
        /// <summary>
        /// Set on the first CreateInstance call and never cleared, so a changed file is not
        /// reloaded while the process runs.
        /// </summary>
        private static MyColumnLayout instance;

        private List<MyGridGroup> groups = new List<MyGridGroup>();

        public static MyColumnLayout CreateInstance()
        {
            if (instance == null)
            {
                instance = new MyColumnLayout();
                XmlDocument doc = DESCryptoService.GetDocument(Const.DataGridConfig_Path);
                // A null document leaves the instance with no groups, so every later
                // FindGroupByName returns null.
                if (doc != null)
                {
                    try
                    {
                        // The path is relative to the document, so it selects Group elements under
                        // a root element named ColumnLayout.
                        foreach (XmlNode node in doc.SelectNodes("ColumnLayout/Group"))
                        {
                            instance.groups.Add(new MyGridGroup(node));
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception from any group, grid or column ends the loop early; groups
                        // added before it are kept, and that partial layout stays cached.
                        UcfContext.LogError(ex.ToString());
                    }
                }
            }
            return instance;
        }

        public MyGridGroup FindGroupByName(string name)
        {
            // Names are compared exactly and case-sensitively; with duplicate names the first
            // group in file order wins, and a group without a name attribute has a null Name, so
            // it matches a null argument.
            return groups.FirstOrDefault(a => a.Name == name);
        }

        internal static T Read<T>(XmlNode node, string attrName, T defaultValue)
        {
            XmlAttribute attr = node.Attributes[attrName];
            // ChangeType converts with the current culture, and a present but bad value throws
            // instead of using the default: width="80.5" gives 80.5 where '.' is the decimal
            // separator, width="abc" throws FormatException, and visible="TRUE" gives true because
            // bool parsing ignores case.
            return attr == null ? defaultValue : (T)Convert.ChangeType(attr.Value, typeof(T));
        }
    }

    public class MyGridGroup
    {
        private List<MyGrid> grids = new List<MyGrid>();

        internal MyGridGroup(XmlNode node)
        {
            Name = MyColumnLayout.Read<string>(node, GridLayoutInfo.groupName, null);
            // Only Grid elements directly under this group are read, in file order.
            foreach (XmlNode gridNode in node.SelectNodes("Grid"))
            {
                grids.Add(new MyGrid(gridNode));
            }
        }

        internal string Name { get; private set; }

        public MyGrid FindGridByName(string name)
        {
            // As with groups, the first grid in file order with an exactly equal name is returned,
            // or null if none matches.
            return grids.FirstOrDefault(a => a.Name == name);
        }
    }

    public class MyGrid
    {
        internal MyGrid(XmlNode node)
        {
            Name = MyColumnLayout.Read<string>(node, GridLayoutInfo.gridName, null);
            ColumnList = new List<Column>();
            foreach (XmlNode colNode in node.SelectNodes("Column"))
            {
                ColumnList.Add(new Column(colNode));
            }
        }

        internal string Name { get; private set; }

        public List<Column> ColumnList { get; private set; }

        public class Column
        {
            internal Column(XmlNode node)
            {
                ColName = MyColumnLayout.Read<string>(node, GridLayoutInfo.columnName, null);
                ColValue = MyColumnLayout.Read<string>(node, GridLayoutInfo.columnValue, null);
                HeaderText = MyColumnLayout.Read<string>(node, GridLayoutInfo.headerText, null);
                // DisplayIndex defaults to 0 and CanSort to true; the other defaults come from
                // GridLayoutInfo.
                DisplayIndex = MyColumnLayout.Read(node, GridLayoutInfo.displayIndex, 0);
                Visible = MyColumnLayout.Read(node, GridLayoutInfo.visible, GridLayoutInfo.defaultVisible);
                Width = MyColumnLayout.Read(node, GridLayoutInfo.width, GridLayoutInfo.defaultWidth);
                Halignment = MyColumnLayout.Read(node, GridLayoutInfo.halignment, GridLayoutInfo.defaultHalignment);
                CanSort = MyColumnLayout.Read(node, GridLayoutInfo.strCanSort, true);
                // A missing converter parameter becomes an empty string, not null.
                CoverterPara = MyColumnLayout.Read(node, GridLayoutInfo.coverterPara, string.Empty);
                DisplayFormat = MyColumnLayout.Read(node, GridLayoutInfo.displayFormat, GridLayoutInfo.defaultDisplayFormat);
                // The type is read as text, defaulting to the name of GridLayoutInfo.defaultType,
                // then parsed case-sensitively: "Button" gives ColType.Button, "button" throws,
                // and a number such as "1" is also accepted. A throw here reaches the catch in
                // CreateInstance.
                ColumnType = (ColType)Enum.Parse(typeof(ColType), MyColumnLayout.Read(node, GridLayoutInfo.strColType, GridLayoutInfo.defaultType.ToString()));
            }

            public string ColName { get; private set; }
            public string ColValue { get; private set; }
            public string HeaderText { get; private set; }
            public int DisplayIndex { get; private set; }
            public bool Visible { get; private set; }
            public double Width { get; private set; }
            public string Halignment { get; private set; }
            public bool CanSort { get; private set; }
            public string CoverterPara { get; private set; }
            public string DisplayFormat { get; private set; }
            public ColType ColumnType { get; private set; }
        }
    }
}
