/*
 * Encrypts and decrypts text with DES in the provider's default CBC mode, using the ASCII bytes of
 * the shared static Key and IV, and carries ciphertext as Base64. GetDocument reads an encrypted
 * file, decrypts it through Decode and parses the result as XML, logging and returning null on any
 * failure.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Xml;
using HSUCF.WPF.Core;

namespace COM.XmlOperate
{
    /// <summary>
    /// DESCryptoService 针对文件加密的类
    /// </summary>
    public static class DESCryptoService
    {
        private static string key_64 = "KEY_PHDR";                              // 密钥
        public static string iv_64 = "KEY_PHDR";                                // 初始化向量

        /// <summary>
        /// Key and IV are process-wide, so changing either affects every later Encode, Decode and
        /// GetDocument call. Each must give 8 ASCII bytes, the DES key and block size, or creating
        /// the transform throws.
        /// </summary>
        public static string Key
        {
            get { return DESCryptoService.key_64; }
            set { DESCryptoService.key_64 = value; }
        }
        public static string IV
        {
            get { return DESCryptoService.iv_64; }
            set { DESCryptoService.iv_64 = value; }
        }

        /// <summary>
        /// 读取Xml
        /// </summary>
        public static XmlDocument GetDocument(string fileName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                // Trailing NUL characters are trimmed because Base64 decoding would reject them.
                // An empty file makes Decode return null; the StringReader constructor then
                // throws, and the catch returns null.
                StringReader sr = new StringReader(DESCryptoService.Decode(File.ReadAllText(fileName, Encoding.UTF8).TrimEnd('\0')));
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = true;
                XmlReader xd = XmlReader.Create(sr, settings);
                xmlDoc.Load(xd);
                return xmlDoc;
            }
            catch (Exception ex)
            {
                UcfContext.LogError(fileName + "-jiemi" + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 加密数据
        /// </summary>
        public static string Encode(string data)
        {
            byte[] byKey = System.Text.ASCIIEncoding.ASCII.GetBytes(DESCryptoService.Key);
            byte[] byIV = System.Text.ASCIIEncoding.ASCII.GetBytes(DESCryptoService.IV);
            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
            MemoryStream ms = new MemoryStream();
            // The StreamWriter writes UTF-8, which Decode's StreamReader reads back by default.
            // FlushFinalBlock pads and writes the last block, so it must follow the writer's
            // flush.
            CryptoStream cst = new CryptoStream(ms, cryptoProvider.CreateEncryptor(byKey, byIV), CryptoStreamMode.Write);
            StreamWriter sw = new StreamWriter(cst);
            sw.Write(data);
            sw.Flush();
            cst.FlushFinalBlock();
            sw.Flush();
            // GetBuffer can be longer than the data written, so only the first Length bytes are
            // encoded.
            return Convert.ToBase64String(ms.GetBuffer(), 0, (int)ms.Length);
        }

        /// <summary>
        /// 解密数据
        /// </summary>
        public static string Decode(string data)
        {
            // Null or empty input gives null rather than an empty string. Text that is not valid
            // Base64 throws a FormatException from FromBase64String.
            if (data == null || data == "")
            {
                return null;
            }
            byte[] byKey = System.Text.ASCIIEncoding.ASCII.GetBytes(DESCryptoService.Key);
            byte[] byIV = System.Text.ASCIIEncoding.ASCII.GetBytes(DESCryptoService.IV);
            byte[] byEnc = Convert.FromBase64String(data);
            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
            return new StreamReader(new CryptoStream(new MemoryStream(byEnc),
                cryptoProvider.CreateDecryptor(byKey, byIV), CryptoStreamMode.Read)).ReadToEnd();
        }
    }
}
