/*
 * Encrypts and decrypts strings with DES through a CryptoStream, turning UTF-8 text into Base64
 * ciphertext and back. Both methods build the key from the first eight characters of the key
 * string they are given and use the same IV field. Failures are not thrown: the exception message
 * is returned in place of the result.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace lorvirex.AcademyOne.DomainLayer.Core.Common
{
    public class Encryption64
    {
        /// <summary>
        /// Overwritten on every call with the UTF-8 bytes of the key's first eight characters.
        /// </summary>
        private byte[] _key = new byte[0];
        private byte[] _iv = new byte[8] { 10, 20, 30, 40, 50, 60, 70, 80 };


        public Encryption64()
        {
            
        }

        public string Decrypt(string stringToDeCrypt, string encryptionKey)
        {
            var inputByteArray = new byte[stringToDeCrypt.Length];
            try
            {
                // Substring(0, 8) throws for keys shorter than eight characters, and that error
                // ends up as the returned message. A multibyte character yields more than eight
                // bytes, which does not fit the DES key size.
                this._key = Encoding.UTF8.GetBytes(encryptionKey.Substring(0, 8));
                var des = new DESCryptoServiceProvider();
                inputByteArray = Convert.FromBase64String(stringToDeCrypt);
                var ms = new MemoryStream();
                var cs = new CryptoStream(ms, des.CreateDecryptor(this._key, this._iv), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                // FlushFinalBlock processes the last block and strips the padding before the
                // memory stream is read.
                cs.FlushFinalBlock();
                return Encoding.UTF8.GetString(ms.ToArray());
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public string Encrypt(string stringToEnCrypt, string encryptionKey)
        {
            try
            {
                // The key is built the same way as in Decrypt, so text encrypted here decrypts
                // with the same key string.
                this._key = Encoding.UTF8.GetBytes(encryptionKey.Substring(0, 8));
                var des = new DESCryptoServiceProvider();
                var inputByteArray = Encoding.UTF8.GetBytes(stringToEnCrypt);
                var ms = new MemoryStream();
                var cs = new CryptoStream(ms, des.CreateEncryptor(this._key, this._iv), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
