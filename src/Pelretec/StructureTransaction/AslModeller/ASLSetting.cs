namespace Pelretec.StructureTransaction.AslModeller
{
    using Pelretec.FrameWork;


    /// <summary>
    /// ASL设置
    /// </summary>
    public class ASLSetting : BaseSSevice
    {
        /// <summary>
        /// The shared instance reads its XML while the class is first initialised, so any
        /// Application state the constructor needs must already exist at that point.
        /// </summary>
        private static ASLSetting m_Instance = new ASLSetting();

        /// <summary>
        /// 构造函数
        /// </summary>
        public ASLSetting()
        {
            // The file name is the full type name under Config\UI\STEEL, so a subclass would get
            // its own file.
            this.m_strRelativePath = Application.Instance().PelretecPath +
                "\\Config\\UI\\STEEL\\" + this.GetType().FullName + ".xml";
            // Read runs after the field initialisers, so values in the file override the defaults
            // declared below, and missing entries keep them.
            this.Read();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ASLSetting(string strPath)
        {
            // Loads defaults from an explicit file instead of the standard config path.
            this.m_strRelativePath = strPath;
            this.Read();
        }

        /// <summary>
        /// 路径
        /// </summary>
        public string Path
        {
            // Setting only changes the target of later Read and Write calls. Nothing is reloaded.
            set { this.m_strRelativePath = value; }
        }

        /// <summary>
        /// 实例对象
        /// </summary>
        public static ASLSetting Instance
        {
            get
            {
                return m_Instance;
            }
        }

        #region 成员变量
        /// <summary>
        /// 默认名称
        /// </summary>
        private string m_ASLDefult_Name = "@qw";
        /// <summary>
        /// 默认名称
        /// </summary>
        public string ASDLefult_Name
        {
            // Every public read/write property in this class is saved by Write under its own name.
            // Renaming a property orphans the saved value.
            get { return m_ASLDefult_Name; }
            set { m_ASLDefult_Name = value; }
        }
        /// <summary>
        /// 楼面处截面深
        /// </summary>
        private double m_ASLDefult_FT = 25;
        /// <summary>
        /// 楼面处截面深
        /// </summary>
        public double ASLDefult_FT
        {
            // Default 25.
            get { return m_ASLDefult_FT; }
            set { m_ASLDefult_FT = value; }
        }
        /// <summary>
        /// 梯段板厚度
        /// </summary>
        private double m_ASLDefult_HKD = 10;
        /// <summary>
        /// 梯段板厚度
        /// </summary>
        public double ASLDefult_HKD
        {
            // Default 10.
            get { return m_ASLDefult_HKD; }
            set { m_ASLDefult_HKD = value; }
        }
        /// <summary>
        /// 梯段深
        /// </summary>
        private double m_ASLDefult_KD = 100;
        /// <summary>
        /// 梯段深
        /// </summary>
        public double ASLDefult_KD
        {
            // Default 100.
            get { return m_ASLDefult_KD; }
            set { m_ASLDefult_KD = value; }
        }
        /// <summary>
        /// 截面水平宽度
        /// </summary>
        private double m_ASLDefult_KT = 10;
        /// <summary>
        /// 截面水平宽度
        /// </summary>
        public double ASLDefult_KT
        {
            // Default 10.
            get { return m_ASLDefult_KT; }
            set { m_ASLDefult_KT = value; }
        }
        /// <summary>
        /// 长度
        /// </summary>
        private double m_ASLDefult_LC = 200;
        /// <summary>
        /// 长度
        /// </summary>
        public double ASLDefult_LC
        {
            // Default 200.
            get { return m_ASLDefult_LC; }
            set { m_ASLDefult_LC = value; }
        }
        /// <summary>
        /// 至梯段底端
        /// </summary>
        private double m_ASLDefult_LRD = 20;
        /// <summary>
        /// 至梯段底端
        /// </summary>
        public double ASLDefult_LRD
        {
            // Default 20.
            get { return m_ASLDefult_LRD; }
            set { m_ASLDefult_LRD = value; }
        }
        /// <summary>
        /// 踢面准备角
        /// </summary>
        private double m_ASLDefult_SA = 34;
        /// <summary>
        /// 踢面准备角
        /// </summary>
        public double ASLDefult_SA
        {
            // Default 34.
            get { return m_ASLDefult_SA; }
            set { m_ASLDefult_SA = value; }
        }
        /// <summary>
        /// 特殊的用户定义踏步
        /// </summary>
        private double m_ASLDefult_SSD = 200;
        /// <summary>
        /// 特殊的用户定义踏步
        /// </summary>
        public double ASLDefult_SSD
        {
            // Default 200.
            get { return m_ASLDefult_SSD; }
            set { m_ASLDefult_SSD = value; }
        }
        /// <summary>
        /// 踏面厚度
        /// </summary>
        private double m_ASLDefult_SST = 75;
        /// <summary>
        /// 踏面厚度
        /// </summary>
        public double ASLDefult_SST
        {
            // Default 75.
            get { return m_ASLDefult_SST; }
            set { m_ASLDefult_SST = value; }
        }
        /// <summary>
        /// 楼板下方水平方向高度
        /// </summary>
        private double m_ASLDefult_SWBS = 1200;
        /// <summary>
        /// 楼板下方水平方向高度
        /// </summary>
        public double ASLDefult_SWBS
        {
            // Default 1200.
            get { return m_ASLDefult_SWBS; }
            set { m_ASLDefult_SWBS = value; }
        }
        /// <summary>
        /// 垂直截面
        /// </summary>
        private double m_ASLDefult_HPIC = 200;
        /// <summary>
        /// 垂直截面
        /// </summary>
        public double ASLDefult_HPIC
        {
            // Default 200.
            get { return m_ASLDefult_HPIC; }
            set { m_ASLDefult_HPIC = value; }
        }
        /// <summary>
        /// 楼梯高度
        /// </summary>
        private double m_ASLDefult_HIE = 76;
        /// <summary>
        /// 楼梯高度
        /// </summary>
        public double ASLDefult_HIE
        {
            // Default 76.
            get { return m_ASLDefult_HIE; }
            set { m_ASLDefult_HIE = value; }
        }
        /// <summary>
        /// 深
        /// </summary>
        private double m_ASLDefult_HD = 38;
        /// <summary>
        /// 深
        /// </summary>
        public double ASLDefult_HD
        {
            // Default 38.
            get { return m_ASLDefult_HD; }
            set { m_ASLDefult_HD = value; }
        }
        /// <summary>
        /// 水平截面至支架或是背板支架
        /// </summary>
        private double m_ASLDefult_HC = 535;
        /// <summary>
        /// 水平截面至支架或是背板支架
        /// </summary>
        public double ASLDefult_HC
        {
            // Default 535.
            get { return m_ASLDefult_HC; }
            set { m_ASLDefult_HC = value; }
        }
        /// <summary>
        /// 这决定了该指定支架的截面深度，只有在水平截面比垂直截面
        /// </summary>
        private double m_ASLDefult_HER = 50;
        /// <summary>
        /// 这决定了该指定支架的截面深度，只有在水平截面比垂直截面
        /// </summary>
        public double ASLDefult_HER
        {
            // Default 50.
            get { return m_ASLDefult_HER; }
            set { m_ASLDefult_HER = value; }
        }
        /// <summary>
        /// 轮廓
        /// </summary>
        private string m_ASLDefult_HJ = null;
        /// <summary>
        /// 轮廓
        /// </summary>
        public string ASLDefult_HJ
        {
            // Null by default. Write skips null values, so this is saved only once it has been
            // set.
            get { return m_ASLDefult_HJ; }
            set { m_ASLDefult_HJ = value; }
        }
        /// <summary>
        /// 开口
        /// </summary>
        private string m_ASLDefult_PT = null;
        /// <summary>
        /// 开口
        /// </summary>
        public string ASLDefult_PT
        {
            // Null by default, and saved only once it is set.
            get { return m_ASLDefult_PT; }
            set { m_ASLDefult_PT = value; }
        }
        /// <summary>
        /// PID点到侧支架的法线之间的距离（有侧支架时）
        /// </summary>
        private double m_ASLDefult_OPID = 75;
        /// <summary>
        /// PID点到侧支架的法线之间的距离（有侧支架时）
        /// </summary>
        public double ASLDefult_OPID
        {
            // Default 75.
            get { return m_ASLDefult_OPID; }
            set { m_ASLDefult_OPID = value; }
        }
        /// <summary>
        /// 主要截面效果
        /// </summary>
        private double m_ASLDefult_MPP = 1500;
        /// <summary>
        /// 主要截面效果
        /// </summary>
        public double ASLDefult_MPP
        {
            // Default 1500.
            get { return m_ASLDefult_MPP; }
            set { m_ASLDefult_MPP = value; }
        }
        /// <summary>
        /// 间隔围绕锥体
        /// </summary>
        private double m_ASLDefult_FPC = 50;
        /// <summary>
        /// 间隔围绕锥体
        /// </summary>
        public double ASLDefult_FPC
        {
            // Default 50.
            get { return m_ASLDefult_FPC; }
            set { m_ASLDefult_FPC = value; }
        }
        /// <summary>
        /// 显示楼梯心线：“Nodal”或者 “Centres”
        /// </summary>
        private string m_ASLDefult_ST = "Nodal";
        /// <summary>
        /// 显示楼梯心线：“Nodal”或者 “Centres”
        /// </summary>
        public string ASLDefult_ST
        {
            // Either "Nodal" or "Centres". This is a string, so no value check happens on read.
            get { return m_ASLDefult_ST; }
            set { m_ASLDefult_ST = value; }
        }
        /// <summary>
        /// 大多数楼梯
        /// </summary>
        private int m_ASLDefult_MNSF = 18;
        /// <summary>
        /// 大多数楼梯
        /// </summary>
        public int ASLDefult_MNSF
        {
            // This is an int, and Read handles only double, bool, string and NodeObject, so a
            // saved value is written but never loaded back.
            get { return m_ASLDefult_MNSF; }
            set { m_ASLDefult_MNSF = value; }
        }
        #endregion
    }
}
