/*
 * Encrypts text with AES, with both key and IV derived from the one key string, so the same text
 * and key always give the same Base64 result.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace common
{
    class standard_function
    {
        //加密：AES，密钥取 key 的 SHA256，向量取 key 的 MD5，结果为 Base64
        public static string Encrypt(string text, string key)
        {
            byte[] key_bytes = Encoding.UTF8.GetBytes(key);
            using (Aes aes = Aes.Create())
            {
                // SHA256 yields 32 bytes, making this AES-256; MD5 yields 16 bytes, the AES block
                // size an IV needs.
                aes.Key = SHA256.Create().ComputeHash(key_bytes);
                aes.IV = MD5.Create().ComputeHash(key_bytes);
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] data = Encoding.UTF8.GetBytes(text ?? "");
                        cs.Write(data, 0, data.Length);
                    }
                    // The CryptoStream's using block has already ended, which writes the final
                    // padded block; reading ms before that would miss it.
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }
    }
}
