/*
 * Checks that WordHelper.OpenWord fails and reports a damaged config file when there is no
 * agreement template.
 */
using System.IO;
using Xunit;

namespace COM.XmlOperate.Tests
{
    [Collection("config files")]
    public class WordHelperTests
    {
        [Fact]
        public void AgreementWithoutTemplateFailsAndSaysSo()
        {
            string result;
            bool opened = WordHelper.OpenWord("1", "600000", "浦发银行", "10.50", "100", "1050.00", "2026-12-10 10:00:00", "2026-12-10", "A001", "对手", "0002", out result);
            // The call leaves a FileOut folder behind, removed here with its contents.
            Directory.Delete("FileOut", true);

            Assert.False(opened);
            Assert.Equal("配置文件损坏！", result);
        }
    }
}
