/*
 * Encrypts a file to another file, decrypts one back, or decrypts into a Base64 string, all with
 * RijndaelManaged in its default CBC mode with PKCS7 padding. Each method turns a string literal
 * into UTF-16 bytes and uses that same array as both key and IV, so the three stay compatible only
 * while their literals match. Bytes are pumped one at a time through a CryptoStream, and each
 * finally block closes the streams in order.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace CymeNo.Helper
{
    public class FileEncryptionDecryption
    {
        public static void EncryptFile(string inputFile, string outputFile)
        {
            string password = @"CHANGEME";
            UnicodeEncoding UE = new UnicodeEncoding();
            // The same array is passed as key and IV, so its length has to fit both a Rijndael key
            // size and the 16-byte default block.
            byte[] key = UE.GetBytes(password);

            string cryptFile = outputFile;
            // Created before the try, so it truncates or creates outputFile even if opening
            // inputFile then fails.
            FileStream fsCrypt = new FileStream(cryptFile, FileMode.Create);
            CryptoStream cs = null;
            FileStream fsIn = null;
            try
            {

            RijndaelManaged RMCrypto = new RijndaelManaged();

            cs = new CryptoStream(fsCrypt,
                RMCrypto.CreateEncryptor(key, key),
                CryptoStreamMode.Write);

            fsIn = new FileStream(inputFile, FileMode.Open);

            int data;
            while ((data = fsIn.ReadByte()) != -1)
                cs.WriteByte((byte)data);


            }
            finally
            {
                if (fsIn != null) fsIn.Close();
                // Closing cs writes the final padded block; it has to close before fsCrypt, or the
                // output loses its tail and can't be decrypted.
                if (cs != null) cs.Close();
                fsCrypt.Close();
            }
            
        }

        public static void DecryptFile(string inputFile, string outputFile)
        {

            string password = @"CHANGEME";
            UnicodeEncoding UE = new UnicodeEncoding();
            byte[] key = UE.GetBytes(password);

            FileStream fsCrypt = new FileStream(inputFile, FileMode.Open);
            CryptoStream cs = null;
            FileStream fsOut = null;
            try
            {

            RijndaelManaged RMCrypto = new RijndaelManaged();

            cs = new CryptoStream(fsCrypt,
                RMCrypto.CreateDecryptor(key, key),
                CryptoStreamMode.Read);

            fsOut = new FileStream(outputFile, FileMode.Create);

            int data;
            // A wrong key or corrupt input normally surfaces as a CryptographicException at the
            // last block, after earlier bytes were already written to outputFile.
            while ((data = cs.ReadByte()) != -1)
                fsOut.WriteByte((byte)data);

            }
            finally
            {
                if (fsOut != null) fsOut.Close();
                if (cs != null) cs.Close();
                fsCrypt.Close();
            }

        }

        /// <summary>
        /// Decrypts entirely into memory and returns the plaintext bytes as Base64, so the whole
        /// file is held in memory both as bytes and as a string.
        /// </summary>
        public static string DecryptFileToBase64(string inputFile)
        {

            string password = @"CHANGEME";
            UnicodeEncoding UE = new UnicodeEncoding();
            byte[] key = UE.GetBytes(password);

            FileStream fsCrypt = new FileStream(inputFile, FileMode.Open);
            CryptoStream cs = null;
            MemoryStream fsOut = null;
            try
            {

            RijndaelManaged RMCrypto = new RijndaelManaged();

            cs = new CryptoStream(fsCrypt,
                RMCrypto.CreateDecryptor(key, key),
                CryptoStreamMode.Read);

            fsOut = new MemoryStream();

            int data;
            while ((data = cs.ReadByte()) != -1)
                fsOut.WriteByte((byte)data);

            string base64;
            var data1 = fsOut.ToArray();
            base64 = Convert.ToBase64String(data1);
            
            // The return value is computed before finally runs, so closing the streams afterwards
            // doesn't affect it.
            return base64;
            }
            finally
            {
                if (fsOut != null) fsOut.Close();
                if (cs != null) cs.Close();
                fsCrypt.Close();
            }

        }

    }
}
