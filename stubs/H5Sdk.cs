// Stand-in for Hundsun's H5 market-data SDK (its server can't be had here): only the members this library calls.
// The servers are read from HSUCF\H5\h5server.ini, one section a server:
//   [server1]
//   Markets=XSGE,XDCE
//   FileStore=HSUCF\H5\files
// GetMsgFile serves the files of the FileStore folder of the server that holds the market.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Hundsun.Framework.H5Common;
using Hundsun.Service.H5Sdk;
using ICSharpCode.SharpZipLib.Checksum;

namespace Hundsun.Service.H5Sdk
{
    public class H5Market
    {
        public string Mic { get; set; }
    }

    public class H5Session
    {
        public List<H5Market> Markets { get; } = new List<H5Market>();

        public string FileStore { get; set; }
    }

    public static class H5SdkConfigManager
    {
        private const string iniPath = "HSUCF\\H5\\h5server.ini";

        public static List<H5Session> GetH5Server()
        {
            List<H5Session> sessions = new List<H5Session>();
            foreach (string line in File.ReadAllLines(iniPath))
            {
                if (line.Trim().StartsWith("["))
                {
                    sessions.Add(new H5Session());
                    continue;
                }
                int index = line.IndexOf('=');
                if (index < 0 || sessions.Count == 0)
                {
                    continue;
                }
                string key = line.Substring(0, index).Trim();
                string value = line.Substring(index + 1).Trim();
                H5Session session = sessions[sessions.Count - 1];
                if (key == "Markets")
                {
                    session.Markets.AddRange(value.Split(',').Select(mic => new H5Market { Mic = mic.Trim() }));
                }
                else if (key == "FileStore")
                {
                    session.FileStore = value;
                }
            }
            return sessions;
        }
    }
}

namespace Hundsun.Framework.H5Common
{
    public class MsgFile
    {
        public int ErrorNo { get; set; }

        public byte[] OriginalData { get; set; }

        public uint CRC { get; set; }
    }
}

namespace Hundsun.Framework.H5Service
{
    public static class H5ServiceCaller
    {
        /// <summary>
        /// 取服务器文件: 内容与其 CRC-32; crc 相同时不带内容; 没有该文件时 ErrorNo 非 0
        /// </summary>
        public static MsgFile GetMsgFile(string mic, int fileType, string fileName, int maxSize, uint crc, int timeout, string encoding)
        {
            MsgFile file = new MsgFile();
            H5Session session = H5SdkConfigManager.GetH5Server().FirstOrDefault(s => s.Markets.Any(m => m.Mic == mic));
            byte[] data;
            try
            {
                data = File.ReadAllBytes(Path.Combine(session.FileStore, fileName));
            }
            catch (IOException)
            {
                file.ErrorNo = -1;
                return file;
            }
            Crc32 crc32 = new Crc32();
            crc32.Update(data);
            file.CRC = (uint)crc32.Value;
            if (file.CRC != crc)
            {
                file.OriginalData = data;
            }
            return file;
        }
    }
}
