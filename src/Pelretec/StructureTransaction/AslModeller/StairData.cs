/*
 * A plain holder for one stair's values: a name, a base point, a direction, a height, several
 * numeric and string parameters, and two enum settings. CopyData overwrites each of its twelve
 * properties from another instance.
 */
namespace Pelretec.StructureTransaction.AslModeller
{
    using Pelretec.Graphics.GeometricProcessor;
    using Pelretec.FrameWork;


    public class StairData
    {
        /// <summary>
        /// A new instance has null Name and POSTS, zero for every double, and the value 0 for both
        /// enums.
        /// </summary>
        public StairData() { }
        //Name	Base Position ( x	y	z )	Direction ( x	y	z )	
        //Height	AOL	SD	ST	SWBT	FPT	POSTS	CreateMode
        private string m_strName;
        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }
        private GePoint3d m_BasePoint;
        public GePoint3d BasePoint
        {
            set { m_BasePoint = value; }
            get { return m_BasePoint; }
        }
        private GeDirection3d m_dirStair;
        public GeDirection3d Direction
        {
            get { return m_dirStair; }
            set { m_dirStair = value; }
        }
        private double m_dHeight;
        public double Height
        {
            get { return m_dHeight; }
            set { m_dHeight = value; }
        }
        private double m_dAOL;
        public double AOL
        {
            get { return m_dAOL; }
            set { m_dAOL = value; }
        }
        private double m_dSD;
        public double SD
        {
            get { return m_dSD; }
            set { m_dSD = value; }
        }
        private double m_dST;
        public double ST
        {
            get { return m_dST; }
            set { m_dST = value; }
        }
        private double m_dSWBT;
        public double SWBT
        {
            get { return m_dSWBT; }
            set { m_dSWBT = value; }
        }
        private double m_dFPT;
        public double FPT
        {
            get { return m_dFPT; }
            set { m_dFPT = value; }
        }
        private string m_strPOSTS;
        public string POSTS
        {
            get { return m_strPOSTS; }
            set { m_strPOSTS = value; }
        }
        /// <summary>
        /// CREATEMODE and STAIRTYPE values start at 0 and change only through these properties or
        /// CopyData.
        /// </summary>
        private CREATEMODE m_eCreateMode;
        public CREATEMODE CreateMode
        {
            get { return m_eCreateMode; }
            set { m_eCreateMode = value; }
        }
        /// <summary>
        /// StairType has no column in the list above Name, unlike the other fields.
        /// </summary>
        private STAIRTYPE m_eStairType;
        public STAIRTYPE StairType
        {
            get { return m_eStairType; }
            set { m_eStairType = value; }
        }
        /// <summary>
        /// Assigns every property from otherData one by one, so afterwards the strings, numbers and
        /// enums match field for field; otherData must not be null.
        /// </summary>
        public void CopyData(StairData otherData)
        {
            Name = otherData.Name;
            BasePoint = otherData.BasePoint; ;
            Direction = otherData.Direction; ;
            Height = otherData.Height;
            AOL = otherData.AOL;
            SD = otherData.SD;
            ST = otherData.ST;
            SWBT = otherData.SWBT;
            FPT = otherData.FPT;
            POSTS = otherData.POSTS;
            CreateMode = otherData.CreateMode;
            StairType = otherData.StairType;
        }
    }

}
