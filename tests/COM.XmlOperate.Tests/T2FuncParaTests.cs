/*
 * Checks that T2FuncPara reads function ids and their parameter values, in file order, from the T2
 * config file, and cuts long function ids to six digits.
 */
using Xunit;

namespace COM.XmlOperate.Tests
{
    [Collection("config files")]
    public class T2FuncParaTests : ConfigFiles
    {
        [Fact]
        public void FunctionParametersAreReadInFileOrder()
        {
            Write(Const.T2Config_Path,
                "<Functions><FunctionID Name=\"Login\" Value=\"1331000\"><Parameter Name=\"op_branch_no\" Value=\"branch\"/><Parameter Name=\"password\" Value=\"pwd\"/></FunctionID>" +
                "<FunctionID Name=\"SumbitTransferMall\" Value=\"331200\"><Parameter Name=\"amount\" Value=\"amt\"/></FunctionID></Functions>");

            T2FuncPara.ReadT2Para(Const.T2Config_Path);

            // Login takes the Value of the FunctionID named Login.
            Assert.Equal(1331000, T2FuncPara.Login);
            Assert.Equal(new[] { "branch", "pwd" }, T2FuncPara.GetT2Para(T2FuncPara.Login));
            // The file's SumbitTransferMall entry is expected to supply SubmitTransfer.
            Assert.Equal(new[] { "amt" }, T2FuncPara.GetT2Para(T2FuncPara.SubmitTransfer));
            Assert.Empty(T2FuncPara.GetT2Para(999));
        }

        [Fact]
        public void FunctionIdsOverSixDigitsKeepTheirLastSix()
        {
            // 1331000 keeps its last six digits, 331000; 999999 already has six and is unchanged.
            Assert.Equal(331000, T2FuncPara.GetT2FunctionID(1331000));
            Assert.Equal(999999, T2FuncPara.GetT2FunctionID(999999));
        }
    }
}
