/*
 * Encrypt turns UTF-8 text into TripleDES ciphertext in Base64, and Decrypt reverses it. Both
 * derive the key the same way from the same built-in key text, which is optionally hashed with
 * MD5. A value therefore decrypts only with the useHashing flag it was encrypted with.
 */
using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace CymeNo.Helper
{
    public class EncryptorHelper
    {
        public static string Encrypt(string toEncrypt, bool useHashing)
        {
            byte[] keyArray;
            var toEncryptArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);
            var settingsReader = new AppSettingsReader();
            var key = "ENCRYPTION_KEY_PLACEHOLDER";
            if (useHashing)
            {
                var hashmd5 = new MD5CryptoServiceProvider();
                // MD5 yields 16 bytes, which TripleDES takes as a two-part key.
                keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
                hashmd5.Clear();
            }
            else
                keyArray = UTF8Encoding.UTF8.GetBytes(key);

            var tDes = new TripleDESCryptoServiceProvider();
            tDes.Key = keyArray;
            // ECB with PKCS7 and no IV makes the output deterministic: equal text and flag give
            // equal ciphertext.
            tDes.Mode = CipherMode.ECB;
            tDes.Padding = PaddingMode.PKCS7;

            var cTransform = tDes.CreateEncryptor();
            var resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            tDes.Clear();
            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        public static string Decrypt(string cipherString, bool useHashing)
        {
            byte[] keyArray;
            // Input that is not Base64 throws FormatException before any key work.
            var toEncryptArray = Convert.FromBase64String(cipherString);

            var key = "ENCRYPTION_KEY_PLACEHOLDER";

            if (useHashing)
            {
                var hashmd5 = new MD5CryptoServiceProvider();
                keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
                hashmd5.Clear();
            }
            else
                keyArray = UTF8Encoding.UTF8.GetBytes(key);

            var tDes = new TripleDESCryptoServiceProvider();
            tDes.Key = keyArray;
            // Mode, padding and key derivation must mirror Encrypt, or TransformFinalBlock will
            // not recover the text.
            tDes.Mode = CipherMode.ECB;
            tDes.Padding = PaddingMode.PKCS7;

            var cTransform = tDes.CreateDecryptor();
            var resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            tDes.Clear();
            return UTF8Encoding.UTF8.GetString(resultArray);
        }
    }
}
