/*
 * Holds an in-memory model of grid column layouts. A ConfigGroup owns named ConfigDatagrid
 * entries, and each ConfigDatagrid owns a list of ConfigCol settings: name, header, width,
 * visibility, font, display order and a basic flag. DatagridColHelper builds this tree from XML,
 * merges edits through ChangeCol and writes it back. UI code reads name-to-header maps through
 * GetAllColumns and GetVisibleColumns. Name lookups return the first match or null.
 */
using System.Collections.Generic;
using System.Linq;

namespace COM.XmlOperate
{
    public class ConfigGroup
    {
        private string groupName;
        public string GroupName
        {
            get
            {
                return groupName;
            }
            set
            {
                if (groupName != value)
                {
                    groupName = value;
                }
            }
        }

        /// <summary>
        /// Datagrids are kept in insertion order. AddDatagrid does not check for an existing name,
        /// so GetDatagrid(string) returns the first one added under that name.
        /// </summary>
        private List<ConfigDatagrid> configDatagrids = new List<ConfigDatagrid>();

        internal void AddDatagrid(ConfigDatagrid datagrid)
        {
            configDatagrids.Add(datagrid);
        }

        public ConfigDatagrid GetDatagrid(string datagridName)
        {
            return configDatagrids.FirstOrDefault(a => a.GridName == datagridName);
        }

        /// <summary>
        /// Returns the live list, not a copy. DatagridColHelper.SaveConfigXml iterates it to write
        /// each Datagrid element.
        /// </summary>
        internal List<ConfigDatagrid> GetDatagrid()
        {
            return configDatagrids;
        }
    }

    public class ConfigDatagrid
    {
        /// <summary>
        /// DataGrid名称
        /// </summary>
        private string gridName;
        /// <summary>
        /// DataGrid名称
        /// </summary>
        public string GridName
        {
            get
            {
                return gridName;
            }
            set
            {
                if (gridName != value)
                {
                    gridName = value;
                }
            }
        }
        /// <summary>
        /// Columns are kept in the order they were read or added, which need not match their Order
        /// values. LstCols exposes this same list, so callers can change it directly.
        /// </summary>
        private List<ConfigCol> lstCols = new List<ConfigCol>();
        public List<ConfigCol> LstCols
        {
            get
            {
                return lstCols;
            }
        }

        /// <summary>
        /// 获取全部列
        /// </summary>
        public Dictionary<string, string> GetAllColumns()
        {
            // Keys are column names in list order. Dictionary.Add throws on a repeated or null
            // Name, so names must be unique within a grid.
            Dictionary<string, string> dic_columns = new Dictionary<string, string>();
            foreach (ConfigCol item in lstCols)
            {
                dic_columns.Add(item.Name, item.Header);
            }
            return dic_columns;
        }

        /// <summary>
        /// 获取可见列
        /// </summary>
        public Dictionary<string, string> GetVisibleColumns()
        {
            // Emits visible columns sorted by Order by scanning slots 0 to Count-1 and adding each
            // visible column whose Order equals the slot. Example: A (Order 2) and B (Order 0) are
            // visible and C (Order 1) is hidden, so Count is 3; slot 0 adds B, slot 1 adds
            // nothing, slot 2 adds A. A visible column whose Order is negative, or not below
            // Count, is left out.
            var visibleCols = lstCols.Where(q => q.Vis).ToList();
            Dictionary<string, string> dic_columns = new Dictionary<string, string>();
            for (int i = 0; i < lstCols.Count; i++)
            {
                visibleCols.ForEach(q =>
                {
                    if (q.Order == i)
                    {
                        dic_columns.Add(q.Name, q.Header);
                    }
                });
            }
            return dic_columns;
        }


        /// <summary>
        /// 更改列
        /// </summary>
        internal void ChangeCol(ConfigCol col)
        {
            // Matches by Name. An unknown name appends the passed object itself. A match has its
            // fields overwritten in place but keeps its own Basic flag, which is not copied.
            ConfigCol configCol = GetCol(col.Name);
            if (configCol == null)
            {
                LstCols.Add(col);
                return;
            }
            configCol.Order = col.Order;
            configCol.Header = col.Header;
            configCol.Vis = col.Vis;
            configCol.Width = col.Width;
            configCol.FontFamily = col.FontFamily;
        }

        public ConfigCol GetCol(string name)
        {
            return LstCols.FirstOrDefault(a => a.Name == name);
        }

        public ConfigCol GetColByHeader(string header)
        {
            // Returns the first column with that header; headers are not required to be unique.
            return LstCols.FirstOrDefault(a => a.Header == header);
        }
        internal void AddCol(ConfigCol col)
        {
            LstCols.Add(col);
        }
    }

    /// <summary>
    /// 表格列
    /// </summary>
    public class ConfigCol
    {
        /// <summary> 宽度 </summary>
        double width;
        /// <summary> 名字 </summary>
        string name;
        /// <summary> 列头 </summary>
        string header;
        /// <summary> 可见 </summary>
        bool vis;
        string fontFamily;

        public double Width
        {
            get
            {
                return width;
            }
            set
            {
                if (width != value)
                {
                    width = value;
                }
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                if (name != value)
                {
                    name = value;
                }
            }
        }

        public string Header
        {
            get
            {
                return header;
            }
            set
            {
                if (header != value)
                {
                    header = value;
                }
            }
        }

        public bool Vis
        {
            get
            {
                return vis;
            }
            set
            {
                if (vis != value)
                {
                    vis = value;
                }
            }
        }

        public bool Basic { get; set; }

        public string FontFamily
        {
            get
            {
                return fontFamily;
            }
            set
            {
                if (fontFamily != value)
                {
                    fontFamily = value;
                }
            }
        }

        /// <summary>
        /// 显示顺序
        /// </summary>
        public int Order { get; set; }
    }
}
