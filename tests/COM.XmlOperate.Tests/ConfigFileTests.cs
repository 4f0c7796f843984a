/*
 * Checks the config readers against files written through the ConfigFiles base: an encrypted
 * document reads back whole while a plain or absent file gives null, the trade term dictionary
 * answers by list name and key, LatestNotifyId is read from the settings file and set on a
 * reader's document, and message-box flags come back by node name. Each test writes its files
 * before the call that reads them, and the base deletes them on Dispose.
 */
using System.Xml;
using HSUCF.Tools;
using Xunit;

namespace COM.XmlOperate.Tests
{
    /// <summary>
    /// Every test class here shares this collection, so xunit runs them one at a time; several
    /// write the same config paths, such as the settings and main display files, and would clash if
    /// run in parallel.
    /// </summary>
    [Collection("config files")]
    public class ConfigFileTests : ConfigFiles
    {
        private const string settingsPath = "Config/sys/Resources/SystemSettings.xml";

        [Fact]
        public void EncryptedFileReadsBackAndOthersGiveNull()
        {
            // Write turns backslashes into slashes, so this is the same file read below through
            // the backslash path.
            Write("Config/test/encrypted.xml", "<root><a x=\"1\">文本</a></root>");
            Write("Config/test/plain.xml", "<root/>", plain: true);

            Assert.Equal("<root><a x=\"1\">文本</a></root>", DESCryptoService.GetDocument(@"Config\test\encrypted.xml").OuterXml);
            // The plain file exists but is not encrypted, and it is expected to give null just as
            // the missing file does.
            Assert.Null(DESCryptoService.GetDocument(@"Config\test\plain.xml"));
            Assert.Null(DESCryptoService.GetDocument(@"Config\test\missing.xml"));
        }

        [Fact]
        public void TradeDictionaryGivesTermsAndEmptyForUnknownKeys()
        {
            Write("Config/test/KeyValues.xml",
                "<trade><KeyValues Name=\"entrust_bs\"><Item Key=\"1\" Value=\"买入\"/><Item Key=\"2\" Value=\"卖出\"/></KeyValues>" +
                "<KeyValues Name=\"entrust_status\"><Item Key=\"1\" Value=\"已报\"/></KeyValues></trade>");

            TradeKeyValues.LoadTradeKeyValuesFromXml(@"Config\test\KeyValues.xml");

            Assert.Equal("卖出", TradeKeyValues.GetDictionValue("entrust_bs", "2"));
            Assert.Equal("已报", TradeKeyValues.GetDictionValue("entrust_status", "1"));
            // Key 2 is absent from entrust_status, and the lookup is expected to give an empty
            // string rather than null.
            Assert.Equal(string.Empty, TradeKeyValues.GetDictionValue("entrust_status", "2"));
        }

        [Fact]
        public void LatestNotifyIdIsReadAndSetOnReader()
        {
            Write(settingsPath, "<SystemSetting><LatestNotifyId>42</LatestNotifyId></SystemSetting>");
            Assert.Equal("42", LatestNotifyIdSetter.Get());

            // The reader holds the decrypted settings document, so Set is checked on that
            // in-memory document, not on the file.
            HSXmlReader reader = new HSXmlReader { Document = DESCryptoService.GetDocument(settingsPath) };
            LatestNotifyIdSetter.Set(reader, "43");
            Assert.Equal("43", reader.GetXmlNode("SystemSetting/LatestNotifyId", 0).InnerText);
        }

        [Fact]
        public void LatestNotifyIdWithoutNodeIsEmptyAndSetLeavesReaderAlone()
        {
            Write(settingsPath, "<SystemSetting/>");
            Assert.Equal(string.Empty, LatestNotifyIdSetter.Get());

            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<SystemSetting/>");
            LatestNotifyIdSetter.Set(new HSXmlReader { Document = doc }, "43");
            // Set is expected to add no node when LatestNotifyId is absent; XmlDocument writes the
            // unchanged empty element as <SystemSetting />.
            Assert.Equal("<SystemSetting />", doc.OuterXml);
        }

        [Fact]
        public void MessageBoxSettingsAreReadByNodeName()
        {
            Write(Const.SYSTEM_DISPLAYMAIN_PATH, "<MainDisplay><MessageBoxShow><ExitConfirm>1</ExitConfirm><OrderOk>0</OrderOk></MessageBoxShow></MainDisplay>");

            var settings = XMLOperate.Instance.GetMSGBoxShowNode(Const.SYSTEM_DISPLAYMAIN_PATH, Const.MSGBOXSHOW_NODE);

            Assert.Equal(2, settings.Count);
            Assert.Equal("1", settings["ExitConfirm"]);
            Assert.Equal("0", settings["OrderOk"]);
        }
    }
}
