/*
 * Loads a binary licence through one of three loaders (LAN dongle, local dongle or file), chosen
 * from config and from whether a dongle is present. It then decodes a global start date, an
 * install date and, for each of 62 features, a usage limit, a user limit, a used count and an end
 * date into parallel arrays. CheckFeature looks up those arrays to decide whether a feature may be
 * used, and it can consume usage through the loader. A "SetLicence" message carries the licence
 * type and user descriptions to listeners.
 */
using System;
using System.Security.Cryptography;
using System.Management;
using Pelretec.Msg;

namespace Pelretec.Licence
{
    //注意msg和licence之间的引用关系
    public sealed class LicenceManager
    {        
        #region Singleton
        static LicenceManager()
        {
        }
        /// <summary>
        /// Init runs here so the arrays exist before InitLicence fills them; the Instance getter
        /// then runs InitLicence, which resets them again.
        /// </summary>
        private LicenceManager()
        {
            Init();
        }       
        private static LicenceManager m_instance;
        public static LicenceManager Instance
        {
            get
            {
                // The instance is created on first access. If InitLicence fails, the instance is
                // still returned, with the defaults from Init left in place.
                if (m_instance == null)
                {
                    m_instance = new LicenceManager();
                    m_instance.InitLicence();
                }
                return m_instance;
            }            
        }
        #endregion

        #region variable
        /// <summary>
        /// m_count, m_maxCount and m_maxUsers are indexed by the integer value of
        /// RegisterFeature.FeatureEnum. They have 64 slots, but only the first 62 are filled from
        /// the licence.
        /// </summary>
        private int[] m_count;
        private int[] m_maxCount;
        private int[] m_maxUsers;

        private DateTime m_startTime;
        /// <summary>
        /// The effective expiry per feature is the earlier of the absolute end date and the date
        /// relative to install.
        /// </summary>
        private DateTime[] m_EndTime;

        private DateTime m_installTime;
        private LicenceLoader m_LicLoader;
        #endregion
        
        #region LicenceManager的初始化
        /// <summary>
        /// The order of choice is LAN config first, then a detected dongle, else the file loader.
        /// An exception while probing for the dongle also falls back to the file loader.
        /// </summary>
        private LicenceLoader GetLicenceLoader()
        {
            LicenceLoader licLoader = null;
            
            if (Pelretec.FrameWork.Application.Config.Right.LicenceSourceIsLan)
            {
                licLoader = new LicenceLoader_DogLAN();
                return licLoader;
            }
            try
            {
                if (RocKeyAccessor.IsRN4Exist())
                {
                    licLoader = new LicenceLoader_Dog();
                }
                else
                {
                    licLoader = new LicenceLoader_File();
                }
            }
            catch (Exception)
            {
                licLoader = new LicenceLoader_File();
            }            
            return licLoader;
        }
        /// <summary>
        /// Returns false when the loader yields no licence data, when the blacklist matches or when
        /// any byte decodes to an invalid date.
        /// </summary>
        public bool InitLicence()
        {
            Init();
            try
            {
                m_LicLoader = GetLicenceLoader();
                m_LicLoader.LoadLic();
                if (m_LicLoader.Lic == null)
                {
                    return false;
                }
                // Runs before decoding so that a blacklisted licence throws into the catch and
                // leaves the arrays at their defaults.
                CheckBlacklist();

                // Bytes 180–182 hold the year as an offset from 2000, then the month and the day.
                m_startTime = new DateTime(2000 + m_LicLoader.Lic[180], m_LicLoader.Lic[181], m_LicLoader.Lic[182]);
                m_installTime = GetInstallDate();
                for (int i = 0; i < 62; i++)
                {
                    // Each feature has an 8-byte record starting at 512. For example, feature 3
                    // uses bytes 536–541: max count, max users, then end year, month and day, then
                    // the relative-period byte.
                    int s = 512 + i * 8;
                    m_maxCount[i] = m_LicLoader.Lic[s];
                    m_maxUsers[i] = m_LicLoader.Lic[s + 1];
                    // Used counts come from a separate table at bytes 96–157, one byte per
                    // feature.
                    m_count[i] = m_LicLoader.Lic[96 + i];
                    DateTime endtime = new DateTime(2000 + m_LicLoader.Lic[s + 2], m_LicLoader.Lic[s + 3], m_LicLoader.Lic[s + 4]);

                    int month = m_LicLoader.Lic[s + 5];
                    // If the high bit is set, the low 7 bits are a number of days; otherwise they
                    // are months. For example, 0x85 means install date plus 5 days, and 0x06 means
                    // plus 6 months.
                    DateTime id = (month & 0x80) != 0 ? m_installTime.AddDays(month & 0x7F) : m_installTime.AddMonths(month & 0x7F);
                    // A zero byte means there is no relative limit, so only the absolute end date
                    // applies.
                    if (month == 0)
                    {
                        id = new DateTime(2099, 12, 31);
                    }
                    // For example, with install 2020-01-10, byte 0x03 gives 2020-04-10. If the
                    // absolute end is 2021-01-01, the earlier date, 2020-04-10, is kept.
                    m_EndTime[i] = endtime < id ? endtime : id;
                }                
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                return false;
            }                      
            return true;
        }
        public void SendMessage()
        {
            Pelretec.Msg.Message message = new Pelretec.Msg.Message("SetLicence").AddParam(GetLicTypeDesc()).AddParam(GetUserDesc());
            message.Invoke();
        }

        /// <summary>
        /// Parses the same way as InitLicence. In addition, the finally block broadcasts the
        /// licence descriptions on both success and failure.
        /// </summary>
        public bool CheckLicence()
        {    
            Init();
            try
            {
                m_LicLoader = GetLicenceLoader();
                m_LicLoader.LoadLic();
                if (m_LicLoader.Lic == null)
                {
                    return false;
                }
                CheckBlacklist();

                m_startTime = new DateTime(2000 + m_LicLoader.Lic[180], m_LicLoader.Lic[181], m_LicLoader.Lic[182]);
                m_installTime = GetInstallDate();
                for (int i = 0; i < 62; i++)
                {
                    int s = 512 + i * 8;
                    m_maxCount[i] = m_LicLoader.Lic[s];
                    m_maxUsers[i] = m_LicLoader.Lic[s + 1];
                    m_count[i] = m_LicLoader.Lic[96 + i];
                    DateTime endtime = new DateTime(2000 + m_LicLoader.Lic[s + 2], m_LicLoader.Lic[s + 3], m_LicLoader.Lic[s + 4]);

                    int month = m_LicLoader.Lic[s + 5];
                    DateTime id = (month & 0x80) != 0 ? m_installTime.AddDays(month & 0x7F) : m_installTime.AddMonths(month & 0x7F);
                    if (month == 0)
                    {
                        id = new DateTime(2099, 12, 31);
                    }
                    m_EndTime[i] = endtime < id ? endtime : id;
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                return false;
            }            
            finally
            {
                Pelretec.Msg.Message message = new Pelretec.Msg.Message("SetLicence").AddParam(GetLicTypeDesc()).AddParam(GetUserDesc());
                message.Invoke();
            }            
            return true;
        }
        /// <summary>
        /// Imports through the current file loader if there is one, otherwise through a new one.
        /// CheckLicence then picks the loader afresh, so a LAN or dongle source still takes
        /// precedence over the imported file.
        /// </summary>
        public void ChangeLicenceFromFile(string strFileName)
        {
            LicenceLoader_File licLoader = m_LicLoader as LicenceLoader_File;
            if (licLoader == null) { licLoader = new LicenceLoader_File(); }
            licLoader.ImportLicence(strFileName);

            CheckLicence();
        }

        /// <summary>
        /// The default end date 2000-01-01 and the zero limits make Check fail for every feature
        /// until licence data is decoded.
        /// </summary>
        private void Init()
        {
            m_count = new int[64];
            m_maxCount = new int[64];
            m_maxUsers = new int[64];
            m_EndTime = new DateTime[64];
            for (int i = 0; i < 64; i++)
            {
                m_EndTime[i] = new DateTime(2000, 1, 1);
                m_maxCount[i] = m_maxUsers[i] = 0;
                m_count[i] = 0;
            }
        }
        #endregion

        #region 授权的内容
        public static bool CheckFeature(RegisterFeature.FeatureEnum feature)
        {
            return Instance.Check(feature, 1);
        }
        public static bool CheckFeature(RegisterFeature.FeatureEnum feature, int count)
        {
            return Instance.Check(feature, count);
        }
        private bool Check(RegisterFeature.FeatureEnum feature, int count)
        {
            try
            {
                // A failed status or missing data denies every feature.
                if (!m_LicLoader.CheckStatus() || m_LicLoader.Lic == null) { return false; }
                int i = (int)feature;
                int num2 = 0; //可登录的学校点
                // num2 is fixed at 0, so a feature also needs max users above zero. A max count of
                // 0xfe bypasses the count limit. For example, max 10 with 9 used passes, but 10
                // used fails.
                if ((((m_count[i] < m_maxCount[i]) || (m_maxCount[i] == 0xfe)) && (num2 < m_maxUsers[i])) && ((DateTime.Now.Date >= m_startTime) && (DateTime.Now.Date <= m_EndTime[i])))
                {
                    // A count of 0 or less, or an unlimited feature, only tests access and
                    // consumes nothing. Otherwise the loader records the count and the local
                    // counter rises by one.
                    if ((m_maxCount[i] != 0xfe) && (count > 0))
                    {
                        m_LicLoader.AddUsedCount(i, count);
                        m_count[i]++;
                    }
                    return true;
                }
            }
            catch (Exception exception)
            {
                ErrorManager.Error(exception);
                return false;
            }

            return false;
        }
        #endregion

        #region 获取licence的信息
        public string GetUserDesc()
        {
            return m_LicLoader.GetUserDesc();
        }
        public string GetLicTypeDesc()
        {
            return m_LicLoader.GetLicTypeDesc();
        }
        public int GetLicType()
        {
            return m_LicLoader.GetLicType();
        }
        /// <summary>
        /// A negative licence type or type 1 is reported as unregistered.
        /// </summary>
        public bool IsNotReg()
        {
            return m_LicLoader.GetLicType() < 0 || m_LicLoader.GetLicType() == 1;            
        }
        public string GetLicSource()
        {
            return m_LicLoader.GetLicSource();
        }
        /// <summary>
        /// A registry SetupTime is looked for only with the file loader, first under LocalMachine
        /// and then under CurrentUser. string.Format turns a missing value into text that TryParse
        /// rejects.
        /// </summary>
        private DateTime GetInstallDate()
        {
            try
            {
                if (m_LicLoader.GetType().Name == "LicenceLoader_File")
                {
                    Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ZalreNex\Pelretec 1.3");
                    if (key == null) { key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\ZalreNex\Pelretec 1.3"); }
                    DateTime dt;
                    if (key != null && DateTime.TryParse(string.Format("{0}", key.GetValue("SetupTime")), out dt))
                    {
                        return dt;
                    }
                }                                           
            }
            catch(Exception ex)
            {
                ErrorManager.Error(ex);
            }
            
            // The fallback install date comes from licence bytes 184–186, in the same year-offset,
            // month, day layout as the start date.
            return new DateTime(2000 + m_LicLoader.Lic[184], m_LicLoader.Lic[185], m_LicLoader.Lic[186]);
        }

        /// <summary>
        /// Returns 0xfe for unlimited features, otherwise the remaining count clipped at zero. For
        /// example, max 10 with 4 used gives 6, and with 12 used gives 0.
        /// </summary>
        public int GetCanUseCount(RegisterFeature.FeatureEnum feature)
        {
            int fid = (int)feature;
            int count = m_maxCount[fid];
            if (count == 0xfe)
            {
                return 0xfe;
            }
            int num2 = count - m_count[fid];
            if (num2 <= 0)
            {
                return 0;
            }
            return num2;
        }
        public int GetMaxUser(RegisterFeature.FeatureEnum feature)
        {
            return m_maxUsers[(int)feature];
        }
        public DateTime GetEndTime(RegisterFeature.FeatureEnum feature)
        {
            return m_EndTime[(int)feature];
        }
        #endregion "》》》"

        #region 黑名单设置
        /// <summary>
        /// Compares the 16 licence bytes 164–179 with each blacklist entry. The exception is caught
        /// by InitLicence or CheckLicence, which then return false.
        /// </summary>
        private void CheckBlacklist()
        {
            byte[][] blackData = new byte[][] { new byte[] { 0xD1, 0xE8, 0xFD, 0x3D, 0x01, 0xDC, 0xB5, 0x46, 0x66, 0x58, 0x14, 0x56, 0x8A, 0x83, 0x67, 0x2C } };
            foreach (byte[] data in blackData)
            {
                for (int i = 0; i < data.Length; i++)
                {
                    // A mismatch at any byte returns from the whole method at once.
                    if (m_LicLoader.Lic[164 + i] != data[i])
                    {
                        return;
                    }
                }
                // This is reached only when all 16 bytes match.
                throw new Exception("该证书已经失效");
            }
        }
        #endregion
    }
}
