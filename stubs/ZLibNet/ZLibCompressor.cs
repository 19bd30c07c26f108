// 替代件：代替 ZLibNet 组件中的 ZLibCompressor（没有可用的包），
// 用框架自带的 DeflateStream 解压 zlib 数据（2 字节头 + deflate + Adler-32 校验）。
using System;
using System.IO;
using System.IO.Compression;

namespace ZLibNet
{
    /// <summary>
    /// zlib 解压
    /// </summary>
    public static class ZLibCompressor
    {
        /// <summary>
        /// 解压 zlib 数据，校验和不符时抛出 InvalidDataException
        /// </summary>
        public static byte[] DeCompress(byte[] data)
        {
            if (data == null || data.Length < 6 || (data[0] & 0x0F) != 8 || ((data[0] << 8) | data[1]) % 31 != 0)
            {
                throw new InvalidDataException("不是有效的zlib数据");
            }
            using (var input = new MemoryStream(data, 2, data.Length - 6))
            using (var deflate = new DeflateStream(input, CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                deflate.CopyTo(output);
                byte[] result = output.ToArray();
                uint expected = (uint)(data[data.Length - 4] << 24 | data[data.Length - 3] << 16 | data[data.Length - 2] << 8 | data[data.Length - 1]);
                if (Adler32(result) != expected)
                {
                    throw new InvalidDataException("zlib校验和错误");
                }
                return result;
            }
        }

        private static uint Adler32(byte[] data)
        {
            uint a = 1, b = 0;
            foreach (byte value in data)
            {
                a = (a + value) % 65521;
                b = (b + a) % 65521;
            }
            return (b << 16) | a;
        }
    }
}
