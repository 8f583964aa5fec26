using System;
using System.IO;
using System.IO.Compression;

namespace Pelretec.Tools
{
    public class PelretecZip
    {
        /// <summary>
        /// The stream is left open after DeflateStream is disposed so the completed compressed
        /// bytes can still be read.
        /// </summary>
        public static Byte[] Compress(Byte[] data)
        {
            MemoryStream ms = new MemoryStream();
            using (DeflateStream deflate = new DeflateStream(ms, CompressionMode.Compress, true))
            {
                deflate.Write(data, 0, data.Length);
            }
            return ms.ToArray();
        }

        public static Byte[] Decompress(Byte[] data)
        {
            MemoryStream ms = new MemoryStream();
            ms.Write(data, 0, data.Length);
            ms.Position = 0;

            DeflateStream deflate = new DeflateStream(ms, CompressionMode.Decompress);
            deflate.Flush();
           
            MemoryStream msReturn = new MemoryStream();
            // The read buffer is twice the input size; reading continues until a read returns
            // no bytes, so short reads before the end of data do not truncate the output.
            int buffLen = data.Length * 2;
            Byte[] buff = new Byte[buffLen];
            int length;
            do
            {
                length = deflate.Read(buff, 0, buff.Length);
                msReturn.Write(buff, 0, length);
            }
            while (length > 0);         

            return msReturn.ToArray();
        }

        /// <summary>
        /// A single Read is assumed to fill the whole file buffer.
        /// </summary>
        public static Byte[] Compress(String strFile)
        {
            using (FileStream fs = new FileStream(strFile, FileMode.Open, FileAccess.Read))
            {
                Byte[] data = new Byte[fs.Length];
                fs.Read(data, 0, data.Length);

                return Compress(data);
            }
        }

        /// <summary>
        /// Checks for a fixed four-byte prefix and requires more than four bytes, so null or short
        /// arrays are never treated as compressed. The prefix is what the framework's first
        /// deflate coder writes; a later one writes none, and its data compresses back to itself.
        /// </summary>
        public static bool IsCompressed(Byte[] data)
        {
            if (data != null && data.Length > 4
                && data[0] == 0xED && data[1] == 0xBD
                && data[2] == 0x07 && data[3] == 0x60)
            {
                return true;
            }
            try
            {
                return data != null && data.Length > 4 && Convert.ToBase64String(Compress(Decompress(data))) == Convert.ToBase64String(data);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

}
