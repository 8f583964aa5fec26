/*
 * Defines two mutable value types that carry ladder placement data. ElementParm pairs a base point
 * with a Y direction. LadderSetting groups a ladder's name, base position, direction, heights,
 * angle, clearance, inside radius, tread depth, post side, winding sense and type. Each property
 * is a plain get/set over one private field with no validation. Because both are structs,
 * assigning or passing them copies every field, and a setter changes only the instance it is
 * called on.
 */
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.StructureTransaction.AslModeller
{
    /// <summary>
    /// Without the constructor, both fields hold their types' default values.
    /// </summary>
    public struct ElementParm
    {
        private GePoint3d m_BasePos;
        private GeDirection3d m_DirY;

        public ElementParm(GePoint3d pos, GeDirection3d dir)
        {
            this.m_BasePos = pos;
            this.m_DirY = dir;
        }

        public GePoint3d BasePos
        {
            set { this.m_BasePos = value; }
            get { return this.m_BasePos; }
        }

        public GeDirection3d DirY
        {
            set { this.m_DirY = value; }
            get { return this.m_DirY; }
        }
    }

    /// <summary>
    /// Values are stored exactly as given; no property checks ranges or relations between fields,
    /// so callers are responsible for consistency, such as HEF relative to HEI.
    /// </summary>
    public struct LadderSetting
    {
        #region 私有成员
        private string m_strLadderName;
        private GePoint3d m_basePos;
        private GeDirection3d m_direction;
        private double m_dHeight;//锁梯高度
        private double m_dHeightToFirstPlatform;//梯子底部到第一个平台的高度
        /// <summary>
        /// Stored as an int, so fractional angles cannot be kept here.
        /// </summary>
        private int m_iAngle;
        private double m_dClearance;//梯子与地面除钢丝笼下部的最小间隔
        private double m_dInsideRadius;
        private double m_dTreadDepht;
        private string m_strCLPostType;//立柱放在梯子那边？  A/B
        private bool m_bIsClockwise;//顺时针否？
        private LADDERTYPE m_ladderType;
        #endregion
        #region 公有成员
        public string Name
        {
            set
            {
                this.m_strLadderName = value;
            }
            get
            {
                return this.m_strLadderName;
            }
        }

        public GePoint3d POS
        {
            set
            {
                this.m_basePos = value;
            }
            get
            {
                return this.m_basePos;
            }
        }

        public GeDirection3d DIR
        {
            set
            {
                this.m_direction = value;
            }
            get
            {
                return this.m_direction;
            }
        }

        public double HEI
        {
            set
            {
                this.m_dHeight = value;
            }
            get
            {
                return this.m_dHeight;
            }
        }

        public double HEF
        {
            set
            {
                this.m_dHeightToFirstPlatform = value;
            }
            get
            {
                return this.m_dHeightToFirstPlatform;
            }
        }

        public int ANG
        {
            set
            {
                this.m_iAngle = value;
            }
            get
            {
                return this.m_iAngle;
            }
        }

        public double CLE
        {
            set
            {
                this.m_dClearance = value;
            }
            get
            {
                return this.m_dClearance;
            }
        }

        public double IR
        {
            set
            {
                this.m_dInsideRadius = value;
            }
            get
            {
                return this.m_dInsideRadius;
            }
        }

        public double TD
        {
            set
            {
                this.m_dTreadDepht = value;
            }
            get
            {
                return this.m_dTreadDepht;
            }
        }

        public string CLP
        {
            set
            {
                this.m_strCLPostType = value;
            }
            get
            {
                return this.m_strCLPostType;
            }
        }

        /// <summary>
        /// A default LadderSetting reports false here.
        /// </summary>
        public bool IsClockwise
        {
            set
            {
                this.m_bIsClockwise = value;
            }
            get
            {
                return this.m_bIsClockwise;
            }
        }

        public LADDERTYPE LadderType
        {
            set
            {
                this.m_ladderType = value;
            }
            get
            {
                return this.m_ladderType;
            }
        }

        #endregion

        /// <summary>
        /// Copies all twelve values from othersetting through the setters, the same result as
        /// assigning the whole struct. Since LadderSetting is a struct, othersetting arrives as a
        /// copy and only the variable this is called on changes; if it is called on a temporary
        /// copy, such as one returned by a property, the change is discarded with that copy.
        /// </summary>
        public void CopyData(LadderSetting othersetting)
        {
            this.Name = othersetting.Name;
            this.POS = othersetting.POS;
            this.DIR = othersetting.DIR;
            this.HEF = othersetting.HEF;
            this.HEI = othersetting.HEI;
            this.CLE = othersetting.CLE;
            this.ANG = othersetting.ANG;
            this.IR = othersetting.IR;
            this.TD = othersetting.TD;
            this.CLP = othersetting.CLP;
            this.IsClockwise = othersetting.IsClockwise;
            this.LadderType = othersetting.LadderType;
        }
    }
}
