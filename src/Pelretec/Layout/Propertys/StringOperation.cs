/*
 * Turns a string into Base64 text and back. Compress encodes the string as UTF-16, deflates the
 * bytes and Base64-encodes the result, and Decompress reverses those steps. Both methods rely on
 * the same encoding and on the 1 MiB buffer size.
 */
using System;
using System.Text;

namespace Pelretec.Layout.Propertys
{
    /// <summary>
    /// 字符串的操作
    /// 主要是压缩和解压缩操作
    /// </summary>
    public static class StringOperation
    {
        private const int BUFFER_SIZE = 1024 * 1024;

        /// <summary>
        /// 压缩字符串
        /// </summary>
        /// <param name="strSource">要压缩的源字符串</param>
        /// <returns>压缩后的字符串</returns>
        public static string Compress(string strSource)
        {
            // UTF-16 uses two bytes per char, so at most 524288 chars make 1048576 bytes, which is
            // what Decompress's buffer holds.
            if (strSource == null || strSource.Length > BUFFER_SIZE / 2)
            {
                throw new ArgumentException("字符串为空或长度太大(超过1M字节大小)！");
            }
            Encoding encoding = System.Text.Encoding.Unicode;
            byte[] sourceArray = encoding.GetBytes(strSource);

            System.IO.MemoryStream ms = new System.IO.MemoryStream();

            System.IO.Compression.DeflateStream ds
                = new System.IO.Compression.DeflateStream(ms,
                    System.IO.Compression.CompressionMode.Compress, true);
            ds.Write(sourceArray, 0, sourceArray.Length);
            // Closing writes the final deflate block, so ToArray must come after this.
            ds.Close();
            sourceArray = ms.ToArray();
            ms.Close();

            return Convert.ToBase64String(sourceArray);
        }

        /// <summary>
        /// 解压缩字符串
        /// </summary>
        /// <param name="strSource">压缩后的字符串</param>
        /// <returns>解压缩后的字符串</returns>
        public static string Decompress(string strSource)
        {
            byte[] outByte = Convert.FromBase64String(strSource);

            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            ms.Write(outByte, 0, outByte.Length);
            // Rewind so that inflation starts at the first written byte.
            ms.Position = 0;

            System.IO.Compression.DeflateStream ds
                = new System.IO.Compression.DeflateStream(ms,
                        System.IO.Compression.CompressionMode.Decompress);
            ds.Flush();
            byte[] bytes = new byte[BUFFER_SIZE];
            int size = 0;
            int read;
            // Reads until the stream ends or the 1 MiB buffer is full.
            while (size < BUFFER_SIZE && (read = ds.Read(bytes, size, BUFFER_SIZE - size)) > 0)
            {
                size += read;
            }
            ds.Close();
            return System.Text.Encoding.Unicode.GetString(bytes, 0, size);
        }        
    }
}
