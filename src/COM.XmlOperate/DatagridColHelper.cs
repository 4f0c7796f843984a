/*
 * Loads, edits and writes back grid column layouts, held in lstGroup as a
 * ConfigGroup/ConfigDatagrid/ConfigCol tree. ReadConfigXml turns Group/Datagrid/Col elements into
 * that tree, UpdataDatagridCol and UpdataGroup change it, and SaveConfigXml rebuilds an XML node
 * from it. The same attribute names are used in both directions, so a saved layout can be read
 * back. Both XML methods catch every exception and only log it, so a failure leaves the tree or
 * document partly processed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using HSUCF.Tools;
using HSUCF.WPF.Core;

namespace COM.XmlOperate
{
    public class DatagridColHelper
    {
        /// <summary>
        /// This Name attribute is shared by Group, Datagrid and Col elements.
        /// </summary>
        const string attrGridName = "Name";
        const string attrFontFamily = "FontFamily";
        const string attrWidth = "Width";
        const string attrVisibility = "Visibility";
        const string attrHeader = "Header";
        const string attrBasic = "Basic";
        const string attrOrder = "Order";

        /// <summary> 表格列表 </summary>
        private List<ConfigGroup> lstGroup = new List<ConfigGroup>();

        #region 改变
        /// <summary>
        /// Does nothing when the group or grid name is unknown. Each passed column is merged by
        /// Name through ChangeCol, so new names are appended and existing ones are updated except
        /// for Basic.
        /// </summary>
        public void UpdataDatagridCol(string groupName, string gridName, IList<ConfigCol> lstCol)
        {
            ConfigGroup config = lstGroup.FirstOrDefault(a => a.GroupName == groupName);
            if (config == null)
            {
                return;
            }
            ConfigDatagrid datagrid = config.GetDatagrid(gridName);

            if (datagrid == null)
            {
                return;
            }

            foreach (ConfigCol item in lstCol)
            {
                datagrid.ChangeCol(item);
            }
        }
        public void UpdataGroup(IList<ConfigGroup> lstGroup)
        {
            if (lstGroup != null)
            {
                // A List argument is kept by reference, so later changes by the caller show up
                // here; other IList types are copied. Null keeps the current groups.
                this.lstGroup = lstGroup as List<ConfigGroup> ?? new List<ConfigGroup>(lstGroup);
            }
        }
        #endregion

        /// <summary> 保存配置xml重新持久化 </summary>
        public void SaveConfigXml(XmlDocument xmlDoc, string xpath = "UserSettings/DatagridGroup")
        {
            try
            {
                XmlNode xmlNode = xmlDoc.SelectSingleNode(xpath);
                // RemoveAll drops the node's attributes as well as its children. A missing node
                // leaves xmlNode null, and the resulting exception is only logged. Only the
                // in-memory XmlDocument changes; writing it to disk is left to the caller.
                xmlNode.RemoveAll();// 先删除所有的子节点
                foreach (ConfigGroup cGroup in lstGroup)
                {
                    XmlElement groupEle = xmlDoc.CreateElement("Group");
                    groupEle.SetAttribute(attrGridName, cGroup.GroupName);

                    foreach (ConfigDatagrid datagrid in cGroup.GetDatagrid())
                    {
                        XmlElement datagridEle = xmlDoc.CreateElement("Datagrid");
                        datagridEle.SetAttribute(attrGridName, datagrid.GridName);

                        foreach (ConfigCol dataCol in datagrid.LstCols)
                        {
                            XmlElement dataColEle = xmlDoc.CreateElement("Col");
                            dataColEle.SetAttribute(attrGridName, dataCol.Name);
                            // Values are written with ToString, so booleans appear as True or
                            // False, which Convert.ToBoolean in ReadConfigXml accepts.
                            dataColEle.SetAttribute(attrOrder, dataCol.Order.ToString());
                            dataColEle.SetAttribute(attrFontFamily, dataCol.FontFamily);
                            dataColEle.SetAttribute(attrBasic, dataCol.Basic.ToString());
                            dataColEle.SetAttribute(attrHeader, dataCol.Header.ToString());
                            dataColEle.SetAttribute(attrWidth, dataCol.Width.ToString());
                            dataColEle.SetAttribute(attrVisibility, dataCol.Vis.ToString());
                            datagridEle.AppendChild(dataColEle);
                        }
                        groupEle.AppendChild(datagridEle);
                    }
                    xmlNode.AppendChild(groupEle);
                }
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }
        }

        /// <summary> 读取dataGrid配置xml </summary>
        public void ReadConfigXml(HSXmlReader reader, string xpath = "UserSettings/DatagridGroup/Group")
        {
            try
            {
                // Groups are appended to lstGroup without clearing it, so reading twice duplicates
                // them. A group is added only after all its grids are built; on an exception,
                // groups finished earlier stay.
                var gridNodes = reader.GetXmlNodeList(xpath);// grid配置节点
                foreach (XmlNode node in gridNodes)
                {
                    ConfigGroup configGroup = new ConfigGroup();
                    configGroup.GroupName = node.Attributes[attrGridName].Value;
                    foreach (XmlNode child in node.ChildNodes)
                    {
                        ConfigDatagrid configDatagrid = new ConfigDatagrid();

                        // Every child of a Group is treated as a Datagrid, and every child of that
                        // as a Col. A missing attribute makes the indexer return null, and the
                        // read stops with a logged NullReferenceException.
                        configDatagrid.GridName = child.Attributes[attrGridName].Value;
                        foreach (XmlNode item in child.ChildNodes)
                        {
                            ConfigCol col = new ConfigCol();
                            col.FontFamily = item.Attributes[attrFontFamily].Value;
                            // Empty attributes take defaults: Order -1, which GetVisibleColumns
                            // never emits; Width 0; and Basic and Vis true.
                            col.Order = item.Attributes[attrOrder].Value == "" ? -1 : Convert.ToInt32(item.Attributes[attrOrder].Value);
                            col.Width = item.Attributes[attrWidth].Value == "" ? 0 : Convert.ToDouble(item.Attributes[attrWidth].Value);
                            col.Name = item.Attributes[attrGridName].Value;
                            col.Header = item.Attributes[attrHeader].Value;
                            col.Basic = item.Attributes[attrBasic].Value == "" || Convert.ToBoolean(item.Attributes[attrBasic].Value);
                            col.Vis = item.Attributes[attrVisibility].Value == "" || Convert.ToBoolean(item.Attributes[attrVisibility].Value);

                            configDatagrid.AddCol(col);
                        }
                        configGroup.AddDatagrid(configDatagrid);
                    }
                    lstGroup.Add(configGroup);
                }
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }
        }

        #region 封装
        /// <summary> 整个配置列表 </summary>
        public List<ConfigGroup> LstGroup
        {
            get { return lstGroup; }
        }
        #endregion
    }
}
