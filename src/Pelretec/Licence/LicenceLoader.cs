/*
 * Gets and stores a Licence from a file under the root's config folder, from a local dongle, or
 * from a network dongle through RocKeyAccessor. The base class reads fields from the loaded block:
 * the user text from byte 32, the licence type from byte 160 and usage counters from byte 96 on.
 * AddUsedCount changes a counter, rehashes the block with FixData and then saves it, in that
 * order, so the saved block still passes Check.
 */
using System;
using System.Text;
using System.IO;

namespace Pelretec.Licence
{
    internal abstract class LicenceLoader
    {
        protected Licence m_lic;
        public abstract Licence LoadLic();
        public abstract void Save();
        public abstract bool CheckStatus();
        public abstract string GetLicSource();
        protected abstract string GetCurrentCode();
        public virtual string GetUserDesc()
        {
            if (m_lic == null)
                return "未知用户";
            StringBuilder sb = new StringBuilder();
            // Reads bytes 32–95 as 32 UTF-16 characters, high byte first; for example, bytes 0x00,
            // 0x41 give 'A'.
            for (int i = 32; i < 32 + 32 * 2; i += 2)
			{
                char ch = (char)(m_lic[i] * 256 + m_lic[i + 1]);
                sb.Append(ch);
			}
            return sb.ToString();
        }
        public virtual int GetLicType()
        {
            // Returns -1 when nothing has been loaded, which GetLicTypeDesc maps to its
            // unauthorised text.
            if (m_lic == null)
                return -1;
            return (int)m_lic[160];
        }
        public virtual string GetLicTypeDesc()
        {
            int type = this.GetLicType();
            switch (type)
            {
                case -1: return "未授权"; 
                case 0: return "内部测试版";
                case 1: return "试用版";
                case 2: return "个人版";
                case 3:
                case 4: return "企业版";
                case 5:
                case 6: return "教育版";
            }
            // Any type above 6 or below -1 throws.
            throw new Exception("未知许可证类型" + this.GetLicType().ToString());
        }
        public virtual void AddUsedCount(int index, int count)
        {
            // Only counts from 0 to 9 are accepted. The byte addition wraps past 255, and index is
            // not checked, so 96+index must stay below 1024.
            if (count<0 || count>9)
                throw new Exception("次数不正确");
            m_lic[96 + index] += (byte)count;
            m_lic.FixData();
            Save();
        }

        public Licence Lic
        {
            get { return m_lic; }
        }
    }//end LicenceLoader

    internal class LicenceLoader_File : LicenceLoader
    {
        /// <summary>
        /// The path is fixed when the loader is created, from the Application root at that moment.
        /// </summary>
        string m_strDefaultName = Pelretec.FrameWork.Application.Instance().PelretecPath + @"\config\Default\Default.dat";
        public override Licence LoadLic()
        {
            FileInfo fi = new FileInfo(m_strDefaultName);
            using (BinaryReader reader = new BinaryReader(fi.Open(FileMode.Open, FileAccess.Read)))
            {
                // A file shorter than 1024 bytes gives a shorter buffer, which the Licence
                // constructor rejects.
                byte[] buffer = reader.ReadBytes(1024);
                m_lic = new Licence(buffer);
            }

            {
                StringBuilder sb = new StringBuilder();
                // Bytes 16–31, one character per byte, must match this machine's hardware code, or
                // loading fails.
                for (int i = 16; i < 32; i++)
                    sb.Append((char)m_lic[i]);
                string tmp = sb.ToString();
                if (!HardwareCode.IsMatch(tmp))
                {
                    throw new Exception("许可证与机器信息不匹配");
                }
                return m_lic;
            }
        }
        /// <summary>
        /// 仅供管理员使用
        /// </summary>
        /// <param name="strFileName"></param>
        public void ImportLicence(string strFileName)
        {
            FileInfo fi = new FileInfo(strFileName);
            using (BinaryReader reader = new BinaryReader(fi.Open(FileMode.Open, FileAccess.Read)))
            {
                // The whole file is read. A file that is not exactly 1024 bytes is rejected by
                // Licence before Save runs, so the stored file is left untouched.
                byte[] buffer = reader.ReadBytes((int)fi.Length);
                this.m_lic = new Licence(buffer);
                Save();
            }
        }
        public override string GetLicSource()
        {
            return "文件";
        }

        public override void Save()
        {
            FileInfo fi = new FileInfo(m_strDefaultName);
            // FileMode.Create creates the file or truncates an existing one before all 1024 bytes
            // are written.
            using (BinaryWriter writer = new BinaryWriter(fi.Open(FileMode.Create)))
            {
                byte[] buffer = new byte[1024];
                for (int i = 0; i < 1024; i++)
                {
                    buffer[i] = m_lic[i];
                }
                writer.Write(buffer, 0, 1024);
                writer.Flush();
                writer.Close();
            }
        }
        protected override string GetCurrentCode()
        {
            return HardwareCode.GetHardwareCode();
        }
        public override bool CheckStatus()
        {
            // The file source always reports itself as available.
            return true;
        }
    }//end LicenceLoader_File

    internal class LicenceLoader_Dog : LicenceLoader
    {
        public override Licence LoadLic()
        {
            return m_lic = RocKeyAccessor.ReadData();
        }
        public override string GetLicSource()
        {
            return "加密狗(本机)";
        }

        public override void Save()
        {
            RocKeyAccessor.UpdateData(m_lic);
        }
        protected override string GetCurrentCode()
        {
            // The dongle id is fetched twice and the two results are joined into one string.
            return RocKeyAccessor.GetId()
                + RocKeyAccessor.GetId();
        }
        public override bool CheckStatus()
        {
            return RocKeyAccessor.IsRN4StayIn(RocKeyAccessor.GetId());
        }
    }//end LicenceLoader_Dog

    internal class LicenceLoader_DogLAN : LicenceLoader_Dog
    {
        public override Licence LoadLic()
        {
            // The network configuration path is set before the data is read.
            RocKeyAccessor.SetNetRN4ConfigPath();
            return m_lic = RocKeyAccessor.ReadNetData();
        }
        public override string GetLicSource()
        {
            return "加密狗(服务器)";
        }
        /// <summary>
        /// Empty, so AddUsedCount changes only the copy in memory for the network dongle.
        /// </summary>
        public override void Save()
        {
        }
        public override bool CheckStatus()
        {
            return RocKeyAccessor.IsNetRN4StayIn(RocKeyAccessor.GetId());
        }
    }
}
