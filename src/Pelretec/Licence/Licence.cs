/*
 * Holds a 1024-byte licence block copied from the caller and checks it as soon as it is created.
 * Two 16-byte hashes computed by a HashStrategy must equal bytes 0–15 and 256–271, otherwise an
 * exception is thrown. After bytes have been changed through the indexer, FixData rewrites both
 * hash areas and checks again.
 */
using System;
using System.Text;

namespace Pelretec.Licence
{
    /// <summary>
    /// License:
    /// 固定数据 256
    /// 用户信息 64
    /// 模块使用状况 160
    /// </summary>
    public sealed class Licence
    {
        readonly byte[] m_data = new byte[1024];
        HashStrategy m_hash = new HashVersionFirst();
        public Licence(byte[] data)
        {
            // Any array that is null or not exactly 1024 bytes long is rejected.
            if (data == null || data.Length != 1024)
                throw new Exception("不是有效的许可证文件");
            // The bytes are copied, so later changes to the caller's array do not affect this
            // licence.
            for (int i = 0; i < 1024; i++)
            {
                m_data[i] = data[i];
            }
            Check();
        }
        /// <summary>
        /// Writes through this indexer leave the stored hashes stale until FixData runs.
        /// </summary>
        internal byte this[int index]
        {
            get
            {
                return m_data[index];
            }
            set
            {
                m_data[index] = value;
            }
        }
        void Check()
        {
            byte[] index0 = m_hash.GetHashCodeUser2(m_data);
            byte[] index1 = m_hash.GetHashCodeUser1(m_data);
            for (int i = 0; i < 16; i++)
            {
                if (m_data[i] != index0[i] || m_data[0x100 + i] != index1[i])
                    throw new Exception("证书内容可能已经损坏");
            }
            StringBuilder sb = new StringBuilder();
            for (int i = 0x10; i < 0x20; i++)
                sb.Append((char)m_data[i]);
        }

        internal void FixData()
        {
            byte[] index0 = m_hash.GetHashCodeUser2(m_data);
            for (int i = 0; i < 16; i++)
            {
                // The first hash area is rewritten before the second hash is computed. Check then
                // recomputes both over the finished block.
                m_data[i] = index0[i];
            }
            byte[] index1 = m_hash.GetHashCodeUser1(m_data);
            for (int i = 0; i < 16; i++)
            {
                m_data[0x100 + i] = index1[i];
            }
            Check();
        }
    }//end Licence

    abstract class HashStrategy
    {
        public abstract byte[] GetHashCodeUser2(byte[] data);
        public abstract byte[] GetHashCodeUser1(byte[] data);
    }
}
