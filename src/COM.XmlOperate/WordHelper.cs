/*
 * Builds an electronic agreement PDF by decrypting a Word template, filling its placeholders
 * through Word automation and opening the result, and also holds small configuration helpers.
 * OpenWord drives the flow: DecWordFile writes the decrypted template to the shared intermediate
 * path exportFile, then ReplaceToPdf reopens that same file, replaces each placeholder and exports
 * the PDF. DecWordFile itself depends on GetFirstParagraph, DecryptString, StrReverse and
 * ByteConvertWord, in that order. The remaining classes hold grid-layout keys and defaults,
 * forward XML setting lookups, read or set a latest-notification id, and carry a two-string model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Collections;
using Microsoft.Office.Interop.Word;


namespace COM.XmlOperate
{
    /// <summary>
    /// Each Word step creates its own automation instance and quits it in a finally block, so one
    /// OpenWord call starts Word twice: once to read the encrypted template and once to fill and
    /// export it.
    /// </summary>
    public class WordHelper
    {
       
        /// <summary>
        /// word模板
        /// </summary>
        private const string templeteFilePath = @"\Config\sys\Resources\挂牌点选电子协议书.doc";
        /// <summary>
        /// 导出文件路径
        /// </summary>
        private const string exportFilePath = @"\FileOut\";

        /// <summary>
        /// Fixed path of the decrypted intermediate .doc. Every call reuses this single file, and
        /// OpenWord deletes it once a PDF exists.
        /// </summary>
        private const string exportFile = @"\FileOut\挂牌点选电子协议书.doc";
        /// <summary>
        /// 按模板生成电子协议书（PDF）并打开。
        /// </summary>
        /// <param name="otc_prop">交易方向</param>
        /// <param name="no">协议编号，用作导出文件名</param>
        /// <param name="result">处理结果说明</param>
        /// <returns>是否生成成功</returns>
        public static bool OpenWord(string otc_prop,string code,string name,string price,
            string amount, string balance, string dateTime,string date,string no,string oppName,string oppAccount, out string result)
        {
            // Stays false unless ReplaceToPdf returns a non-empty path, even when an earlier PDF
            // is later found and opened.
            bool blResult = false;
            string otcoName = "";
            string otcoAccount = "";
            string myName = "";
            string myAccount = "";
            // Any direction string containing '1' takes this branch, for example "1" or "21". For
            // "1", the placeholder myName1 receives oppName and oppoName1 receives
            // GlobalData.Account. Otherwise the logged-in account fills myName1.
            if (otc_prop.Contains("1")){
                otcoName = oppName;
                otcoAccount = oppAccount;
                myName = COM.Model.GlobalData.Account;
                myAccount = COM.Model.GlobalData.UserId;
            
            }else{
                otcoName = COM.Model.GlobalData.Account;
                otcoAccount = COM.Model.GlobalData.UserId;
                myName = oppName;
                myAccount = oppAccount;

            }
            
            
            // Keys are literal placeholder texts expected in the template. Dictionary.Add throws
            // on a duplicate key, so every placeholder name must be unique, hence the numbered
            // copies such as price1/price2.
            Dictionary<string, string> dicReplace = new Dictionary<string, string>();
            dicReplace.Add("myName1", otcoName);
            dicReplace.Add("oppoName1", myName);
            dicReplace.Add("myAccount1", otcoAccount);
            dicReplace.Add("oppoAccount1", myAccount);
            dicReplace.Add("otcCode1", code);
            dicReplace.Add("otcCode2", code);
            dicReplace.Add("otcName1", name);
            dicReplace.Add("otcName2", name);

            dicReplace.Add("amount1", amount);
            dicReplace.Add("amount2", amount);
            dicReplace.Add("price1", price);
            dicReplace.Add("price2", price);
            
            dicReplace.Add("balance1", balance);
            dicReplace.Add("balance2", balance);
            dicReplace.Add("dateTime1", dateTime);
            dicReplace.Add("dateTime2", dateTime);
            // The third date placeholder takes the separate date argument rather than dateTime.
            dicReplace.Add("dateTime3", date);

            // All paths are built from the process working directory, not the executable's folder.
            // The path constants start with a backslash so plain concatenation yields a valid
            // path.
            string exportDirectory = Directory.GetCurrentDirectory() + exportFilePath;
            if (!Directory.Exists(exportDirectory))
            {
                Directory.CreateDirectory(exportDirectory);
            }


            // The PDF is named after the agreement number, so a number that was already exported
            // is never regenerated.
            string physicNewFile = Directory.GetCurrentDirectory() + exportFilePath + no + ".pdf";
            string physicOldFile = Directory.GetCurrentDirectory() + templeteFilePath;

            string newFile = Directory.GetCurrentDirectory() + exportFile;

            if (!File.Exists(physicNewFile))
            {
                if (File.Exists(physicOldFile))
                {
                    // DecWordFile must succeed first, because ReplaceToPdf opens the decrypted
                    // file at newFile.
                    if (DecWordFile(physicOldFile, newFile))
                    {
                        // ReplaceToPdf signals failure with an empty string and success with the
                        // PDF path.
                        if (ReplaceToPdf( no, dicReplace, physicNewFile) == "")
                        {
                            result = "生成电子协议书失败";
                        }
                        else
                        {
                            result = "生成电子协议书成功";
                            blResult = true;
                        }
                    }
                    else
                    {
                        result = "生成电子协议书失败";
                    }
                }
                else
                {
                    result = "配置文件损坏！";
                }
            }
            else
            {
                result = "文件已存在！";
            }

            // Runs in every case, including when the PDF already existed. It then opens the old
            // PDF, but blResult stays false and result keeps the "already exists" message.
            try
            {
                //判断文件是否存在
                if (File.Exists(physicNewFile))
                {
                    // The decrypted intermediate copy is removed only when a PDF exists. After a
                    // failed export it stays on disk and is reused by the next call.
                    if(File.Exists(newFile))
                    {
                        File.Delete(newFile);
                    }

                    // Process.Start with a file path opens it with the shell's associated PDF
                    // viewer.
                    System.Diagnostics.Process.Start(physicNewFile);
                    if (blResult)
                    {
                        result = "生成电子协议书成功";
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure to delete or open only overwrites the message. blResult is unchanged,
                // so the method can return true alongside this text.
                result = "读取文件出错";
            }
            return blResult;
        }

        /// <summary>
        /// word文档解密
        /// </summary>
        /// <param name="oldFile"></param>
        /// <param name="newFile"></param>
        /// <returns></returns>
        static private bool DecWordFile(string oldFile, string newFile)
        {
            try
            {
                // The template's first paragraph carries the whole encrypted payload as text. An
                // empty result means Word could not open or read it.
                string pwstr = GetFirstParagraph(oldFile);
                if (pwstr == "")
                    return false;
                // The first 8 characters, reversed, form the DES key, and the rest is hex
                // ciphertext. A text shorter than 8 characters makes Substring throw, which the
                // catch turns into false.
                string key = pwstr.Substring(0, 8);
                key = StrReverse(key);
                // The decrypted text is reversed back before being treated as Base64 for the
                // document bytes.
                string str = StrReverse(DecryptString(pwstr.Substring(8, pwstr.Length - 8), key));
                if (str != "")
                {
                    return ByteConvertWord(Convert.FromBase64String(str), newFile);
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// DES解密
        /// </summary>
        /// <param name="inPutString"></param>
        /// <param name="sKey"></param>
        /// <returns></returns>
        static private string DecryptString(string inPutString, string sKey)
        {
            DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
            // Decodes hex pairs: "0A1F" gives bytes 0x0A, 0x1F. An odd trailing character is
            // dropped by the integer division, and non-hex text throws FormatException.
            byte[] buffer = new byte[inPutString.Length / 2];
            for (int i = 0; i < (inPutString.Length / 2); i++)
            {
                buffer[i] = (byte)Convert.ToInt32(inPutString.Substring(i * 2, 2), 16);
            }
            // DES needs an 8-byte key. Eight ASCII characters give exactly 8 bytes, and the same
            // bytes are used as the IV.
            provider.Key = Encoding.ASCII.GetBytes(sKey);
            provider.IV = Encoding.ASCII.GetBytes(sKey);
            MemoryStream stream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(stream, provider.CreateDecryptor(), CryptoStreamMode.Write);
            cryptoStream.Write(buffer, 0, buffer.Length);
            // FlushFinalBlock processes the last block and its padding. A wrong key or corrupt
            // data throws here, and DecWordFile's catch reports that as false.
            cryptoStream.FlushFinalBlock();
            // Encoding.Default is the system ANSI code page on .NET Framework. Base64 text is
            // ASCII, so any such code page decodes it the same way.
            return Encoding.Default.GetString(stream.ToArray());
        }

        /// <summary>
        /// byte[] 转 word文件
        /// </summary>
        /// <param name="data"></param>
        /// <param name="FileName"></param>
        /// <returns></returns>
        static private bool ByteConvertWord(byte[] data, string FileName)
        {
            FileStream stream = null;
            BinaryWriter writer = null;
            try
            {
                // An empty target name is rejected before any stream is opened.
                if (FileName.Length < 1)
                    return false;
                // An existing file is truncated and overwritten. A missing one is created new, and
                // any IO error becomes false.
                if (File.Exists(FileName))
                {
                    stream = new FileStream(FileName, FileMode.Truncate);
                }
                else
                {
                    stream = new FileStream(FileName, FileMode.CreateNew);
                }
                writer = new BinaryWriter(stream);
                writer.Write(data, 0, data.Length);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // Closing the writer also closes its stream. The later stream.Close on an already
                // closed FileStream has no effect.
                if (writer != null)
                {
                    writer.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// 获取文件头8位代码
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        static private string GetFirstParagraph(object fileName)
        {

            Microsoft.Office.Interop.Word.Document doc = null;
            Microsoft.Office.Interop.Word.Application word = null;
            try
            {
                // Creates the COM object from this class ID and casts it to the Word Application
                // interface. The throwOnError argument makes an unregistered ID throw, which is
                // caught and returned as "".
                Guid CLSID_WORD = new Guid("000209FF-0000-0000-C000-000000000046");//注册号。

                Type wordType = Type.GetTypeFromCLSID(CLSID_WORD, true);

                word = Activator.CreateInstance(wordType) as Microsoft.Office.Interop.Word.Application;

                object missing = System.Type.Missing;
                // Only the file name is supplied. Type.Missing lets Word use its defaults for
                // every other Open option.
                doc = word.Documents.Open(ref fileName, ref missing,
                   ref missing, ref missing, ref missing, ref missing,
                   ref missing, ref missing, ref missing, ref missing,
                   ref missing, ref missing, ref missing, ref missing,
                   ref missing, ref missing);
                // Paragraphs is 1-based in Word. Range.Text includes the paragraph mark, which
                // Trim strips along with any surrounding whitespace.
                return doc.Paragraphs[1].Range.Text.Trim();
            }
            catch (Exception)
            {
                return "";
            }
            finally
            {
                // The finally block runs after the return value is computed, so the document is
                // closed and Word quit on success and on failure.
                if (doc != null)
                {
                    object saveChanges = System.Type.Missing;
                    object originalFormat = System.Type.Missing;
                    object routeDocument = System.Type.Missing;
                    doc.Close(ref saveChanges, ref originalFormat, ref routeDocument);//文档对象.Close（.保存更改/不保存/保存收提示...）    
                }

                if (word != null)
                {
                    object saveChanges = System.Type.Missing;
                    object originalFormat = System.Type.Missing;
                    object routeDocument = System.Type.Missing;
                    word.Quit(ref saveChanges, ref originalFormat, ref routeDocument);//关闭进程
                }
            }
        }

        /// <summary>
        /// Returns physicNewFile when the export succeeds and "" on any exception, including
        /// failure to start Word.
        /// </summary>
        static private string ReplaceToPdf( string flag,
                       Dictionary<string, string> dic, string physicNewFile)
        {

            Microsoft.Office.Interop.Word.Application word = null;
            Microsoft.Office.Interop.Word.Document doc = null;

            try
            {
                Guid CLSID_WORD = new Guid("000209FF-0000-0000-C000-000000000046");//注册号。

                Type wordType = Type.GetTypeFromCLSID(CLSID_WORD, true);

                word = Activator.CreateInstance(wordType) as Microsoft.Office.Interop.Word.Application;

                object fileName = Directory.GetCurrentDirectory() + exportFile;//word文档存放的路径，只能是绝对路径

                //判断输出路径是否存在，如果不存在则解密创建输出文件
                string newFile = Directory.GetCurrentDirectory() + exportFile;
                // Decrypts again only if the intermediate file is missing. If the template is also
                // missing, execution continues and Open fails, which yields "".
                if (!File.Exists(newFile))
                {
                    string physicOldFile = Directory.GetCurrentDirectory() + templeteFilePath;
                    if (File.Exists(physicOldFile))
                    {
                        if (!DecWordFile(physicOldFile, newFile))
                        {
                            return "";
                        }
                    }

                }
                object missing = System.Reflection.Missing.Value;
                doc = word.Documents.Open(ref fileName, ref missing,
                   ref missing, ref missing, ref missing, ref missing,
                   ref missing, ref missing, ref missing, ref missing,
                   ref missing, ref missing, ref missing, ref missing,
                   ref missing, ref missing);

                //替换Find的属性设置
                object replace = WdReplace.wdReplaceAll;


                // Formatting criteria are cleared before each search so nothing carries over from
                // the previous pair. Each key is then replaced wherever Find matches, using
                // wdReplaceAll.
                foreach (KeyValuePair<string, string> kp in dic)
                {
                    word.Selection.Find.Replacement.ClearFormatting();
                    word.Selection.Find.ClearFormatting();
                    word.Selection.Find.Text = kp.Key;
                    word.Selection.Find.Replacement.Text = kp.Value;
                    word.Selection.Find.Execute(ref missing, ref missing, ref missing, ref missing,
                                               ref missing, ref missing, ref missing, ref missing,
                                               ref missing, ref missing, ref replace, ref missing,
                                               ref missing, ref missing, ref missing);

                }
                //另存为PDF
                doc.ExportAsFixedFormat(physicNewFile, WdExportFormat.wdExportFormatPDF, 
                                              false, WdExportOptimizeFor.wdExportOptimizeForPrint,
                                              WdExportRange.wdExportAllDocument, 1, 1,
                                              WdExportItem.wdExportDocumentContent, false, true,
                                              WdExportCreateBookmarks.wdExportCreateNoBookmarks, true,
                                              true, false, ref missing);
                return physicNewFile;
            }
            catch (System.Threading.ThreadAbortException)
            {
                return "";
            }
            catch (Exception)
            {
                return "";
            }
            finally
            {
                if (doc != null)
                {
                    // The document is closed without saving, so the intermediate .doc keeps its
                    // placeholders and can be filled again by a later call.
                    object saveChanges = WdSaveOptions.wdDoNotSaveChanges;
                    object originalFormat = System.Type.Missing;
                    object routeDocument = System.Type.Missing;
                    doc.Close(ref saveChanges, ref originalFormat, ref routeDocument);//文档对象.Close（.保存更改/不保存/保存收提示...）    
                }

                if (word != null)
                {
                    object saveChanges = System.Type.Missing;
                    object originalFormat = System.Type.Missing;
                    object routeDocument = System.Type.Missing;
                    word.Quit(ref saveChanges, ref originalFormat, ref routeDocument);//关闭进程
                }
            }

        }

        /// <summary>
        /// 字符串反转
        /// </summary>
        /// <param name="strText"></param>
        /// <returns></returns>
        static private string StrReverse(string strText)
        {
            // Reverses by UTF-16 code units, for example "abc" becomes "cba". This is enough for
            // the ASCII key and Base64 text it is used on.
            char[] ch = strText.ToCharArray();
            Array.Reverse(ch);
            return new string(ch);
        }

    }

    /// <summary>
    /// Gathers the attribute or element names used for grid column layout settings, together with
    /// fallback values for them.
    /// </summary>
    internal class GridLayoutInfo
    {
        public const string halignment = "alignment";
        /// <summary>
        /// These defaults are mutable static fields rather than constants, so changing one at
        /// runtime affects every later reader.
        /// </summary>
        public static bool defaultVisible = true;
        public static bool defaultFrozen = false;
        public static double defaultWidth = 100;
        public static string defaultHalignment = "middle";
        public static int defaultSummaryType = 0;
        public static string defaultSummaryDisplayFormat = "{0}";
        public static string defaultDisplayFormat = "{0}";
        public const string groupName = "Name";
        public const string groupValue = "Value";
        public const string gridName = "Name";
        public const string columnName = "colName";
        public const string columnValue = "colValue";
        public const string dataType = "DataType";
        public const string displayIndex = "DisplayIndex";
        public const string headerText = "HeaderText";
        public const string visible = "Visible";
        public const string frozen = "Frozen";
        public const string width = "Width";
        public const string summaryType = "summaryType";
        public const string summaryDisplayFormat = "summaryDisplayFormat";
        public const string displayFormat = "DisplayFormat";
        public const string coverterPara = "CoverterPara";
        public const string strCanSort = "CanSort";
        public const string strColType = "ColType";
        public const ColType defaultType = ColType.TextBlock; 
    }

    public class IniOperate
    {
        /// <summary>
        /// 配置文件的XML节点处理。
        /// </summary>
        /// <param name="Section">配置文件XML中的节点名。</param>
        /// <param name="Key">配置文件XML中要读取的行的键值。</param>
        /// <param name="bizType">业务类型。</param>
        /// <returns>读取到的配置值。</returns>
        public static string GetDisplaySetting(string Section, string Key, enumBizType bizType)
        {
            // Forwards the call, reordering the arguments to bizType, Section, Key for
            // XMLForTxtHelper.
            return XMLForTxtHelper.GetDisplaySetting(bizType, Section, Key);
        }

        public static List<Tuple<string, string>> GetPagePartList(enumBizType bizType, string partName)
        {
            return XMLForTxtHelper.GetAllPartStr(bizType, partName);
        }

        /// <summary>
        /// Returns Item2 of the first tuple whose Item1 equals key. With [("a","1"),("a","2")] and
        /// key "a" the result is "1". A null list or no match gives an empty string.
        /// </summary>
        public static string GetContentStr(IList<Tuple<string, string>> lst, string key)
        {
            if (lst == null) return string.Empty;
            var temp = lst.FirstOrDefault(a => a.Item1 == key);
            if (temp == null) return string.Empty;

            return temp.Item2;
        }
    }

    public class LatestNotifyIdSetter
    {
        /// <summary>
        /// A missing node is silently ignored. Only the node's InnerText is assigned here, and
        /// nothing in this method writes the document back.
        /// </summary>
        public static void Set(HSUCF.Tools.HSXmlReader reader, string id)
        {
            var node = reader.GetXmlNode("SystemSetting/LatestNotifyId", 0);
            if (node == null) return;
            node.InnerText = id;
        }

        /// <summary>
        /// Loads SystemSettings.xml through DESCryptoService.GetDocument on a relative path. It
        /// returns an empty string if the document or the LatestNotifyId node cannot be found.
        /// </summary>
        public static string Get()
        {
            var result = string.Empty;
            HSUCF.Tools.HSXmlReader reader = new HSUCF.Tools.HSXmlReader();
            var doc = COM.XmlOperate.DESCryptoService.GetDocument("Config/sys/Resources/SystemSettings.xml");
            if (doc != null)
            {
                reader.Document = doc;
                var node = reader.GetXmlNode("SystemSetting/LatestNotifyId", 0);
                if (node != null)
                {
                    result = node.InnerText;
                }
            }

            return result;
        }
    }

    public class  DisplayModel
    {
        public string Apply { get; set; }
        public string Content { get; set; }
    }
}
