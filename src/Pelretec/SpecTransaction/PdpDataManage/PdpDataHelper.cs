/*
 * Describes spec library entries as plain data holders, and resolves where a library's .dbf file
 * lives under a root folder passed in as strEdb. A PdpPathForBase subclass is filled with StdDir
 * and ItemDir first, then GetDbName joins them to the root with backslash separators. The
 * component variant searches the folder on disk and fails if no .dbf is there. The instrument and
 * valve variants only format a fixed path and never check that it exists.
 */
namespace Pelretec.SpecTransaction.PdpDataManage
{
    //元件库,阀门库中ROOT的索引
    class PdpRootIndex
    {
        string m_strAttribue;
        string m_DbName;
        public string Attribute
        {
            get { return m_strAttribue; }
            set { m_strAttribue = value; }
        }
        public string DbName
        {
            get { return m_DbName; }
            set { m_DbName = value; }
        }
    }

    /// <summary>
    /// Plain record with no logic; every string stays null until it is assigned.
    /// </summary>
    class PdpItemRefNode
    {
        string m_strResRep;
        string m_strRefRep;
        string m_strRefType;
        string m_strPelretecType;
        string m_strPelretecSkey;
        public string PelretecSkey
        {
            get { return m_strPelretecSkey; }
            set { m_strPelretecSkey = value; }
        }
        public string PelretecType
        {
            get { return m_strPelretecType; }
            set { m_strPelretecType = value; }
        }
        public string ResRep
        {
            get { return m_strResRep; }
            set { m_strResRep = value; }
        }
        public string RefRep
        {
            get { return m_strRefRep; }
            set { m_strRefRep = value; }
        }
        public string RefType
        {
            get { return m_strRefType; }
            set { m_strRefType = value; }
        }
    }

    /// <summary>
    /// StdDir and ItemDir must be set before GetDbName is called, since each override builds its
    /// path from them. StdName and Item are not read by any override here.
    /// </summary>
    abstract class PdpPathForBase
    {
        string m_strStdName;
        string m_strItem;
        string m_strStdDir;
        string m_strItemDir;
        /// <summary>
        /// strEdb is the library root folder; the result is a full path to a .dbf file.
        /// </summary>
        public abstract string GetDbName(string strEdb);
        public string StdName
        {
            get { return m_strStdName; }
            set { m_strStdName = value; }
        }
        public string Item
        {
            get { return m_strItem; }
            set { m_strItem = value; }
        }
        public string StdDir
        {
            get { return m_strStdDir; }
            set { m_strStdDir = value; }
        }
        public string ItemDir
        {
            get { return m_strItemDir; }
            set { m_strItemDir = value; }
        }
    }

    /// <summary>
    /// Only stores one unit string per slot; no conversion or validation happens here.
    /// </summary>
    class PdpDimensio
    {
        string m_strSystem;
        string m_strM1;
        string m_strM2;
        string m_strM3;
        string m_strMj;
        string m_strI1;
        string m_strI2;
        string m_strI3;
        string m_strI4;
        string m_strI5;
        string m_strI6;
        string m_strIj;
        public string SystemUnit
        {
            get { return m_strSystem; }
            set { m_strSystem = value; }
        }
        public string M1Unit
        {
            get { return m_strM1; }
            set { m_strM1 = value; }
        }
        public string M2Unit
        {
            get { return m_strM2; }
            set { m_strM2 = value; }
        }
        public string M3Unit
        {
            get { return m_strM3; }
            set { m_strM3 = value; }
        }
        public string MjUnit
        {
            get { return m_strMj; }
            set { m_strMj = value; }
        }
        public string I1Unit
        {
            get { return m_strI1; }
            set { m_strI1 = value; }
        }
        public string I2Unit
        {
            get { return m_strI2; }
            set { m_strI2 = value; }
        }
        public string I3Unit
        {
            get { return m_strI3; }
            set { m_strI3 = value; }
        }
        public string I4Unit
        {
            get { return m_strI4; }
            set { m_strI4 = value; }
        }
        public string I5Unit
        {
            get { return m_strI5; }
            set { m_strI5 = value; }
        }
        public string I6Unit
        {
            get { return m_strI6; }
            set { m_strI6 = value; }
        }
        public string IjUnit
        {
            get { return m_strIj; }
            set { m_strIj = value; }
        }
    }

    class PdpPathForComp : PdpPathForBase
    {
        public override string GetDbName(string strEdb)
        {
            // For strEdb "D:\edb", StdDir "A" and ItemDir "B" this opens D:\edb\standard\A\B;
            // GetFiles throws DirectoryNotFoundException if that folder is missing.
            System.IO.DirectoryInfo workSpace = new System.IO.DirectoryInfo(string.Format(@"{0}\standard\{1}\{2}", strEdb, StdDir, ItemDir));

            System.IO.FileInfo[] files = workSpace.GetFiles("*.dbf");
            // The loop returns on its first pass, so the result is whichever .dbf GetFiles lists
            // first, uppercased in full. Extra .dbf files in the folder are ignored.
            foreach (System.IO.FileInfo f in files)
            {
                return f.FullName.ToUpper();
            }
            // Reached only when the folder exists but holds no .dbf file; the message carries the
            // folder's full path.
            throw new System.Exception(workSpace.FullName + "文件夹下文件不存在");
        }
    }

    class PdpPathForInstru : PdpPathForBase
    {

        public override string GetDbName(string strEdb)
        {
            // Unlike the component case, the file name is fixed and the path's casing is left as
            // given.
            return string.Format(@"{0}\instru\{1}\{2}\INSTRU.DBF", strEdb, StdDir, ItemDir);
        }
    }
    class PdpPathForValve : PdpPathForBase
    {
        bool m_flag;
        public bool Flag
        {
            get { return m_flag; }
            set { m_flag = value; }
        }
        public override string GetDbName(string strEdb)
        {
            // Flag defaults to false, so the "valvema" folder is used unless Flag is set to true.
            string strFlag = Flag ? "valvest" : "valvema";
            // For strEdb "D:\edb", Flag true, StdDir "A" and ItemDir "B" this gives
            // D:\edb\valvest\A\B\value.dbf.
            return string.Format(@"{0}\{1}\{2}\{3}\value.dbf", strEdb, strFlag, StdDir, ItemDir);
        }
    }

}
