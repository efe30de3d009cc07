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
        #endregion
    }
}
