/*
 * Turns text into Base64 ciphertext and back with Rijndael, keyed from a password. Encrypt and
 * Decrypt each call GetAlgorithm, which runs PBKDF2 over the password with a fixed salt to derive
 * key and IV, and then push the bytes through InMemoryCrypt. Because salt and derivation never
 * change, the same password always yields the same key and IV, so Decrypt reverses Encrypt only
 * with the same password.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Bravatec.Xamarin.Droid
{
    // Helper class to encrypt and decrypt stuff.
    public static class SecurePassword
    {
        /// <summary>
        /// Fixed for every call; changing it makes previously encrypted text undecryptable.
        /// </summary>
        static readonly byte[] salt = Encoding.ASCII.GetBytes("Xamarin.iOS Version: 7.0.6.168");

        public static string Encrypt(string textToEncrypt, string encryptionPassword)
        {
            RijndaelManaged rijn = GetAlgorithm(encryptionPassword);

            // Null or empty input returns an empty string, though key derivation has already run.
            if (String.IsNullOrEmpty(textToEncrypt))
            {
                return "";
            }

            byte[] encrypted;

            using (var encryptor = rijn.CreateEncryptor(rijn.Key, rijn.IV))
            {
                encrypted = InMemoryCrypt(Encoding.UTF8.GetBytes(textToEncrypt), encryptor);
            }

            return Convert.ToBase64String(encrypted);
        }

        public static string Decrypt(string encryptedText, string encryptionPassword)
        {
            RijndaelManaged rijn = GetAlgorithm(encryptionPassword);

            if (String.IsNullOrEmpty(encryptedText))
            {
                return "";
            }

            byte[] decrypted;

            using (var decryptor = rijn.CreateDecryptor(rijn.Key, rijn.IV))
            {
                // Input that is not Base64 makes FromBase64String throw.
                decrypted = InMemoryCrypt(Convert.FromBase64String(encryptedText), decryptor);
            }

            return Encoding.UTF8.GetString(decrypted);
        }

        static byte[] InMemoryCrypt(byte[] data, ICryptoTransform transform)
        {
            var stream = new MemoryStream();
            using (Stream cryptoStream = new CryptoStream(stream, transform, CryptoStreamMode.Write))
            {
                cryptoStream.Write(data, 0, data.Length);
            }
            // ToArray runs after the CryptoStream is disposed, which writes the final padded
            // block; MemoryStream.ToArray still works on a closed stream.
            return stream.ToArray();
        }

        static RijndaelManaged GetAlgorithm(string encryptionPassword)
        {
            var key = new Rfc2898DeriveBytes(encryptionPassword, salt);

            var rijn = new RijndaelManaged();
            // With the default 256-bit key and 128-bit block, this gives 32 key bytes and 16 IV
            // bytes.
            int keyLength = rijn.KeySize / 8;
            int ivLength = rijn.BlockSize / 8;

            rijn.Key = key.GetBytes(keyLength);
            // IV bytes are taken after the key bytes from the same derivation stream, so this
            // order must match between encrypt and decrypt.
            rijn.IV = key.GetBytes(ivLength);

            return rijn;
        }


    }
}
