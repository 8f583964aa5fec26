/*
 * Keeps one shared set of fixed tables that translate connection-end descriptions to short codes
 * and back, and lists which end types apply to pipes and which to trays. The private constructor
 * fills every table before the static instance is exposed. Lookups in either direction turn null
 * into an empty string and return any unknown input unchanged.
 */
using System.Collections.Generic;

namespace Pelretec.PipeTransaction
{
    class ConnectEndType
    {
        #region 私有变量
        private List<string> m_lstConnectTypeForPIPE = new List<string>();
        private List<string> m_lstConnectTypeForTRAY = new List<string>();
        /// <summary>
        /// The two dictionaries must stay exact inverses of each other, so that a description
        /// converted to a code converts back to the same text.
        /// </summary>
        private Dictionary<string, string> m_desToShortDesMap = new Dictionary<string, string>();//描述向简称的映射
        private Dictionary<string, string> m_shortDesToDesMap = new Dictionary<string, string>(); //简称向描述的映射
        #endregion
        #region 构造函数
        /// <summary>
        /// The constructor is private, so Instance is the only way to reach these tables.
        /// </summary>
        ConnectEndType()
        {
            Init();
        }
        #endregion
        #region 初始化函数
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            // Dictionary.Add throws on a duplicate key, so each description and each code may
            // appear only once here, or building the shared instance fails.
            m_desToShortDesMap.Add("开口端","OPEN");
            m_desToShortDesMap.Add("对焊", "BWD");
            m_desToShortDesMap.Add("内螺纹", "SCF");
            m_desToShortDesMap.Add("外螺纹", "SCM");
            m_desToShortDesMap.Add("内螺纹、承插焊", "SWF");
            m_desToShortDesMap.Add("外螺纹、承插焊", "SWM");
            m_desToShortDesMap.Add("150# 突面法兰", "FBB");
            m_desToShortDesMap.Add("150# 突面垫片", "GBB");
            m_desToShortDesMap.Add("300# 突面法兰", "FBD");
            m_desToShortDesMap.Add("300# 突面垫片", "GBD");
            m_desToShortDesMap.Add("Boxing","BOXI");
            m_shortDesToDesMap.Add("OPEN", "开口端");
            m_shortDesToDesMap.Add("BWD", "对焊");
            m_shortDesToDesMap.Add("SCF", "内螺纹");
            m_shortDesToDesMap.Add("SCM", "外螺纹");
            m_shortDesToDesMap.Add("SWF", "内螺纹、承插焊");
            m_shortDesToDesMap.Add("SWM", "外螺纹、承插焊");
            m_shortDesToDesMap.Add("FBB", "150# 突面法兰");
            m_shortDesToDesMap.Add("GBB", "150# 突面垫片");
            m_shortDesToDesMap.Add("FBD", "300# 突面法兰");
            m_shortDesToDesMap.Add("GBD", "300# 突面垫片");
            m_shortDesToDesMap.Add("BOXI", "Boxing");

            // The pipe list holds every mapped description except Boxing.
            m_lstConnectTypeForPIPE.Add("开口端");
            m_lstConnectTypeForPIPE.Add("对焊");
            m_lstConnectTypeForPIPE.Add("内螺纹");
            m_lstConnectTypeForPIPE.Add("外螺纹");
            m_lstConnectTypeForPIPE.Add("内螺纹、承插焊");
            m_lstConnectTypeForPIPE.Add("外螺纹、承插焊");
            m_lstConnectTypeForPIPE.Add("150# 突面法兰");
            m_lstConnectTypeForPIPE.Add("150# 突面垫片");
            m_lstConnectTypeForPIPE.Add("300# 突面法兰");
            m_lstConnectTypeForPIPE.Add("300# 突面垫片");

            // Trays offer only the open end and Boxing.
            m_lstConnectTypeForTRAY.Add("开口端");
            m_lstConnectTypeForTRAY.Add("Boxing");
        }
        #endregion

        #region 单例实体
        /// <summary>
        /// This is created when the type is initialized, so the tables are already filled on first
        /// access.
        /// </summary>
        private static ConnectEndType m_ins = new ConnectEndType();
        public static ConnectEndType Instance
        {
            get { return m_ins; }
        }
        #endregion

        #region 公开方法
        /// <summary>
        /// 获取全描述
        /// </summary>
        public string GetFullDescription(string strShorDes)
        {
            if (strShorDes == null)
            {
                return "";
            }
            string sTemp = null;
            // TryGetValue leaves sTemp null when the key is missing. For example, "BWD" gives
            // "对焊", while "XYZ" falls through and is returned as "XYZ".
            m_shortDesToDesMap.TryGetValue(strShorDes, out sTemp);
            if (sTemp != null)
            {
                return sTemp;
            }
            return strShorDes;
        }

        public string GetShortDescription(string strDes)
        {
            if(strDes == null)
            {
                return "";
            }
            string sTemp = null;
            // Matching is exact and case-sensitive, so "boxing" is returned as is rather than as
            // "BOXI".
            m_desToShortDesMap.TryGetValue(strDes,out sTemp);
            if(sTemp != null)
            {
                return sTemp;
            }
            return strDes;
        }
        #endregion
        #region 公共接口
        public List<string> ConnectTypeForPIPE
        {
            // Callers receive the stored list itself, so any change they make is seen by every
            // other user of Instance.
            get { return m_lstConnectTypeForPIPE; }
        }

        public List<string> ConnectTypeForTRAY
        {
            get { return m_lstConnectTypeForTRAY; }
        }
        #endregion
    }
}
