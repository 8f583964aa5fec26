/*
 * Converts text to and from a compact form: UTF-16 bytes compressed with Deflate and stored as
 * Base64, with Decompress reversing each step. Both directions stay within a 1 MB buffer.
 */
using System;

namespace Pelretec.FrameWork
{
    /// <summary>
    /// 字符串压缩
    /// </summary>
    public static class StringOperation
    {
        private const int BUFFER_SIZE = 1024 * 1024; //缓存1Mb
        /// <summary>
        /// 字符串压缩
        /// </summary>
        /// <param name="strSource">原字符串</param>
        /// <returns>压缩后的字符串</returns>
        public static string Compress(string strSource)
        {
            // The limit is half the buffer in characters, because UTF-16 uses two bytes per char:
            // up to 524288 characters, which is at most 1 MB of bytes before compression.
            if (strSource == null || strSource.Length > BUFFER_SIZE / 2)
            {
                throw new ArgumentException("字符串为空或长度太大(超过1M字节大小)！");
            }
            System.Text.Encoding Code = System.Text.Encoding.Unicode;
            byte[] bytes = Code.GetBytes(strSource);
            System.IO.MemoryStream ms = new System.IO.MemoryStream();

            // Passing true for leaveOpen keeps the memory stream usable after the Deflate stream
            // is closed.
            System.IO.Compression.DeflateStream compressedzipStream = new System.IO.Compression.DeflateStream(
                ms, System.IO.Compression.CompressionMode.Compress, true);

            compressedzipStream.Write(bytes, 0, bytes.Length);
            // Closing writes out the last compressed block; calling ToArray before this would miss
            // data.
            compressedzipStream.Close();

            bytes = ms.ToArray();
            ms.Close();

            return Convert.ToBase64String(bytes);

        }

        /// <summary>
        /// 字符串解压缩
        /// </summary>
        /// <param name="strSource">原字符串</param>
        /// <returns>解压缩后的字符串</returns>
        public static string Decompress(string strSource)
        {
            // Input that is not valid Base64 throws FormatException here.
            byte[] bytes = Convert.FromBase64String(strSource);
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            ms.Write(bytes, 0, bytes.Length);
            ms.Position = 0;

            System.IO.Compression.DeflateStream deCompressedzipstream =
                new System.IO.Compression.DeflateStream(ms,
                System.IO.Compression.CompressionMode.Decompress);
            deCompressedzipstream.Flush();
            // Decompress reads repeatedly into a 1 MB buffer. Output larger than that is cut short.
            byte[] buffer = new byte[BUFFER_SIZE];

            int read = 0;
            int n;
            while (read < BUFFER_SIZE && (n = deCompressedzipstream.Read(buffer, read, BUFFER_SIZE - read)) > 0)
            {
                read += n;
            }

            deCompressedzipstream.Close();

            // Decodes only the bytes actually read, as UTF-16 to match Compress.
            return System.Text.Encoding.Unicode.GetString(buffer, 0, read);
        }
    }
}
