/*
 * Computes MD5 hex hashes and encrypts strings with Rijndael, giving Base64 text output.
 * EncryptAes and DecryptAes build the key and IV the same way on every call, from fixed strings
 * that GetLegalKey and GetLegalIV fit to the algorithm's sizes. Text encrypted by one is therefore
 * decrypted by the other.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace BalancePubLib.Common
{
    /// <summary>
    /// 加解密帮助类
    /// </summary>
    public class EncryptHelper
    {
        /// <summary>
        /// 加解密密钥
        /// </summary>
        private static string key = "YOUR_AES_KEY";

        /// <summary>
        /// MD5 加密
        /// </summary>
        /// <param name="input"> 需要加密的字符串</param>
        /// <returns>加密后字符串</returns>
        public static string MD5Encrypt(string input)
        {
            // UTF-8 bytes are hashed by default, so the same text always gives the same
            // 32-character result.
            return MD5Encrypt(input, new UTF8Encoding());
        }
        /// <summary>
        /// MD5 加密 自定义编码方式
        /// </summary>
        /// <param name="input">需要加密的字符串</param>
        /// <param name="encode"> 字符的编码方式</param>
        /// <returns>加密后字符串</returns>
        public static string MD5Encrypt(string input, Encoding encode)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] newBuffer = md5.ComputeHash(encode.GetBytes(input));
            StringBuilder sb = new StringBuilder(32);
            for (int i = 0; i < newBuffer.Length; i++)
            {
                // Each byte becomes two lowercase hex digits. PadLeft turns a byte such as 0x0A
                // into 0a rather than a, which keeps the output at 32 characters for MD5's 16
                // bytes.
                sb.Append(newBuffer[i].ToString("x").PadLeft(2, '0'));
            }
            return sb.ToString();
        }

        /// <summary>
        /// AES加密
        /// </summary>
        /// <param name="source">需要加密的字符串</param>
        /// <returns>加密后字符串</returns>
        public static string EncryptAes(string source)
        {
            RijndaelManaged cript = new RijndaelManaged();
            byte[] srceByte = Encoding.UTF8.GetBytes(source);
            MemoryStream memStream = new MemoryStream();
            cript.Key = GetLegalKey(cript, key);
            // Key and IV must be set before CreateEncryptor, which uses the values present at that
            // moment.
            cript.IV = GetLegalIV(cript);
            ICryptoTransform transform = cript.CreateEncryptor();
            CryptoStream cryptoStream = new CryptoStream(memStream, transform, CryptoStreamMode.Write);
            cryptoStream.Write(srceByte, 0, srceByte.Length);
            // FlushFinalBlock writes the last padded block; without it, the bytes read below would
            // lack that block.
            cryptoStream.FlushFinalBlock();
            memStream.Close();
            // MemoryStream.ToArray still returns the bytes after Close.
            return Convert.ToBase64String(memStream.ToArray());
        }

        /// <summary>
        /// AES解密
        /// </summary>
        /// <param name="source">需要解密的字符串</param>
        /// <returns>解密后字符串</returns>
        public static string DecryptAes(string source)
        {
            RijndaelManaged cript = new RijndaelManaged();
            // Input must be Base64 text; any other text throws FormatException here, and
            // ciphertext made with a different key fails while it is read.
            byte[] srceByte = Convert.FromBase64String(source);
            MemoryStream memStream = new MemoryStream(srceByte, 0, srceByte.Length);
            cript.Key = GetLegalKey(cript, key);
            cript.IV = GetLegalIV(cript);
            ICryptoTransform transform = cript.CreateDecryptor();
            CryptoStream cryptoStream = new CryptoStream(memStream, transform, CryptoStreamMode.Read);
            // StreamReader defaults to UTF-8, which matches the encoding EncryptAes used.
            StreamReader strmReader = new StreamReader(cryptoStream);
            return strmReader.ReadToEnd();
        }

        /// <summary>
        /// 获取密钥
        /// </summary>
        /// <param name="mobjCryptoService"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        private static byte[] GetLegalKey(RijndaelManaged mobjCryptoService, string key)
        {
            string sTemp = key;
            // GenerateKey is called only to learn the key length, which is 32 bytes for
            // RijndaelManaged's default 256-bit key. The generated key is replaced by this
            // method's result. A 10-character string is padded with 22 spaces, and a 40-character
            // string is cut to 32.
            mobjCryptoService.GenerateKey();
            int intLength = mobjCryptoService.Key.Length;
            if (sTemp.Length > intLength)
                sTemp = sTemp.Substring(0, intLength);
            else if (sTemp.Length < intLength)
                sTemp = sTemp.PadRight(intLength, ' ');
            return ASCIIEncoding.ASCII.GetBytes(sTemp);
        }

        /// <summary>
        /// 获取向量
        /// </summary>
        /// <param name="mobjCryptoService"></param>
        /// <returns></returns>
        private static byte[] GetLegalIV(RijndaelManaged mobjCryptoService)
        {
            string sTemp = "YOUR_AES_IV";
            // The IV is fitted the same way as the key, here to the 16 bytes that the default
            // 128-bit block size needs.
            mobjCryptoService.GenerateIV();
            int intLength = mobjCryptoService.IV.Length;
            if (sTemp.Length > intLength)
                sTemp = sTemp.Substring(0, intLength);
            else if (sTemp.Length < intLength)
                sTemp = sTemp.PadRight(intLength, ' ');
            return ASCIIEncoding.ASCII.GetBytes(sTemp);
        }
    }
}
