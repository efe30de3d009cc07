/*
 * Checks Utility. Decrypt is run against a local copy of the service's session encryption. The
 * text parsers are tied to what Convert accepts, or fall back to 0, DateTime.MinValue or an empty
 * string. DeleteDirectory is tried on a throwaway temp folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using PairTradeAnalyser.Library;
using Xunit;

namespace PairTradeAnalyser.Tests
{
    public class UtilityTests
    {
        /// <summary>
        /// Encrypts as the service does for Session.SessionId: AES-CBC with the SHA-256 of the
        /// session key, the IV before the cipher text, in Base64.
        /// </summary>
        private static string EncryptAsService(string strPlain, string strKey)
        {
            using (Aes objAes = Aes.Create())
            using (SHA256 objHash = SHA256.Create())
            {
                // The 32-byte SHA-256 digest makes an AES-256 key; Aes.Create defaults to CBC with
                // PKCS7 padding.
                objAes.Key = objHash.ComputeHash(Encoding.UTF8.GetBytes(strKey));
                objAes.GenerateIV();
                byte[] arrPlain = Encoding.UTF8.GetBytes(strPlain);
                byte[] arrCipher = objAes.CreateEncryptor().TransformFinalBlock(arrPlain, 0, arrPlain.Length);
                // A fresh random IV is made on each call and placed before the cipher text, so the
                // decrypting side can take the first 16 bytes back as the IV.
                return Convert.ToBase64String(objAes.IV.Concat(arrCipher).ToArray());
            }
        }

        [Fact]
        public void Decrypt_ReturnsTheSessionIdThatTheServiceEncrypted()
        {
            string strSessionId = Guid.NewGuid().ToString();
            // Encrypts with the SessionKey setting, so the round trip passes only if Decrypt
            // derives its key from that same value.
            string strCipher = EncryptAsService(strSessionId, Properties.Settings.Default.SessionKey);

            Assert.Equal(strSessionId, Utility.Decrypt(strCipher));
        }

        [Fact]
        public void Decrypt_WithAnotherKey_Throws()
        {
            string strCipher = EncryptAsService(Guid.NewGuid().ToString(), "another key");

            // ThrowsAny also accepts exceptions derived from CryptographicException.
            Assert.ThrowsAny<CryptographicException>(() => Utility.Decrypt(strCipher));
        }

        /// <summary>
        /// 99999999999 exceeds Int32.MaxValue of 2147483647, so Convert.ToInt32 would overflow and
        /// IsNumeric must return false; +7 passes because Convert accepts a leading sign.
        /// </summary>
        [Theory]
        [InlineData("42", true)]
        [InlineData("-7", true)]
        [InlineData("+7", true)]
        [InlineData("", false)]
        [InlineData(null, false)]
        [InlineData("1.5", false)]
        [InlineData("abc", false)]
        [InlineData("99999999999", false)]
        public void IsNumeric_IsTrueExactlyWhenConvertToInt32Succeeds(string strValue, bool bExpected)
        {
            Assert.Equal(bExpected, Utility.IsNumeric(strValue));
            // For the true cases Convert must also succeed here, otherwise the call throws and
            // fails the test.
            if (bExpected)
                Convert.ToInt32(strValue);
        }

        [Theory]
        [InlineData("1.5", true)]
        [InlineData("-0.25", true)]
        [InlineData("42", true)]
        [InlineData("", false)]
        [InlineData(null, false)]
        [InlineData("1.2.3", false)]
        public void IsDouble_IsTrueExactlyWhenConvertToDoubleSucceeds(string strValue, bool bExpected)
        {
            Assert.Equal(bExpected, Utility.IsDouble(strValue));
            if (bExpected)
                Convert.ToDouble(strValue);
        }

        [Fact]
        public void Conversions_OnBadText_GiveZeroOrMinValue()
        {
            Assert.Equal(0, Utility.GetIntegerFromString("x1"));
            Assert.Equal(0L, Utility.GetBigIntegerFromString(""));
            Assert.Equal(0d, Utility.GetDoubleFromString(null));
            Assert.Equal(0d, Utility.GetDoubleFromString("n/a", 2));
            Assert.Equal(0m, Utility.GetDecimalFromString("--"));
            Assert.Equal(DateTime.MinValue, Utility.GetDateFromObject(DBNull.Value));
            Assert.Equal(DateTime.MinValue, Utility.GetDateFromObject("not a date"));
            Assert.Equal("", Utility.ConvertToProperCase(null));
        }

        [Fact]
        public void Conversions_OnGoodText_RoundAndFormat()
        {
            Assert.Equal(12345678901L, Utility.GetBigIntegerFromString("12345678901"));
            // The inputs are formatted with ToString, so the text uses the same culture as the
            // test run. 3.14159 to 2 places gives 3.14 and 2.46 to 1 place gives 2.5.
            Assert.Equal(3.14, Utility.GetDoubleFromString((3.14159).ToString(), 2));
            Assert.Equal(2.5m, Utility.GetDecimalFromString((2.46m).ToString(), 1));
            Assert.Equal("1234.57", Utility.GetStringFromDecimalForInsert(1234.567m, 2));
            Assert.Equal("Tata Steel", Utility.ConvertToProperCase("TATA STEEL"));
        }

        [Fact]
        public void DeleteDirectory_EmptiesTheFolder_AndRemovesItUnlessKept()
        {
            // A GUID in the name keeps concurrent or leftover runs from sharing the folder.
            string strFolder = Path.Combine(Path.GetTempPath(), "pta-del-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(strFolder, "sub"));
            File.WriteAllText(Path.Combine(strFolder, "a.mdb"), "a");
            File.WriteAllText(Path.Combine(strFolder, "sub", "b.mdb"), "b");

            // With true, the nested file and subfolder are removed but the folder itself stays;
            // with false below, the folder is removed too.
            Utility.DeleteDirectory(strFolder, true);
            Assert.Empty(Directory.GetFileSystemEntries(strFolder));

            Utility.DeleteDirectory(strFolder, false);
            Assert.False(Directory.Exists(strFolder));
        }
    }
}
