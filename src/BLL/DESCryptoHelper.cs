/*
 * Turns strings into Base64 ciphertext and back using two separate schemes. One is DES, whose
 * 8-byte key and IV come from the private KEY_64 and IV_64 fields through ToMD5. The other is AES
 * in CBC mode with PKCS7 padding, whose key and IV are the UTF-8 bytes of fixed strings. Encode
 * and Decode must derive the same key and IV, so changing either field or ToMD5 makes existing
 * ciphertext unreadable. Decode returns null for input that is not Base64, while both AES methods
 * turn any failure into an empty string.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace BalancePubLib.BLL
{
    /// <summary>
    /// DES加密方式 需要用.net4生成动态链接库
    /// </summary>
    public class DESCryptoHelper
    {
        /// <summary>
        /// 加密方法
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string Encode(string data)
        {
            // 前提：与加密的一致
            string KEY = ToMD5(KEY_64);
            string IV = ToMD5(IV_64);

            // ToMD5 yields 8 hex characters, so ASCII encoding gives exactly the 8 bytes DES needs
            // for both key and IV.
            byte[] key = System.Text.ASCIIEncoding.ASCII.GetBytes(KEY);
            byte[] iv = System.Text.ASCIIEncoding.ASCII.GetBytes(IV);

            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (MemoryStream ms = new MemoryStream())
            using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(key, iv),CryptoStreamMode.Write))
            using (StreamWriter sw = new StreamWriter(cs))
            {
                // StreamWriter encodes the text as UTF-8. The flush pushes it into the
                // CryptoStream before FlushFinalBlock pads and writes the last 8-byte block.
                sw.Write(data);
                sw.Flush();
                cs.FlushFinalBlock();
                sw.Flush();
                // GetBuffer can be longer than the data written, so only ms.Length bytes are
                // encoded.
                return Convert.ToBase64String(ms.GetBuffer(), 0, (int)ms.Length);
            }


        }
        /// <summary>
        /// 解密 客户端最后解密
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string Decode(string data)
        {
            // 还原
            string KEY = ToMD5(KEY_64);
            string IV = ToMD5(IV_64);

            byte[] key = System.Text.ASCIIEncoding.ASCII.GetBytes(KEY);
            byte[] iv = System.Text.ASCIIEncoding.ASCII.GetBytes(IV);

            byte[] buffer;
            // Only the Base64 parsing is guarded: malformed input returns null, while errors from
            // the decryption itself reach the caller.
            try
            {
                buffer = Convert.FromBase64String(data);

            }
            catch
            {
                return null;
            }
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (MemoryStream ms = new MemoryStream(buffer))
            /// 解密时CryptoStreamMode.Read   
            using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(key, iv), CryptoStreamMode.Read))
            using (StreamReader sr = new StreamReader(cs))
            {
                // StreamReader decodes as UTF-8, matching the writer in Encode.
                return sr.ReadToEnd();
            }

        }

        /// <summary>
        /// 将原始密钥进行MD5加密 成为DES加密的的真实密钥 不用public static，防止通过反编译等知道密钥
        /// </summary>
        /// <param name="KEY"></param>
        /// <returns></returns>
        private static string ToMD5(string KEY)
        {
            string pwd = "MD5_SALT_PLACEHOLDER";
            byte[] testByte;
            testByte = System.Text.Encoding.Default.GetBytes(pwd + KEY);
            System.Security.Cryptography.MD5CryptoServiceProvider MD5 =
                new System.Security.Cryptography.MD5CryptoServiceProvider();
            // The 16-byte digest becomes 32 upper-case hex digits once the dashes are removed, and
            // only the first 8 are kept; e.g. a digest starting 0x1F 0x2E 0x3D 0x4C yields
            // "1F2E3D4C".
            return BitConverter.ToString(MD5.ComputeHash(testByte)).Replace("-", "").Substring(0, 8);
        }

        #region aes三方加密解密方式

       /// <summary>
       /// Builds a new decryptor on each call and decrypts the whole Base64 input with one
       /// TransformFinalBlock. Any failure, including bad Base64 or bad padding, returns an empty
       /// string, so that result cannot be told apart from an empty plaintext.
       /// </summary>
       public static string Decrypt3Aes(string aStrString)
        {
            try
            {
                var sKey = "AES_KEY_PLACEHOLDER";
                var secretIV = "AES_IV_PLACEHOLDER";
                // The key must encode to 16, 24 or 32 UTF-8 bytes and the IV to 16 (BlockSize 128
                // / 8). Any other length makes the setter throw into the catch. Encrypt3Aes builds
                // the same settings.
                var decryptor = new AesCryptoServiceProvider
                {
                    BlockSize = 128,
                    KeySize = 256,
                    Key = System.Text.Encoding.UTF8.GetBytes(sKey),
                    Mode = CipherMode.CBC,
                    Padding = PaddingMode.PKCS7,
                    IV = System.Text.Encoding.UTF8.GetBytes(secretIV)
                }.CreateDecryptor();
                var buffer = Convert.FromBase64String(aStrString);
                return System.Text.Encoding.UTF8.GetString(decryptor.TransformFinalBlock(buffer, 0, buffer.Length));
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public static string Encrypt3Aes(string aStrString)
        {
            try
            {
                var sKey = "AES_KEY_PLACEHOLDER";
                var secretIV = "AES_IV_PLACEHOLDER";
                // Null, empty or whitespace-only input returns an empty string without encrypting.
                if (string.IsNullOrWhiteSpace(aStrString))
                {
                    return string.Empty;
                }
                var encryptor = new AesCryptoServiceProvider
                {
                    BlockSize = 128,
                    KeySize = 256,
                    Key = System.Text.Encoding.UTF8.GetBytes(sKey),
                    Mode = CipherMode.CBC,
                    Padding = PaddingMode.PKCS7,
                    IV = System.Text.Encoding.UTF8.GetBytes(secretIV)
                }.CreateEncryptor();

                var aBShuffleData = System.Text.Encoding.UTF8.GetBytes(aStrString);

                // PKCS7 always adds padding, so the output is the input length rounded up to the
                // next multiple of 16; e.g. 20 UTF-8 bytes become 32 bytes, and exactly 16 become
                // 32.
                aBShuffleData = encryptor.TransformFinalBlock(aBShuffleData, 0, aBShuffleData.Length);

                return Convert.ToBase64String(aBShuffleData);
            }
            catch (Exception)
            {
                return "";
            }

        }
        #endregion

        # region 随机因子
        /// <summary>
        /// KEY_64 密钥
        /// </summary>
        private static string KEY_64 = "DES_KEY_PLACEHOLDER";
        /// <summary>
        /// IV_64 随机因子
        /// </summary>
        private static string IV_64 = "DES_IV_PLACEHOLDER"; 
        # endregion
    }
}
