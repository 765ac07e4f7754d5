/*
 * Encrypts and decrypts strings with AES in ECB mode and PKCS7 padding, using the UTF-8 bytes of a
 * key string as the AES key and Base64 as the text form of the ciphertext. The two methods are
 * inverses: text from EncryptString_Aes is read back by DecryptString_Aes with the same key.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

internal class Encryption
{
    public Encryption()
    {
    }

    public static string DecryptString_Aes(string cipherText, string Key)
    {
        // Empty strings are rejected in the same way as null.
        if (cipherText == null || cipherText.Length <= 0)
        {
            throw new ArgumentNullException("cypherString");
        }
        if (Key == null || Key.Length <= 0)
        {
            throw new ArgumentNullException("cypherKey");
        }

        string plainText = null;
        using (Aes aes = Aes.Create())
        {
            // The key's UTF-8 bytes must total 16, 24 or 32 or this assignment throws; a
            // 16-character ASCII key gives AES-128.
            aes.Key = Encoding.UTF8.GetBytes(Key);
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.PKCS7;
            // ECB uses no IV, so the generated aes.IV passed here does not affect the result.
            ICryptoTransform decryptor = aes.CreateDecryptor(aes.Key, aes.IV);

            // Invalid Base64 throws FormatException here; a wrong key usually shows up as a
            // CryptographicException about padding while the stream is read.
            using (MemoryStream cipherStream = new MemoryStream(Convert.FromBase64String(cipherText)))
            {
                using (CryptoStream cryptoStream = new CryptoStream(cipherStream, decryptor, CryptoStreamMode.Read))
                {
                    using (StreamReader reader = new StreamReader(cryptoStream))
                    {
                        plainText = reader.ReadToEnd();
                    }
                }
            }
        }
        return plainText;
    }

    public static string EncryptString_Aes(string plainText, string Key)
    {
        if (plainText == null || plainText.Length <= 0)
        {
            throw new ArgumentNullException("textString");
        }
        if (Key == null || Key.Length <= 0)
        {
            throw new ArgumentNullException("textKey");
        }

        byte[] encrypted;
        using (Aes aes = Aes.Create())
        {
            aes.Key = Encoding.UTF8.GetBytes(Key);
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.PKCS7;
            ICryptoTransform encryptor = aes.CreateEncryptor(aes.Key, aes.IV);

            using (MemoryStream cipherStream = new MemoryStream())
            {
                using (CryptoStream cryptoStream = new CryptoStream(cipherStream, encryptor, CryptoStreamMode.Write))
                {
                    using (StreamWriter writer = new StreamWriter(cryptoStream))
                    {
                        writer.Write(plainText);
                    }
                    // Runs after the writer's using block, because disposing the writer disposes
                    // the CryptoStream, which writes the final padded block; ToArray still works
                    // on the closed MemoryStream.
                    encrypted = cipherStream.ToArray();
                }
            }
        }
        return Convert.ToBase64String(encrypted);
    }
}
