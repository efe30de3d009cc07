/*
 * Runs Utility's FTP download and unzip helpers against a real local FTP server. FtpServerFixture
 * starts one server for the test class, serving a fresh temporary folder on the port taken from
 * the FtpDataUrl setting. Tests place files in that folder, and Utility fetches Data.zip from it
 * into the temp folder, where the tests unzip it or check that it is absent. Dispose kills the
 * server and deletes the served folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net.Sockets;
using System.Threading;
using PairTradeAnalyser.Library;
using Xunit;

namespace PairTradeAnalyser.Tests
{
    /// <summary>
    /// Starts Debian's pyftpdlib (python3-pyftpdlib) on the port of the FtpDataUrl setting, serving a temporary folder.
    /// </summary>
    public class FtpServerFixture : IDisposable
    {
        /// <summary>
        /// This field is public so tests can place files for the server to serve. The GUID keeps
        /// the folders of separate runs apart.
        /// </summary>
        public string m_strServedFolder = Path.Combine(Path.GetTempPath(), "pta-ftp-" + Guid.NewGuid().ToString("N"));
        private readonly Process m_objServer;

        public FtpServerFixture()
        {
            Directory.CreateDirectory(m_strServedFolder);
            Uri objUri = new Uri(Properties.Settings.Default.FtpDataUrl);
            m_objServer = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p " + objUri.Port + " -d " + m_strServedFolder)
            {
                UseShellExecute = false,
                RedirectStandardError = true
            });
            // Polls up to 50 times, 100 ms apart (about 5 seconds), until a TCP connection
            // succeeds, which means the server is listening. If it never connects, the constructor
            // throws and every test in the class fails.
            for (int i = 0; i < 50; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", objUri.Port)) return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new InvalidOperationException("The FTP server did not start");
        }

        public void Dispose()
        {
            m_objServer.Kill();
            Directory.Delete(m_strServedFolder, true);
        }
    }

    public class DataFileTests : IClassFixture<FtpServerFixture>
    {
        private readonly FtpServerFixture m_objFtp;
        /// <summary>
        /// This is where the download writes Data.zip. One test unzips from it, and another checks
        /// that it is absent after a failed download.
        /// </summary>
        private readonly string m_strZipPath = Path.GetTempPath() + "Data.zip";

        public DataFileTests(FtpServerFixture objFtp)
        {
            m_objFtp = objFtp;
        }

        [Fact]
        public void DownloadAndUnzip_PutTheDayFilesFlatInTheFolder()
        {
            string strSource = Path.Combine(m_objFtp.m_strServedFolder, "Data.zip");
            using (ZipArchive objZip = ZipFile.Open(strSource, ZipArchiveMode.Create))
            {
                using (StreamWriter objWriter = new StreamWriter(objZip.CreateEntry("Data/20.mdb").Open()))
                    objWriter.Write("twenty");
                using (StreamWriter objWriter = new StreamWriter(objZip.CreateEntry("CI.mdb").Open()))
                    objWriter.Write("ci");
            }
            string strTarget = Path.Combine(Path.GetTempPath(), "pta-unzip-" + Guid.NewGuid().ToString("N"));

            try
            {
                // The archive placed in the served folder is fetched to m_strZipPath. Unzipping
                // twice into the same target checks that files already present do not make the
                // second run fail.
                Assert.True(Utility.DownloadFilesfromFTP());
                Assert.True(Utility.Unzip(m_strZipPath, strTarget));
                Assert.True(Utility.Unzip(m_strZipPath, strTarget));

                // The entry stored under Data/ lands at the target's top level, so folders inside
                // the archive are flattened.
                Assert.Equal("twenty", File.ReadAllText(Path.Combine(strTarget, "20.mdb")));
                Assert.Equal("ci", File.ReadAllText(Path.Combine(strTarget, "CI.mdb")));
            }
            finally
            {
                File.Delete(strSource);
                Utility.DeleteDirectory(strTarget, false);
            }
        }

        [Fact]
        public void Download_OfAMissingFile_IsFalseAndLeavesNoZip()
        {
            // This relies on Data.zip not being in the served folder; the other test deletes its
            // copy in finally.
            Assert.False(Utility.DownloadFilesfromFTP());
            Assert.False(File.Exists(m_strZipPath));
        }

        [Fact]
        public void Unzip_OfABrokenArchive_IsFalse()
        {
            string strBroken = Path.Combine(m_objFtp.m_strServedFolder, "broken.zip");
            File.WriteAllText(strBroken, "not a zip");

            Assert.False(Utility.Unzip(strBroken, Path.Combine(m_objFtp.m_strServedFolder, "out")));
        }
    }
}
