using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using PairTradeAnalyser.Models;

namespace PairTradeAnalyser.Library
{
    /// <summary>
    /// Shared helpers of the screens: the session, messages, validation, the conversions of the
    /// data access layer, the daily data files and the state of the pair chosen on each screen.
    /// </summary>
    public static class Utility
    {
        #region Session and user
        /// <summary>
        /// The decrypted session id that every session-taking service call passes.
        /// </summary>
        public static string m_strSession = "";

        /// <summary>
        /// Display name of the logged-in user, as the service sends it.
        /// </summary>
        public static string m_strDisplayName = "";

        /// <summary>
        /// User name of the logged-in user.
        /// </summary>
        public static string m_strUserName = "";

        public static void SetUserName(string strUserName)
        {
            m_strUserName = strUserName;
        }

        /// <summary>
        /// Physical address of the first working network interface that has one, as hexadecimal
        /// digits; empty when the machine has none.
        /// </summary>
        public static string GetMACAddress()
        {
            PhysicalAddress objAddress = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .OrderByDescending(n => n.OperationalStatus == OperationalStatus.Up)
                .Select(n => n.GetPhysicalAddress())
                .FirstOrDefault(a => a != null && a.GetAddressBytes().Length > 0);
            return objAddress == null ? string.Empty : objAddress.ToString();
        }

        /// <summary>
        /// Reverses the encryption that the service applies to Session.SessionId: AES (CBC,
        /// PKCS7) with a key that is the SHA-256 of the SessionKey setting; the text is Base64 of
        /// the 16-byte IV followed by the cipher text.
        /// </summary>
        public static string Decrypt(string strCipherText)
        {
            byte[] arrData = Convert.FromBase64String(strCipherText);
            using (Aes objAes = Aes.Create())
            using (SHA256 objHash = SHA256.Create())
            {
                objAes.Key = objHash.ComputeHash(Encoding.UTF8.GetBytes(Properties.Settings.Default.SessionKey));
                objAes.IV = arrData.Take(16).ToArray();
                using (ICryptoTransform objDecryptor = objAes.CreateDecryptor())
                {
                    byte[] arrPlain = objDecryptor.TransformFinalBlock(arrData, 16, arrData.Length - 16);
                    return Encoding.UTF8.GetString(arrPlain);
                }
            }
        }
        #endregion

        #region Messages
        public static string NetworkErrorMessage()
        {
            return "Unable to reach the server. Please check your network connection and try again.";
        }

        public static string TimedOutErrorMessage()
        {
            return "The server did not answer in time. Please try again later.";
        }
        #endregion

        #region Validation and conversion
        /// <summary>
        /// True exactly when Convert.ToInt32 would succeed on the text.
        /// </summary>
        public static bool IsNumeric(string strValue)
        {
            int nValue;
            return int.TryParse(strValue, NumberStyles.Integer, CultureInfo.CurrentCulture, out nValue);
        }

        /// <summary>
        /// True exactly when Convert.ToDouble would succeed on the text.
        /// </summary>
        public static bool IsDouble(string strValue)
        {
            double dValue;
            return double.TryParse(strValue, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out dValue);
        }

        public static int GetIntegerFromString(string str)
        {
            int nValue;
            return int.TryParse(str, out nValue) ? nValue : 0;
        }

        public static Int64 GetBigIntegerFromString(string str)
        {
            Int64 nValue;
            return Int64.TryParse(str, out nValue) ? nValue : 0;
        }

        /// <summary>
        /// A null, DBNull or unreadable value gives DateTime.MinValue.
        /// </summary>
        public static DateTime GetDateFromObject(object obj)
        {
            DateTime dtValue;
            if (obj == null || obj == DBNull.Value)
                return DateTime.MinValue;
            if (obj is DateTime)
                return (DateTime)obj;
            return DateTime.TryParse(obj.ToString(), out dtValue) ? dtValue : DateTime.MinValue;
        }

        public static double GetDoubleFromString(string str)
        {
            double dValue;
            return double.TryParse(str, out dValue) ? dValue : 0;
        }

        public static double GetDoubleFromString(string str, int roundtodecimals)
        {
            return Math.Round(GetDoubleFromString(str), roundtodecimals);
        }

        public static decimal GetDecimalFromString(string str)
        {
            decimal dValue;
            return decimal.TryParse(str, out dValue) ? dValue : 0;
        }

        public static decimal GetDecimalFromString(string str, int roundtodecimals)
        {
            return Math.Round(GetDecimalFromString(str), roundtodecimals);
        }

        /// <summary>
        /// SQL literal text of the number, with '.' as the decimal separator whatever the culture.
        /// </summary>
        public static string GetStringFromDecimalForInsert(decimal value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        public static string GetStringFromDecimalForInsert(decimal value, int roundtodecimals)
        {
            return GetStringFromDecimalForInsert(Math.Round(value, roundtodecimals));
        }

        public static string ConvertToProperCase(string strText)
        {
            if (string.IsNullOrEmpty(strText))
                return string.Empty;
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(strText.ToLower());
        }

        /// <summary>
        /// Appends the message, with the time, to PTAErrorLog.txt in the temp folder.
        /// </summary>
        public static void ErrorLog(string strErrorMsg)
        {
            File.AppendAllText(Path.Combine(Path.GetTempPath(), "PTAErrorLog.txt"),
                DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + " " + strErrorMsg + Environment.NewLine);
        }
        #endregion

        #region Paths and files
        /// <summary>
        /// Marks a connection string of the Access (.mdb) files, which are read through Jet.
        /// </summary>
        public static string MDBExtension = "Microsoft.Jet.OLEDB";
        public static string ImagePath = AppDomain.CurrentDomain.BaseDirectory + "Images\\";
        public static string BackUpFolderPath = AppDomain.CurrentDomain.BaseDirectory + "BackUp\\";
        public static string RestoreFolderPath = AppDomain.CurrentDomain.BaseDirectory + "Restore\\";

        /// <summary>
        /// Downloads the day's Data.zip from the FTP URL in the settings into the temp folder.
        /// True on success; on failure the error is logged and false returned.
        /// </summary>
        public static bool DownloadFilesfromFTP()
        {
            string strZipPath = Path.GetTempPath() + "Data.zip";
            try
            {
                FtpWebRequest objRequest = (FtpWebRequest)WebRequest.Create(Properties.Settings.Default.FtpDataUrl);
                objRequest.Method = WebRequestMethods.Ftp.DownloadFile;
                objRequest.Credentials = new NetworkCredential(Properties.Settings.Default.FtpUser, Properties.Settings.Default.FtpPassword);
                objRequest.UseBinary = true;
                using (WebResponse objResponse = objRequest.GetResponse())
                using (Stream objStream = objResponse.GetResponseStream())
                using (FileStream objFile = File.Create(strZipPath))
                {
                    objStream.CopyTo(objFile);
                }
                return true;
            }
            catch (Exception ex) when (ex is WebException || ex is IOException || ex is UriFormatException)
            {
                if (File.Exists(strZipPath))
                    File.Delete(strZipPath);
                ErrorLog("Download of the data files failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Extracts every file of the archive straight into the folder, which is created when
        /// missing; existing files are overwritten. True on success.
        /// </summary>
        public static bool Unzip(string strZipPath, string strTargetDirectory)
        {
            try
            {
                Directory.CreateDirectory(strTargetDirectory);
                using (ZipArchive objArchive = ZipFile.OpenRead(strZipPath))
                {
                    foreach (ZipArchiveEntry objEntry in objArchive.Entries.Where(e => e.Name != ""))
                    {
                        objEntry.ExtractToFile(Path.Combine(strTargetDirectory, objEntry.Name), true);
                    }
                }
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is InvalidDataException || ex is UnauthorizedAccessException)
            {
                ErrorLog("Extraction of the data files failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Deletes the files and folders in the folder and, unless bKeepDirectory is set, the
        /// folder itself.
        /// </summary>
        public static void DeleteDirectory(string strPath, bool bKeepDirectory)
        {
            if (!Directory.Exists(strPath))
                return;
            foreach (string strFile in Directory.GetFiles(strPath))
                File.Delete(strFile);
            foreach (string strFolder in Directory.GetDirectories(strPath))
                Directory.Delete(strFolder, true);
            if (!bKeepDirectory)
                Directory.Delete(strPath);
        }
        #endregion

        #region Collections
        /// <summary>
        /// Appends the items to the collection in order.
        /// </summary>
        public static void AddRange<T>(ObservableCollection<T> colTarget, IEnumerable<T> colItems)
        {
            foreach (T item in colItems.ToList())
                colTarget.Add(item);
        }
        #endregion

        #region Pair state of the screens
        public static string _SymbolOneID, _SymbolTwoID;
        public static string _SymbolOneEOD, _SymbolTwoEOD;
        public static string _SymbolOneBT, _SymbolTwoBT;
        public static string _SymbolOneVTChart, _SymbolTwoVTChart;
        public static DateTime _FromDateBT, _ToDateBT;
        public static PriceSeries m_PriceSOne_BT, m_PriceSTwo_BT;

        /// <summary>
        /// The chart lists of the back test (_BT) and of the end-of-day pair (_EOD): ratio and
        /// spread, their levels (mean and 1, 2, 3 standard deviations above and below) and their
        /// z-scores.
        /// </summary>
        public static List<ChartData> m_lstPriceRatio_BT;
        public static List<ChartData> m_lstSpreads_BT;
        public static List<ChartData> m_lstPriceRatioZScore_BT;
        public static List<ChartData> m_lstSpreadZScore_BT;
        public static List<ChartData> m_lstPriceRatioChartLevelsMean_BT;
        public static List<ChartData> m_lstPriceRatioChartLevelsU3_BT;
        public static List<ChartData> m_lstPriceRatioChartLevelsU2_BT;
        public static List<ChartData> m_lstPriceRatioChartLevelsU1_BT;
        public static List<ChartData> m_lstPriceRatioChartLevelsL1_BT;
        public static List<ChartData> m_lstPriceRatioChartLevelsL2_BT;
        public static List<ChartData> m_lstPriceRatioChartLevelsL3_BT;
        public static List<ChartData> m_lstSpreadChartLevelsMean_BT;
        public static List<ChartData> m_lstSpreadChartLevelsU3_BT;
        public static List<ChartData> m_lstSpreadChartLevelsU2_BT;
        public static List<ChartData> m_lstSpreadChartLevelsU1_BT;
        public static List<ChartData> m_lstSpreadChartLevelsL1_BT;
        public static List<ChartData> m_lstSpreadChartLevelsL2_BT;
        public static List<ChartData> m_lstSpreadChartLevelsL3_BT;
        public static List<ChartData> m_lstPriceRatio_EOD;
        public static List<ChartData> m_lstSpreads_EOD;
        public static List<ChartData> m_lstPriceRatioZScore_EOD;
        public static List<ChartData> m_lstSpreadZScore_EOD;
        public static List<ChartData> m_lstPriceRatioChartLevelsMean_EOD;
        public static List<ChartData> m_lstPriceRatioChartLevelsU3_EOD;
        public static List<ChartData> m_lstPriceRatioChartLevelsU2_EOD;
        public static List<ChartData> m_lstPriceRatioChartLevelsU1_EOD;
        public static List<ChartData> m_lstPriceRatioChartLevelsL1_EOD;
        public static List<ChartData> m_lstPriceRatioChartLevelsL2_EOD;
        public static List<ChartData> m_lstPriceRatioChartLevelsL3_EOD;
        public static List<ChartData> m_lstSpreadChartLevelsMean_EOD;
        public static List<ChartData> m_lstSpreadChartLevelsU3_EOD;
        public static List<ChartData> m_lstSpreadChartLevelsU2_EOD;
        public static List<ChartData> m_lstSpreadChartLevelsU1_EOD;
        public static List<ChartData> m_lstSpreadChartLevelsL1_EOD;
        public static List<ChartData> m_lstSpreadChartLevelsL2_EOD;
        public static List<ChartData> m_lstSpreadChartLevelsL3_EOD;
        #endregion
    }
}
