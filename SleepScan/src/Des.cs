/*
 * Turns strings into Base64 DES ciphertext and back, with key and IV both taken from
 * Common.CFGPASS. Encrypt and Decrypt each build a fresh provider through CreateDes, so they share
 * no state and can be called in any order.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SleepScan
{
    /// <summary>
    /// パスワードの暗号化・復号化（DES）
    /// </summary>
    static class Des
    {
        /// <summary>
        /// 暗号化
        /// </summary>
        /// <param name="value">平文</param>
        /// <returns>暗号文（Base64）。平文が空の場合は空文字</returns>
        public static string Encrypt(string value)
        {
            if (string.IsNullOrEmpty(value)) { return string.Empty; }

            byte[] data = Encoding.UTF8.GetBytes(value);

            using (DESCryptoServiceProvider des = CreateDes())
            using (MemoryStream ms = new MemoryStream())
            {
                // The CryptoStream must be disposed before ms.ToArray, because disposing writes
                // the final padded block. With PKCS7, 5 UTF-8 bytes become 8 cipher bytes (12
                // Base64 chars), and 8 bytes become 16 (24 chars).
                using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(data, 0, data.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// 復号化
        /// </summary>
        /// <param name="value">暗号文（Base64）</param>
        /// <returns>平文。空、または復号できない場合は空文字</returns>
        public static string Decrypt(string value)
        {
            if (string.IsNullOrEmpty(value)) { return string.Empty; }

            // Bad Base64, a wrong key and broken padding all end in the catch. Each yields an
            // empty string, the same result as empty input.
            try
            {
                byte[] data = Convert.FromBase64String(value);

                using (DESCryptoServiceProvider des = CreateDes())
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(data, 0, data.Length);
                    }
                    return Encoding.UTF8.GetString(ms.ToArray());
                }
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 鍵(Common.CFGPASSの先頭8バイト)を設定したDESを作成（IVも同じ値）
        /// </summary>
        private static DESCryptoServiceProvider CreateDes()
        {
            // The key is the first 8 UTF-8 bytes of the pass. A shorter pass leaves the remaining
            // bytes zero, and a longer one is cut.
            byte[] key = new byte[8];
            byte[] pass = Encoding.UTF8.GetBytes(Common.CFGPASS);
            Array.Copy(pass, key, Math.Min(key.Length, pass.Length));

            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            des.Mode = CipherMode.CBC;
            des.Padding = PaddingMode.PKCS7;
            des.Key = key;
            des.IV = key;
            return des;
        }
    }
}
