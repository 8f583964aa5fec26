// Stand-in for the SQL Server database of the Primavera P6 schedule: builds the server's answer
// to one client message as TDS tokens (MS-TDS, little-endian unless said otherwise) and sends it
// as packets of the negotiated size.
using System;
using System.IO;
using System.Text;

namespace P6Server
{
    internal class TdsWriter
    {
        public const int DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;
        public const int CmdSelect = 0xC1;

        private readonly MemoryStream m_stream = new MemoryStream();

        public void Byte(int n) { m_stream.WriteByte((byte)n); }
        public void Bytes(byte[] ab) { m_stream.Write(ab, 0, ab.Length); }
        public void UShort(int n) { Bytes(BitConverter.GetBytes((ushort)n)); }
        public void Int(int n) { Bytes(BitConverter.GetBytes(n)); }
        public void Long(long n) { Bytes(BitConverter.GetBytes(n)); }
        public void Unicode(string str) { Bytes(Encoding.Unicode.GetBytes(str)); }

        /// <summary>B_VARCHAR: a length in characters (one byte), then UTF-16.</summary>
        public void BVarChar(string str)
        {
            if (str.Length > 255) str = str.Substring(0, 255);
            Byte(str.Length);
            Unicode(str);
        }

        /// <summary>US_VARCHAR: a length in characters (two bytes), then UTF-16.</summary>
        public void UsVarChar(string str)
        {
            UShort(str.Length);
            Unicode(str);
        }

        /// <summary>Writes a two-byte length to fill in later; returns where it is.</summary>
        public int BeginLength()
        {
            UShort(0);
            return (int)m_stream.Length;
        }

        /// <summary>Fills in the length begun at nStart with the bytes written since.</summary>
        public void EndLength(int nStart)
        {
            int nLength = (int)m_stream.Length - nStart;
            byte[] ab = m_stream.GetBuffer();
            ab[nStart - 2] = (byte)nLength;
            ab[nStart - 1] = (byte)(nLength >> 8);
        }

        public void Done(int nStatus, int nCurCmd, long nCount)
        {
            Byte(0xFD);
            UShort(nStatus);
            UShort(nCurCmd);
            Long(nCount);
        }

        /// <summary>ERROR token (class 16), then the DONE that closes the failed batch.</summary>
        public void Error(string strMessage, string strServer)
        {
            Byte(0xAA);
            int nStart = BeginLength();
            Int(50000);
            Byte(1);
            Byte(16);
            UsVarChar(strMessage);
            BVarChar(strServer);
            BVarChar("");
            Int(1);
            EndLength(nStart);
            Done(DoneError, 0, 0);
        }

        /// <summary>Sends what was written as one message of packets of nPacketSize bytes at most
        /// (8-byte header: type, status with end-of-message 0x01, big-endian length, spid, packet
        /// id, window).</summary>
        public void Send(Stream stream, int nType, int nPacketSize)
        {
            byte[] abData = m_stream.ToArray();
            int nChunk = nPacketSize - 8, nOffset = 0, nPacketId = 1;
            do
            {
                int nLength = Math.Min(nChunk, abData.Length - nOffset);
                bool bLast = nOffset + nLength == abData.Length;
                byte[] abPacket = new byte[8 + nLength];
                abPacket[0] = (byte)nType;
                abPacket[1] = (byte)(bLast ? 0x01 : 0x00);
                abPacket[2] = (byte)((8 + nLength) >> 8);
                abPacket[3] = (byte)(8 + nLength);
                abPacket[6] = (byte)nPacketId++;
                Array.Copy(abData, nOffset, abPacket, 8, nLength);
                stream.Write(abPacket, 0, abPacket.Length);
                nOffset += nLength;
            }
            while (nOffset < abData.Length);
            stream.Flush();
        }
    }
}
