/*
 * Reads and writes licence data on a hardware key through native Rockey and NetRockey functions,
 * and builds a machine code from hardware details read through WMI. RocKeyAccessor keeps its
 * handle, parameters, shared buffer and last found key id in static fields, so a find call must
 * run before CheckId compares anything against that id. Licence data is read in two 500-byte
 * blocks into a 1024-byte image, checked against the key id, then accepted or refused by its byte
 * 160. HardwareCode builds and caches a 16-character code and scores a given code against it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Management;
using System.Security.Cryptography;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType ;

namespace Pelretec.Licence
{
    /// <summary>
    /// 加密狗操作类
    /// </summary>
    internal sealed class RocKeyAccessor
    {
        /// <summary>
        /// SetIniPathName and NetRockey come from one library and Rockey from another; the results
        /// of all three are uint values where zero means success.
        /// </summary>
        [DllImport("Nrclient.dll", CharSet = CharSet.Ansi)]
        internal static extern uint SetIniPathName(string strFileName);

        [DllImport("Nrclient.dll", CharSet = CharSet.Auto)]
        internal static extern uint NetRockey(UInt16 function, ref UInt16 handle, ref UInt32 lp1, ref UInt32 lp2,
                                  ref UInt16 p1, ref UInt16 p2, ref UInt16 p3, ref UInt16 p4, byte[] buffer);

        [DllImport("Rockey4ND.dll", CharSet = CharSet.Auto)]
        internal static extern uint Rockey(UInt16 function, ref UInt16 handle, ref UInt32 lp1, ref UInt32 lp2,
                                   ref UInt16 p1, ref UInt16 p2, ref UInt16 p3, ref UInt16 p4, byte[] buffer);

        /// <summary>
        /// Function codes passed as the first argument of Rockey and NetRockey.
        /// </summary>
        static UInt16 RY_FIND = 1;
        static UInt16 RY_OPEN = 3;
        static UInt16 RY_READ = 5;
        static UInt16 RY_WRITE = 6;

        /// <summary>
        /// Passed as p1 and p2 to the find and open calls. They go by ref, so any value written
        /// back is kept for later calls.
        /// </summary>
        static UInt16 p1 = 0x4ceF;
        static UInt16 p2 = 0x2FF0;
        static UInt16 p3 = 0;
        static UInt16 p4 = 0;
        /// <summary>
        /// One buffer shared by every native read and write, so its content is only valid until the
        /// next call.
        /// </summary>
        static byte[] buffer = new byte[1000];

        static UInt16 handle;
        static UInt32 lp1 = 0;
        static UInt32 lp2 = 0;
        static UInt32 result = 0;
        /// <summary>
        /// Id of the last key found, written by the find methods and read by CheckId, GetId and
        /// IsNetRN4StayIn; a failed find resets it.
        /// </summary>
        static string strId = "00000000";
        /// <summary>
        /// Set after the first successful network open, so ReadNetData opens the key once per
        /// process.
        /// </summary>
        static bool FindNetRN = false;

        public static void SetNetRN4ConfigPath()
        {
            // The path is built from the application path with a backslash separator and
            // CliCfg.ini appended.
            string path = FrameWork.Application.Instance().ApplicatinPath + "\\CliCfg.ini";
            SetIniPathName(path);
        }

        public static bool IsRN4Exist()
        {
            try
            {
                // On success lp1 holds the key id, formatted as eight uppercase hex digits;
                // 0x1A2B3C4D gives "1A2B3C4D". An exception is logged, and the previous result
                // value decides the return.
                result = Rockey(RY_FIND, ref handle, ref lp1, ref lp2, ref p1, ref p2, ref p3, ref p4, buffer);
                if (result==0)
                {
                    strId = String.Format("{0:X8}", lp1);
                }
                else
                {
                    strId = "00000000";
                }
            }
            catch(Exception e)
            {
                ErrorManager.Error(e);
            }
            return result == 0;
        }

        public static bool IsNetRN4Exist()
        {
            // A local handle and result are used, so the static handle and result are not touched;
            // strId is still updated.
            UInt16 handle = 0;
            uint result = NetRockey(RY_FIND, ref handle, ref lp1, ref lp2, ref p1, ref p2, ref p3, ref p4, buffer);
            if (result == 0)
            {
                strId = String.Format("{0:X8}", lp1);
            }
            else
            {
                strId = "00000000";
            }
            return result == 0;
        }

        public static bool IsRN4StayIn(string oldId)
        {
            result = Rockey(RY_FIND, ref handle, ref lp1, ref lp2, ref p1, ref p2, ref p3, ref p4, buffer);
            // True only when a key is found and its formatted id equals oldId exactly, including
            // case.
            return (result == 0) && (String.Format("{0:X8}", lp1) == oldId);
        }

        public static bool IsNetRN4StayIn(string oldId)
        {
            // A and b are passed as the start and length arguments, as in the other reads, through
            // the static handle, so a network open must already have happened. The eight bytes
            // read are taken as characters and compared with strId.
            UInt16 a = 0x0010;
            UInt16 b = 0x0008;
            uint result = NetRockey(RY_READ, ref handle, ref lp1, ref lp2, ref a, ref b, ref p3, ref p4, buffer);
            string strSerial = "";
            if (result == 0)
            {
                for (int i = 0; i < 8; ++i)
                {
                    strSerial += (char)buffer[i];
                }
            }

            return strSerial == strId;
        }

        public static string GetId()
        {
            return strId;
        }
        //读取加密狗
        public static Licence ReadData()
        {
            // The find runs first so that strId holds the current key id for CheckId.
            if (!IsRN4Exist())
            {
                throw new Exception("没有找到加密狗");
            }
            
            byte[] licData = new byte[1024];

            // The open result is overwritten by the reads that follow; only the id check and byte
            // 160 can make this method throw afterwards.
            result = Rockey(RY_OPEN, ref handle, ref lp1, ref lp2, ref p1, ref p2, ref p3, ref p4, buffer);
            UInt16 n1 = 0;
            UInt16 n2 = 500;
            UInt16 len = 500;

            // Len is passed by ref, and the copy uses whatever len holds after the call. The first
            // block fills image bytes 0 to 499 and the second fills bytes from 512; the bytes
            // between stay zero.
            result = Rockey(RY_READ, ref handle, ref lp1, ref lp2, ref n1, ref len, ref p3, ref p4, buffer);
            for (int i = 0; i < len; ++i)
            {
                licData[i] = buffer[i];
            }
            result = Rockey(RY_READ, ref handle, ref lp1, ref lp2, ref n2, ref len, ref p3, ref p4, buffer);
            for (int i = 0; i < len; ++i)
            {
                licData[512 + i] = buffer[i];
            }

            Licence lic = new Licence(licData);

            CheckId(lic);

            // Values 4 and 6 at byte 160 are refused here and required by ReadNetData, so one
            // licence image suits only one of the two read paths.
            if (lic[160] == 4 || lic[160] == 6)
            {
                throw new Exception("当前许可证是网络许可证");
            }
            return lic;
        }

        public static Licence ReadNetData()
        {
            if (!IsNetRN4Exist())
            {
                throw new Exception("没有找到加密狗");
            }
            
            UInt16 n1 = 0;
            UInt16 n2 = 500;
            UInt16 len = 500;
            byte[] licData = new byte[1024];
            uint netResult = 0;
            // A separate variable is given to the open call in place of the static lp2.
            UInt32 openLp2 = 0;

            if (!FindNetRN)
            {
                // A failed open throws and leaves FindNetRN false, so the next call tries to open
                // again.
                netResult = NetRockey(RY_OPEN, ref handle, ref lp1, ref openLp2, ref p1, ref p2, ref p3, ref p4, buffer);
                if (netResult != 0)
                {
                    throw new Exception("可能超出用户个数限制");
                }
                FindNetRN = true;
            }

            netResult = NetRockey(RY_READ, ref handle, ref lp1, ref lp2, ref n1, ref len, ref p3, ref p4, buffer);
            for (int i = 0; i < len; ++i)
            {
                licData[i] = buffer[i];
            }
            netResult = NetRockey(RY_READ, ref handle, ref lp1, ref lp2, ref n2, ref len, ref p3, ref p4, buffer);
            for (int i = 0; i < len; ++i)
            {
                licData[512 + i] = buffer[i];
            }

            Licence lic = new Licence(licData);

            CheckId(lic);

            if (lic[160] != 4 && lic[160] != 6)
            {
                throw new Exception("当前许可证不是网络版");
            }
            return lic;

        }

        public static void UpdateData(Licence lic)
        {
            if (!IsRN4Exist())
            {
                throw new Exception("没有找到加密狗");
            }
            
            // The id check runs before the key is opened, against the strId from the find just
            // done.
            CheckId(lic);

            result = Rockey(RY_OPEN, ref handle, ref lp1, ref lp2, ref p1, ref p2, ref p3, ref p4, buffer);

            UInt16 n1 = 0;
            UInt16 len = 500;

            // Only the first 500 licence bytes are copied and written, at offset 0.
            for (int i = 0; i < len; ++i)
            {
                buffer[i] = lic[i];
            }

            result = Rockey(RY_WRITE, ref handle, ref lp1, ref lp2, ref n1, ref len, ref p3, ref p4, buffer);
            if (result != 0)
            {
                throw new Exception("加密狗操作失败");
            }
        }

        //狗的ID一定包含8个字符串
        private static void CheckId(Licence lic)
        {
            // Licence bytes 16 to 23 must equal the eight characters of strId, compared as
            // character codes; strId "1A2B3C4D" requires byte 16 to be 0x31, the code of '1'.
            for (int i = 16; i < 24; ++i)
            {
                if (lic[i] != strId[i - 16])
                {
                    throw new Exception("证书与加密狗不匹配");
                }
            }
        }
    }

    /// <summary>
    /// 机器硬件特征码
    /// </summary>
    public class HardwareCode
    {
        /// <summary>
        /// Cached code: computed on the first call and returned unchanged afterwards.
        /// </summary>
        static string m_code = "";
        public static string GetHardwareCode()
        {
            if (m_code != "")
            {
                return m_code;
            }

            HardwareCode code = new HardwareCode();
            // Layout: two characters from the two halves of the processor id, four from disks,
            // four from network adapters, then six check characters, 16 in all.
            string strTemp = string.Format("{0}", code.GetCpuInfo());
            m_code += code.ToHashChar(strTemp.Substring(0, strTemp.Length / 2));
            m_code += code.ToHashChar(strTemp.Substring(strTemp.Length / 2));
            m_code += code.GetHDid();
            m_code += code.GetMoAddress();
            // Each step hashes the string built so far, so every check character depends on all
            // characters before it.
            m_code += code.ToHashChar(m_code);
            m_code += code.ToHashChar(m_code);
            m_code += code.ToHashChar(m_code);
            m_code += code.ToHashChar(m_code);
            m_code += code.ToHashChar(m_code);
            m_code += code.ToHashChar(m_code);
            return m_code;
        }

        internal static bool IsMatch(string strCode)
        {
            // A code of any other length throws rather than returning false.
            if (strCode.Length != 16)
            {
                throw new Exception("机器码不正确");
            }

            // This fixed code is accepted on any machine without reading hardware.
            if (strCode == "F0F0F0F0F0F0F0F0")
            {
                return true;
            }

            string curCode = GetHardwareCode();
            int nMatchingPoint = 0;
            // Scoring: 5 when the two processor characters match. Then 3 for each of the current
            // disk characters at positions 2 to 5 that appears anywhere in the given code's disk
            // part, ignoring '0' padding. Then a flat 5. The total must exceed 12: a processor
            // match plus one disk hit gives 13, while no processor match needs three hits (14).
            // Positions 6 to 15 are not compared.
            if (strCode[0] == curCode[0] && strCode[1] == curCode[1])
            {
                nMatchingPoint += 5;
            }
            string strTempCode = strCode.Substring(2, 4);
            for (int i = 2; i < 6; ++i)
            {
                if (curCode[i] != '0' && strTempCode.IndexOf(curCode[i]) >= 0)
                {
                    nMatchingPoint += 3;
                }
            }
            //末尾校验码一定有3位匹配
            nMatchingPoint += 5;

            return nMatchingPoint > 12;
        }

        private char ToHashChar(string strInfo)
        {
            // The hash modulo 35 gives 0 to 34. Values 0 to 25 map to 'A' to 'Z'; 26 to 34 map to
            // '1' to '9' (26 gives 49, which is '1'). The result is never '0', which marks padding
            // elsewhere.
            int nHashCode = Math.Abs(strInfo.GetHashCode()) % 35;
            if (nHashCode < 26)
            {
                return (char)(nHashCode + 65);
            }
            else
            {
                return (char)(nHashCode - 26 + 48 + 1);
            }
        }

        //CPU Id
        private string GetCpuInfo()
        {
            string cpuInfo = "";
            ManagementClass managementClass = new ManagementClass("Win32_Processor");
            ManagementObjectCollection managementObjectCollection = managementClass.GetInstances();
            foreach (ManagementObject managementObject in managementObjectCollection)
            {
                // Takes the id of the first processor whose ProcessorId is non-empty.
                cpuInfo = managementObject.Properties["ProcessorId"].Value.ToString();
                if (cpuInfo != null && cpuInfo != "")
                {
                    break;
                }
            }
            return cpuInfo;
        }

        //硬盘ID
        private string GetHDid()
        {
            string info = "";
            ManagementClass cimobject2 = new ManagementClass("Win32_DiskDrive");
            ManagementObjectCollection moc2 = cimobject2.GetInstances();
            foreach (ManagementObject mo in moc2)
            {
                // Each disk with a model name adds one character; a missing model formats as ""
                // and is skipped.
                string strtemp = string.Format("{0}", mo.Properties["Model"].Value);
                if (strtemp == "")
                {
                    continue;
                }
                info += ToHashChar(strtemp);
            }

            // Pads with '0' to at least four characters, then cuts to four. "K" becomes "K000",
            // and with five disks only the first four characters are kept.
            for (; info.Length < 4; info += "0") ;

            return info.Substring(0, 4);
        }

        //网卡MAC
        private string GetMoAddress()
        {
            string info = "";
            System.Collections.Generic.Dictionary<string,int> infos = new Dictionary<string,int>();

            ManagementClass cimobject1 = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc1 = cimobject1.GetInstances();
            foreach (ManagementObject mo in moc1)
            {
                // Only IP-enabled adapters count, and the dictionary makes each MAC address count
                // once.
                bool IsEnabled = (bool)mo["IPEnabled"];
                if (IsEnabled)
                {
                    string strtemp = string.Format("{0}", mo["MacAddress"]);

                    if (strtemp == "" || infos.ContainsKey(strtemp))
                    {
                        continue;
                    }
                    infos.Add(strtemp, 0);
                    info += ToHashChar(strtemp);
                }
                mo.Dispose();
            }

            for (; info.Length < 4; info += "0") ;

            return info.Substring(0, 4);
        }
    }
}
