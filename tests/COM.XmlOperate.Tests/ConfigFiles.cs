using System;
using System.Collections.Generic;
using System.IO;

namespace COM.XmlOperate.Tests
{
    /// <summary>
    /// Writes the config files a test needs where the library reads them, and removes them after.
    /// </summary>
    public abstract class ConfigFiles : IDisposable
    {
        private readonly List<string> written = new List<string>();

        /// <summary> Writes the xml, encrypted as the client's installer does unless plain. </summary>
        protected void Write(string path, string xml, bool plain = false)
        {
            // Backslashes become '/' so that a Windows-style path still names the same file under
            // Mono.
            string file = path.Replace('\\', '/');
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // Files are encrypted with DESCryptoService.Encode, because GetDocument gives null for
            // a plain file.
            File.WriteAllText(file, plain ? xml : DESCryptoService.Encode(xml));
            written.Add(file);
        }

        public void Dispose()
        {
            // Only the files are removed; the directories created for them stay behind for the
            // next test.
            written.ForEach(File.Delete);
        }

        /// <summary>
        /// Runs the call in an AppDomain whose BaseDirectory ends with a separator, as the client's does on Windows:
        /// the library writes to BaseDirectory + "Config\...", and xunit's own domain has no trailing separator under Mono.
        /// </summary>
        protected static object InClientDomain(Func<object> call)
        {
            // Trimming and then appending gives exactly one trailing '/', whether or not the base
            // directory already had one.
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/" };
            AppDomain domain = AppDomain.CreateDomain("client", null, setup);
            try
            {
                domain.SetData("call", call);
                // RunCall is static, so DoCallBack has no instance to carry over; the call and its
                // result cross through SetData and GetData.
                domain.DoCallBack(RunCall);
                return domain.GetData("result");
            }
            finally
            {
                // Unloading in finally means a call that throws still leaves no extra domain
                // loaded.
                AppDomain.Unload(domain);
            }
        }

        private static void RunCall()
        {
            AppDomain.CurrentDomain.SetData("result", ((Func<object>)AppDomain.CurrentDomain.GetData("call"))());
        }
    }
}
