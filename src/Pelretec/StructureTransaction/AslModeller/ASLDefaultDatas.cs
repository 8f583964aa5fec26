
/*
 * Holds one set of default values for the ASL dialog: twenty read-only values, each starting from
 * the literal in its field initializer. A single shared object is created when the type is first
 * used and exposed as Instance. The values can change only through CopyData, which overwrites
 * every field from another object. IsEqualTo checks whether two objects hold the same twenty
 * values.
 */
using Pelretec.CommonTransaction;
namespace Pelretec.StructureTransaction.AslModeller
{
    /// <summary>
    /// ASL对话框显示的缺省数据
    /// </summary>
    public class ASLDefaultDatas
    {
        /// <summary>
        /// None of these properties has a setter, so after construction a value can change only
        /// when CopyData overwrites its backing field.
        /// </summary>
        public double FT
        {
            get { return m_dFT; }
        }
        public double KPD
        {
            get { return m_dKPD; }
        }
        public double KPT
        {
            get { return m_dKPT; }
        }
        public double LC
        {
            get { return m_dLC; }
        }
        public double LRD
        {
            get { return m_dLRD; }
        }
        public double SA
        {
            get { return m_dSA; }
        }
        public double SSD
        {
            get { return m_dSSD; }
        }
        public double SST
        {
            get { return m_dSST; }
        }
        public double SWBT
        {
            get { return m_dSWBT; }
        }
        public double HPI
        {
            get { return m_dHPI; }
        }
        public double HI
        {
            get { return m_dHI; }
        }
        public double HD
        {
            get { return m_dHD; }
        }
        public double HC
        {
            get { return m_dHC; }
        }
        public double HER
        {
            get { return m_dHER; }
        }
        public double OPID
        {
            get { return m_dOPID; }
        }
        public double MPP
        {
            get { return m_dMPP; }
        }
        public double FPC
        {
            get { return m_dFPC; }
        }
        public int SPF
        {
            get { return m_iSPF; }
        }
        public string HJ
        {
            get { return m_strHJ; }
        }
        public string PT
        {
            get { return m_strPT; }
        }

        /// <summary>
        /// 数据对象唯一实例
        /// </summary>
        public static ASLDefaultDatas Instance
        {
            // The static field is created once, the first time the type is used, so every caller
            // shares this object. A CopyData call on it changes what all of them read.
            get { return m_defaultDatas; }
        }

        /// <summary>
        /// Compares all twenty values and returns true only when every one matches. Doubles use
        /// exact ==, so 200 against 200.0000001 counts as unequal. Strings compare by content.
        /// otherData must not be null, or the first property read throws.
        /// </summary>
        public bool IsEqualTo(ASLDefaultDatas otherData)
        {
            if (FT == otherData.FT && KPD == otherData.KPD && KPT == otherData.KPT
                && LC == otherData.LC && LRD == otherData.LRD && SA == otherData.SA &&
                SSD == otherData.SSD
                && SST == otherData.SST && SWBT == otherData.SWBT && SPF == otherData.SPF
                && HC == otherData.HC && HD == otherData.HD && HER == otherData.HER && HI == otherData.HI
                && HJ == otherData.HJ && OPID == otherData.OPID && MPP == otherData.MPP && PT == otherData.PT
                && HPI == otherData.HPI && FPC == otherData.FPC)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reads the other object's private fields directly, which the class allows, and overwrites
        /// all twenty fields of this one. Afterwards IsEqualTo(otherData) returns true. otherData
        /// must not be null.
        /// </summary>
        public void CopyData(ASLDefaultDatas otherData)
        {
            m_dFT=otherData.m_dFT;
            m_dKPD=otherData.m_dKPD;
            m_dKPT=otherData.m_dKPT;
            m_dLC=otherData.m_dLC;
            m_dLRD=otherData.m_dLRD;
            m_dSA=otherData.m_dSA;
            m_dSSD=otherData.m_dSSD;
            m_dSST=otherData.m_dSST;
            m_dSWBT=otherData.m_dSWBT;
            m_dHPI=otherData.m_dHPI;
            m_dHI=otherData.m_dHI;
            m_dHD=otherData.m_dHD;
            m_dHC=otherData.m_dHC;
            m_dHER=otherData.m_dHER;
            m_dOPID=otherData.m_dOPID;
            m_dMPP=otherData.m_dMPP;
            m_dFPC=otherData.m_dFPC;
            m_iSPF=otherData.m_iSPF;
            m_strHJ=otherData.m_strHJ;
            m_strPT=otherData.m_strPT;
        }

        /// <summary>
        /// A new ASLDefaultDatas() starts from these literals, for example FT 25, SPF 18 and HJ
        /// "Ball". So a fresh object equals Instance until CopyData changes either one.
        /// </summary>
        private double m_dFT = 25; //面板厚度
        private double m_dKPD = 100;  //孔距
        private double m_dKPT = 10;  //孔距带宽度
        private double m_dLC = 200;   //支腿长度
        private double m_dLRD = 20;   //行距
        private double m_dSA = 34;  //下角
        private double m_dSSD = 200;  //侧边间距
        private double m_dSST = 75;   //侧边带宽度
        private double m_dSWBT = 1200;   //墙背板宽度
        private double m_dHPI = 200;   //栓板释放间距
        private double m_dHI = 76; //加强板边间距 
        private double m_dHD = 38;    //加强板高度
        private double m_dHC = 535;   //加强板中心距离 
        private double m_dHER = 50;   //下销轨距


        private double m_dOPID = 75;  //吊角孔中心距离 
        private double m_dMPP = 1500;//挡板中心距离 
        private double m_dFPC = 50;  //外侧连接孔到ASL底部距离
        private int m_iSPF = 18;   //孔数 
        private string m_strHJ = "Ball"; //上销规格 
        private string m_strPT = "JF";

        /// <summary>
        /// Built with the same field initializers as any other instance, so Instance starts equal
        /// to a fresh object.
        /// </summary>
        private static ASLDefaultDatas m_defaultDatas = new ASLDefaultDatas();
    }
}
