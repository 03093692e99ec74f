/*
 * Converts password settings to stored text and back. Encrypt and Decrypt derive a 256-bit key
 * with PasswordDeriveBytes from the fixed cryptPassword, salt, hash name and iteration count. They
 * then run RijndaelManaged in CBC mode with a fixed IV and store the ciphertext as Base64, so both
 * must share every one of these values. OldEncrypt and OldDecrypt expose a separate byte-shifting
 * text format behind a check on the caller's assembly name. All four conversions swallow
 * exceptions and return an empty string on failure.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;

namespace zenroTia.Common.Config
{
    public static class Crypt
    {
       private static readonly string cryptPassword;
       private static readonly string Salt;
       private static readonly string HashAlgorithm;
       private static readonly string InitialVector;
       private static int PasswordIterations;
       private static int KeySize;

       /// <summary>
       /// Sets the shared parameters once per process. Changing any of them leaves values written
       /// earlier unreadable by Decrypt, though the Old pair does not use them.
       /// </summary>
       static Crypt()
        {
            PasswordIterations = 2;
            KeySize = 256;
            cryptPassword = "<crypt-password>";
            Salt = "<crypt-salt>";
            HashAlgorithm = "SHA1";
            InitialVector = "16CHARSLONG12345";
        }

        #region Interface

        internal static string Encrypt(string text)
        {
            try
            {
                // Null or empty input returns string.Empty, and the empty catch below maps any
                // failure to the same value. Callers therefore cannot tell an error from an empty
                // password.
                if (!string.IsNullOrEmpty(text))
                {
                    byte[] InitialVectorBytes = System.Text.Encoding.ASCII.GetBytes(InitialVector);
                    byte[] SaltValueBytes = System.Text.Encoding.ASCII.GetBytes(Salt);
                    byte[] PlainTextBytes = System.Text.Encoding.UTF8.GetBytes(text);
                    PasswordDeriveBytes DerivedPassword = new PasswordDeriveBytes(cryptPassword, SaltValueBytes, HashAlgorithm, PasswordIterations);
                    // KeySize is in bits, so 256 / 8 asks the derivation for 32 key bytes.
                    byte[] KeyBytes = DerivedPassword.GetBytes(KeySize / 8);
                    RijndaelManaged SymmetricKey = new RijndaelManaged();
                    SymmetricKey.Mode = CipherMode.CBC;
                    byte[] CipherTextBytes = null;
                    // The ASCII IV string must give exactly one block (16 bytes at
                    // RijndaelManaged's default 128-bit block size), otherwise creating the
                    // transform throws and an empty string is returned.
                    using (ICryptoTransform Encryptor = SymmetricKey.CreateEncryptor(KeyBytes, InitialVectorBytes))
                    {
                        using (MemoryStream MemStream = new MemoryStream())
                        {
                            using (CryptoStream CryptoBytesStream = new CryptoStream(MemStream, Encryptor, CryptoStreamMode.Write))
                            {
                                CryptoBytesStream.Write(PlainTextBytes, 0, PlainTextBytes.Length);
                                // FlushFinalBlock writes the padded last block, which is why
                                // MemStream.ToArray is called only after it.
                                CryptoBytesStream.FlushFinalBlock();
                                CipherTextBytes = MemStream.ToArray();
                                MemStream.Close();
                                CryptoBytesStream.Close();
                            }
                        }
                    }
                    return Convert.ToBase64String(CipherTextBytes);
                }
            }
            catch { }
            return string.Empty;
        }

        internal static string Decrypt(string text)
        {
            try
            {
                if (!string.IsNullOrEmpty(text))
                {
                    byte[] InitialVectorBytes = System.Text.Encoding.ASCII.GetBytes(InitialVector);
                    byte[] SaltValueBytes = System.Text.Encoding.ASCII.GetBytes(Salt);
                    byte[] CipherTextBytes = Convert.FromBase64String(text);
                    PasswordDeriveBytes DerivedPassword = new PasswordDeriveBytes(cryptPassword, SaltValueBytes, HashAlgorithm, PasswordIterations);
                    byte[] KeyBytes = DerivedPassword.GetBytes(KeySize / 8);
                    RijndaelManaged SymmetricKey = new RijndaelManaged();
                    SymmetricKey.Mode = CipherMode.CBC;
                    // Padded ciphertext is never shorter than its plaintext, so a buffer of the
                    // ciphertext's length always fits.
                    byte[] PlainTextBytes = new byte[CipherTextBytes.Length];
                    int ByteCount = 0;
                    using (ICryptoTransform Decryptor = SymmetricKey.CreateDecryptor(KeyBytes, InitialVectorBytes))
                    {
                        using (MemoryStream MemStream = new MemoryStream(CipherTextBytes))
                        {
                            using (CryptoStream CryptoBytesStream = new CryptoStream(MemStream, Decryptor, CryptoStreamMode.Read))
                            {
                                // ByteCount from this Read limits the UTF-8 decode below, so the
                                // unused tail of the buffer is not decoded.
                                ByteCount = CryptoBytesStream.Read(PlainTextBytes, 0, PlainTextBytes.Length);
                                MemStream.Close();
                                CryptoBytesStream.Close();
                            }
                        }
                    }
                    return System.Text.Encoding.UTF8.GetString(PlainTextBytes, 0, ByteCount);
                }
            }
            catch { }
            return string.Empty;
        }

        public static string OldEncrypt(string text)
        {
            // Access depends on the simple name of the calling assembly; the same five names
            // allowed to read SdkPassword pass here.
            string currentAssembly = Assembly.GetCallingAssembly().GetName().Name;
            if (currentAssembly.Equals("SCOMIntegration") || currentAssembly.Equals("ConnectorSetup") || currentAssembly.Equals("eGSystemInterface") || currentAssembly.Equals("MPAuthoringTool") || currentAssembly.Equals("SCOMUpgradation"))
                return OldEncryption(text);
            else
                throw new SecurityException("Unauthorized method access.");
        }

        private static string OldEncryption(string text)
        {
            try
            {
                if (!string.IsNullOrEmpty(text))
                {
                    byte[] data = null;
                    try
                    {
                        data = System.Text.UTF8Encoding.UTF8.GetBytes(text);
                    }
                    catch { }
                    if (data == null) return text;
                    if (data.Length == 0) return text;
                    System.Text.StringBuilder str1 = new System.Text.StringBuilder(data.Length);
                    int keyCode = 124;
                    for (int i = 0; i < data.Length; i++)
                    {
                        // Each byte becomes 124 minus itself plus three times its index, cast to a
                        // byte with wraparound. Example "AB" (65, 66): 124-65+0=59 and
                        // 124-66+3=61, emitted in reverse as "61:59".
                        int ival = keyCode - data[i] + i * 3;
                        data[i] = (byte)ival;
                    }
                    for (int i = data.Length - 1; i >= 0; i--)
                    {
                        str1.Append(Convert.ToString(data[i]));
                        if (i != 0) str1.Append(":");
                    }
                    return str1.ToString();
                }
            }
            catch { }
            return string.Empty;
        }

        public static string OldDecrypt(string text)
        {
            string currentAssembly = Assembly.GetCallingAssembly().GetName().Name;
            if (currentAssembly.Equals("SCOMIntegration") || currentAssembly.Equals("ConnectorSetup") || currentAssembly.Equals("eGSystemInterface") || currentAssembly.Equals("MPAuthoringTool") || currentAssembly.Equals("SCOMUpgradation"))
                return OldDecryption(text);
            else
                throw new SecurityException("Unauthorized method access.");
        }

        private static string OldDecryption(string text)
        {
            try
            {
                if (!string.IsNullOrEmpty(text))
                {
                    // This undoes OldEncryption. The first token belongs to the last byte, so j
                    // counts indexes down while bytes fill from the end. For "61:59": 124-61+3=66
                    // goes to index 1, then 124-59+0=65 goes to index 0, giving "AB".
                    int keyCode = 124;
                    string[] str = text.Split(':');
                    int len = str.Length;
                    int iLen = len;
                    byte[] newBytes = new byte[len];
                    int j = len - 1;
                    for (int i = 0; i < iLen; i++)
                    {
                        // A token that is not an integer makes int.Parse throw, and the method
                        // then returns an empty string.
                        int ival = int.Parse(str[i]);
                        int iVal1 = keyCode - ival + j * 3;
                        j--;
                        newBytes[--len] = (byte)iVal1;
                    }
                    return System.Text.UTF8Encoding.UTF8.GetString(newBytes);
                }
            }
            catch { }
            return string.Empty;
        }

        #endregion
    }
}
