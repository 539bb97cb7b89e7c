/*
 * Performs the same DES string encryption as Encryption64, but it creates the algorithm through
 * DES.Create and disposes it, and it can hold a key given at construction. The one-argument
 * Encrypt and Decrypt pass that stored key to the two-argument overloads. Those overloads take the
 * first eight characters as key bytes, use the IV field, and return Base64 ciphertext or UTF-8
 * plaintext. Any error inside them is returned as the message text.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace lorvirex.AcademyOne.DomainLayer.Core.Common;

public class EncryptionService
{
    /// <summary>
    /// Set only by the one-argument constructor. With the parameterless constructor it stays null,
    /// and only the two-argument overloads can be used.
    /// </summary>
    private string EncryptionKey { get; set; }
    private byte[] _key = new byte[0];
    private byte[] _iv = new byte[8] { 10, 20, 30, 40, 50, 60, 70, 80 };

    public EncryptionService()
    {
    }

    public EncryptionService(string encryptionKey)
    {
        EncryptionKey = encryptionKey;
    }

    public string Decrypt(string stringToDeCrypt)
    {
        // This check runs before delegating, so a missing stored key throws instead of coming back
        // as text like the errors inside the overload.
        if (string.IsNullOrEmpty(EncryptionKey))
        {
            throw new Exception("Der Encryptionkey wurde bei Instanzierung nicht mit übermittelt");
        }
        return Decrypt(stringToDeCrypt, EncryptionKey);
    }

    public string Decrypt(string stringToDeCrypt, string encryptionKey)
    {
        // The array is replaced by the Base64-decoded bytes. Input that is not valid Base64 ends
        // in the catch, and its message is returned in place of plaintext.
        var inputByteArray = new byte[stringToDeCrypt.Length];
        try
        {
            this._key = Encoding.UTF8.GetBytes(encryptionKey.Substring(0, 8));

#pragma warning disable CS0618 // Typ oder Element ist veraltet
            using (var des = DES.Create())
#pragma warning restore CS0618 // Typ oder Element ist veraltet
            {
                inputByteArray = Convert.FromBase64String(stringToDeCrypt);
                var ms = new MemoryStream();
                var cs = new CryptoStream(ms, des.CreateDecryptor(this._key, this._iv), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
    }

    public string Encrypt(string stringToEeCrypt)
    {
        if (string.IsNullOrEmpty(EncryptionKey))
        {
            throw new Exception("Der Encryptionkey wurde bei Instanzierung nicht mit übermittelt");
        }
        return Encrypt(stringToEeCrypt, EncryptionKey);
    }

    public string Encrypt(string stringToEnCrypt, string encryptionKey)
    {
        try
        {
            // A key of abcdefgh12 yields the eight bytes of abcdefgh. Shorter keys throw inside
            // Substring, and the message is returned.
            this._key = Encoding.UTF8.GetBytes(encryptionKey.Substring(0, 8));

#pragma warning disable CS0618 // Typ oder Element ist veraltet
            using (var des = DES.Create())
#pragma warning restore CS0618 // Typ oder Element ist veraltet
            {
                var inputByteArray = Encoding.UTF8.GetBytes(stringToEnCrypt);
                var ms = new MemoryStream();
                var cs = new CryptoStream(ms, des.CreateEncryptor(this._key, this._iv), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
            }
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
    }
}
