/*
 * Encrypts and decrypts strings with TripleDES in ECB mode with PKCS7 padding, using a key built
 * from a string literal in each method; text goes through UTF-8 and ciphertext travels as Base64.
 * Decrypt only reverses Encrypt when both key literals match and the same useHashing value is
 * passed.
 */
using System;
using System.Text;

namespace CymeNo.Helper
{
    public class EncryptorHelper
    {

        
        // Fungsi Enkripsi (ENCRYPT) menggunakan metode ini untuk kali ini  ini.
        public static string Encrypt(string toEncrypt, bool useHashing)
        {
            // With useHashing the literal is MD5-hashed into a 16-byte key, a valid TripleDES key
            // size; without it the literal's raw UTF-8 bytes go to tdes.Key, which throws
            // CryptographicException unless they are 16 or 24 bytes long.
            byte[] keyArray;
            byte[] toEncryptArray = System.Text.Encoding.UTF8.GetBytes(toEncrypt);
            System.Configuration.AppSettingsReader settingsReader = new System.Configuration.AppSettingsReader();

            string key = "ENCRYPTION_KEY_PLACEHOLDER";

            // Copy Data kunci ke dalam obyek MD5Cryptotransformation.
            if (useHashing)
            {
                System.Security.Cryptography.MD5CryptoServiceProvider hashmd5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                keyArray = hashmd5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(key));
                hashmd5.Clear();
            }
            else
                keyArray = System.Text.Encoding.UTF8.GetBytes(key);

            // Algoritma yang digunakan adalah TripleDES
            System.Security.Cryptography.TripleDESCryptoServiceProvider tdes = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
            tdes.Key = keyArray;
            // ECB uses no IV, so the same input always encrypts to the same Base64 string and
            // equal plaintext blocks give equal ciphertext blocks.
            tdes.Mode = System.Security.Cryptography.CipherMode.ECB;
            tdes.Padding = System.Security.Cryptography.PaddingMode.PKCS7;

            System.Security.Cryptography.ICryptoTransform cTransform = tdes.CreateEncryptor();
            // Lakukan Enkripsi.
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            tdes.Clear();

            // Base64 carries the binary ciphertext as a string without loss.
            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        // Untuk DEKRIPSI (Decryption), 
        public static string Decrypt(string cipherString, bool useHashing)
        {
            // Input must be valid Base64, or FromBase64String throws FormatException; a mismatched
            // key or useHashing normally fails with a CryptographicException when the padding is
            // checked.
            byte[] keyArray;
            byte[] toEncryptArray = Convert.FromBase64String(cipherString);

            string key = "ENCRYPTION_KEY_PLACEHOLDER";

            if (useHashing)
            {
                System.Security.Cryptography.MD5CryptoServiceProvider hashmd5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                keyArray = hashmd5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(key));
                hashmd5.Clear();
            }
            else
                keyArray = System.Text.Encoding.UTF8.GetBytes(key);

            // Algoritma yang digunakan TRIPLE DES.
            System.Security.Cryptography.TripleDESCryptoServiceProvider tdes = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
            tdes.Key = keyArray;
            tdes.Mode = System.Security.Cryptography.CipherMode.ECB;
            tdes.Padding = System.Security.Cryptography.PaddingMode.PKCS7;

            System.Security.Cryptography.ICryptoTransform cTransform = tdes.CreateDecryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            tdes.Clear();
            return System.Text.Encoding.UTF8.GetString(resultArray);
        }

    }
}
