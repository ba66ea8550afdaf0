/*
 * Encrypts and decrypts text with the Rijndael cipher in CBC mode, using a key that
 * PasswordDeriveBytes derives from the pass phrase, salt, hash name and iteration count. Encrypt
 * turns UTF-8 text into Base64 cipher text, and Decrypt reverses it. A round trip works only when
 * both calls get the same pass phrase, salt, hash algorithm, iterations, init vector and key size.
 * The init vector string is read as ASCII, so it must give 16 bytes to match the default 128-bit
 * block.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace MineRel
{
    public class RijndaelSimple
    {
        public static string Encrypt
        (
            string plainText,
            string passPhrase,
            string saltValue,
            string hashAlgorithm,
            int passwordIterations,
            string initVector,
            int keySize
        )
        {
            byte[] initVectorBytes = System.Text.Encoding.ASCII.GetBytes(initVector);

            byte[] saltValueBytes = System.Text.Encoding.ASCII.GetBytes(saltValue);

            byte[] plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);

            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, hashAlgorithm, passwordIterations);

            // keySize is in bits, so 256 asks the deriver for 32 key bytes; Rijndael accepts 128,
            // 192 or 256.
            byte[] keyBytes = password.GetBytes(keySize / 8);

            RijndaelManaged symmetricKey = new RijndaelManaged();

            symmetricKey.Mode = CipherMode.CBC;

            ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes);

            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();

            CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);

            cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);

            // Writes the padded last block; with the default PKCS7 padding, 5 plaintext bytes give
            // 16 cipher bytes and 16 give 32.
            cryptoStream.FlushFinalBlock();

            byte[] cipherTextBytes = memoryStream.ToArray();

            memoryStream.Close();

            cryptoStream.Close();

            string cipherText = Convert.ToBase64String(cipherTextBytes);

            return cipherText;
        }

        public static string Decrypt
        (
            string cipherText,
            string passPhrase,
            string saltValue,
            string hashAlgorithm,
            int passwordIterations,
            string initVector,
            int keySize
        )
        {
            byte[] initVectorBytes = System.Text.Encoding.ASCII.GetBytes(initVector);

            byte[] saltValueBytes = System.Text.Encoding.ASCII.GetBytes(saltValue);

            // Throws FormatException if the text is not valid Base64.
            byte[] cipherTextBytes = Convert.FromBase64String(cipherText);

            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, hashAlgorithm, passwordIterations);

            byte[] keyBytes = password.GetBytes(keySize / 8);

            RijndaelManaged symmetricKey = new RijndaelManaged();

            symmetricKey.Mode = CipherMode.CBC;

            ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes);

            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(cipherTextBytes);

            CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);

            // Removing the padding only shrinks the data, so a buffer the size of the cipher text
            // always holds the plaintext.
            byte[] plainTextBytes = new byte[cipherTextBytes.Length];

            int decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);

            memoryStream.Close();
            cryptoStream.Close();

            // Only decryptedByteCount bytes are decoded, so the unused tail of the buffer is
            // dropped.
            string plainText = System.Text.Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);

            return plainText;
        }
    }
}
