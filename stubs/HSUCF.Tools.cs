// Stand-in for HSUCF.Tools, part of Hundsun's HSUCF UI framework (not to be had here): only the members this library calls.
using System;
using System.Collections.Generic;
using System.Xml;

namespace HSUCF.Tools
{
    /// <summary>
    /// XML 读取: 文件或已解密的文档, 按 XPath 取节点
    /// </summary>
    public class HSXmlReader
    {
        public XmlDocument Document { get; set; }

        public void Load(string path)
        {
            XmlDocument document = new XmlDocument();
            document.Load(path);
            Document = document;
        }

        public XmlNodeList GetXmlNodeList(string xpath)
        {
            return Document.SelectNodes(xpath);
        }

        /// <summary>
        /// 第 index 个匹配节点, 没有时返回 null
        /// </summary>
        public XmlNode GetXmlNode(string xpath, int index)
        {
            XmlNodeList nodes = Document.SelectNodes(xpath);
            return index < nodes.Count ? nodes[index] : null;
        }
    }

    /// <summary>
    /// 有序映射, 交给 SortedDictionary 完成
    /// </summary>
    public class LeftLeaningRedBlackTree<TKey, TValue>
    {
        private readonly SortedDictionary<TKey, TValue> map;

        public LeftLeaningRedBlackTree(Comparison<TKey> keyComparison)
        {
            map = new SortedDictionary<TKey, TValue>(Comparer<TKey>.Create(keyComparison));
        }

        public void Add(TKey key, TValue value)
        {
            map.Add(key, value);
        }

        /// <summary>
        /// 键不存在时抛出 KeyNotFoundException
        /// </summary>
        public TValue GetValueForKey(TKey key)
        {
            return map[key];
        }
    }
}
