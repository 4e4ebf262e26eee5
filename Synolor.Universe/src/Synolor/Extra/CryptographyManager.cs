/*
 * Encrypts and decrypts strings with DES, using one shared static key and IV. Encrypt turns ASCII
 * bytes into DES ciphertext and returns it as Base64. Decrypt reverses this from Base64 back to
 * ASCII text, so only ASCII strings round-trip unchanged. Both methods write through a
 * CryptoStream into a MemoryStream and then copy the buffered result out.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Synolor.Extra
{
    class CryptographyManager
    {
        #region "Variable Declaration"

        static byte[] _keyByte = new byte[0];

        /// <summary>
        /// DES needs an 8-byte key and IV, and both methods read these same two fields.
        /// </summary>
        private static byte[] _key = ASCIIEncoding.ASCII.GetBytes("KEY-HERE");

        private static byte[] _ivByte = ASCIIEncoding.ASCII.GetBytes("IV--HERE");

        #endregion "Variable Declaration"
        #region "Public Static TBMethods"

        /// <summary>
        /// Method to Encrypt a string
        /// </summary>
        /// <param name="message"></param>
        /// <returns>string</returns>
        public static string Encrypt(string message)
        {
            byte[] inputbyteArray = System.Text.Encoding.ASCII.GetBytes(message);
            ICryptoTransform transForm = new DESCryptoServiceProvider().CreateEncryptor(_key, _ivByte);
            CryptoStreamMode mode = CryptoStreamMode.Write;

            MemoryStream memStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memStream, transForm, mode);
            cryptoStream.Write(inputbyteArray, 0, inputbyteArray.Length);
            // Writes the last padded block, so the output length rounds up to a multiple of 8. A
            // 5-byte input gives 8 bytes (12 Base64 characters), while an 8-byte input gives 16
            // bytes.
            cryptoStream.FlushFinalBlock();

            byte[] outputByteArray = new byte[memStream.Length];
            // Writing left the position at the end, so it is rewound before reading.
            memStream.Position = 0;
            memStream.Read(outputByteArray, 0, outputByteArray.Length);
            return Convert.ToBase64String(outputByteArray);
        }

        /// <summary>
        /// Method to Decrypt an encrypted string
        /// </summary>
        /// <param name="encryptedMessage"></param>
        /// <returns>string</returns>
        public static string Decrypt(string encryptedMessage)
        {
            // Throws FormatException on text that is not valid Base64, and the final flush below
            // fails on ciphertext with bad padding.
            byte[] inputbyteArray = Convert.FromBase64String(encryptedMessage);
            ICryptoTransform transForm
                = new DESCryptoServiceProvider().CreateDecryptor(_key, _ivByte);
            CryptoStreamMode mode = CryptoStreamMode.Write;

            MemoryStream memStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memStream, transForm, mode);
            cryptoStream.Write(inputbyteArray, 0, inputbyteArray.Length);
            cryptoStream.FlushFinalBlock();

            byte[] outputByteArray = new byte[memStream.Length];
            memStream.Position = 0;
            memStream.Read(outputByteArray, 0, outputByteArray.Length);
            return ASCIIEncoding.ASCII.GetString(outputByteArray);
        }

        #endregion "Public Static TBMethods"
    }
}
