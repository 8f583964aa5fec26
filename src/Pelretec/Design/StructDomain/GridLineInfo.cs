/*
 * Holds one set of grid-line data: X, Y and Z coordinate lists, four offsets, a maximum length, a
 * space-separated label string per axis, four corner points and a GridLineFlag bit set. Nearly
 * every member is a stored value that callers fill in; nothing here derives MaxLength, the corners
 * or the offsets from the coordinates. The three coordinate lists are created empty with the
 * object and never replaced. Label strings are split into lists on demand by GetLabelList, and
 * HasFlag tests GridFlag by bit masking.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;
using System.Text.RegularExpressions;

namespace Pelretec.Design.StructDomain
{
    /// <summary>
    /// 一个组轴网信息,和类外相关的数据属性(界限的长度)只在获得的时候
    /// 重新计算,创建对象的时候不会做有关计算
    /// </summary>
    public class GridLineInfo
    {
        /// <summary>
        /// Coordinate lists are exposed read-only as properties but the lists themselves can be
        /// changed by callers.
        /// </summary>
        private List<double> m_dListX = new List<double>();
        private List<double> m_dListY = new List<double>();
        private List<double> m_dListZ = new List<double>();

        /// <summary>
        /// Returns the same instance on every call, so values added or removed by one caller are
        /// seen by all others.
        /// </summary>
        public List<double> ListX
        {
            get
            {
                return m_dListX;
            }
        }
        public List<double> ListY
        {
            get
            {
                return m_dListY;
            }
        }
        public List<double> ListZ
        {
            get
            {
                return m_dListZ;
            }
        }

        private double m_dOffsetLeft;
        private double m_dOffsetRight;
        private double m_dOffsetUp;
        private double m_dOffsetDown;
        /// <summary>
        /// Set only through MaxLength; nothing here computes it from the coordinate lists or the
        /// offsets.
        /// </summary>
        private double m_dMaxLength;

        public double OffsetLeft
        {
            get
            {
                return m_dOffsetLeft;
            }
            set
            {
                m_dOffsetLeft = value;
            }
        }
        public double OffsetRight
        {
            get
            {
                return m_dOffsetRight;
            }
            set
            {
                m_dOffsetRight = value;
            }
        }
        public double OffsetUp
        {
            get
            {
                return m_dOffsetUp;
            }
            set
            {
                m_dOffsetUp = value;
            }
        }
        public double OffsetDown
        {
            get
            {
                return m_dOffsetDown;
            }
            set
            {
                m_dOffsetDown = value;
            }
        }

        /// <summary>
        /// Labels are kept apart from the coordinate lists, so the number of labels and the number
        /// of coordinates can differ.
        /// </summary>
        private string m_strLabelX;
        private string m_strLabelY;
        private string m_strLabelZ;

        public string LabelX
        {
            get
            {
                return m_strLabelX;
            }
            set
            {
                m_strLabelX = value;
            }
        }
        public string LabelY
        {
            get
            {
                return m_strLabelY;
            }
            set
            {
                m_strLabelY = value;
            }
        }


        /// <summary>
        /// Each call splits the current LabelX again, so editing the returned list does not change
        /// LabelX.
        /// </summary>
        public IList<string> GetLabelListX()
        {
            return GetLabelList(LabelX);
        }
        public IList<string> GetLabelListY()
        {
            return GetLabelList(LabelY);
        }
        /// <summary>
        /// LabelZ is declared further down but works like LabelX and LabelY.
        /// </summary>
        public IList<string> GetLabelListZ()
        {
            return GetLabelList(LabelZ);
        }

        /// <summary>
        /// 用来正则表达式分析类对象
        /// </summary>
        private static readonly Regex m_SplitLabelRegex = new Regex(" +");

        /// <summary>
        /// Labels are split on runs of spaces after trimming; e.g. " A  B C" gives A, B, C. Null
        /// gives an empty list, while an empty or all-space string gives one empty label.
        /// </summary>
        public IList<string> GetLabelList(string strList)
        {
            string strLabelList = strList;
            IList<string> strLabeListArray = new List<string>();
            if (strLabelList != null)
            {
                // Trimming first stops leading or trailing spaces from producing empty labels at
                // either end.
                strLabelList = strLabelList.Trim();
                // The pattern matches only spaces, so tabs between words stay inside a label, and
                // splitting an empty string returns one empty element, which is why blank input
                // gives one empty label.
                string[] strLabels = m_SplitLabelRegex.Split(strLabelList);

                foreach (string strLabel in strLabels)
                {
                    strLabeListArray.Add(strLabel);
                }
            }
            return strLabeListArray;
        }

        public string LabelZ
        {
            get
            {
                return m_strLabelZ;
            }
            set
            {
                m_strLabelZ = value;
            }
        }

        /// <summary>
        /// Treated as a bit set by HasFlag, so several flags can be combined into one value.
        /// </summary>
        private GridLineFlag m_nGridFlag;

        public GridLineFlag GridFlag
        {
            get
            {
                return m_nGridFlag;
            }
            set
            {
                m_nGridFlag = value;
            }
        }

        /// <summary>
        /// The four corners are independent values; nothing checks that they form a rectangle or
        /// agree with the offsets.
        /// </summary>
        private GePoint3d m_ptLeftUp, m_ptLeftDown, m_ptRightUp, m_ptRightDown;

        public GePoint3d LeftUp
        {
            get
            {
                return m_ptLeftUp;
            }
            set
            {
                m_ptLeftUp = value;
            }
        }
        public GePoint3d LeftDown
        {
            get
            {
                return m_ptLeftDown;
            }
            set
            {
                m_ptLeftDown = value;
            }
        }
        public GePoint3d RightUp
        {
            get
            {
                return m_ptRightUp;
            }
            set
            {
                m_ptRightUp = value;
            }
        }
        public GePoint3d RightDown
        {
            get
            {
                return m_ptRightDown;
            }
            set
            {
                m_ptRightDown = value;
            }
        }

        public double MaxLength
        {
            get
            {
                return m_dMaxLength;
            }
            set
            {
                m_dMaxLength = value;
            }
        }

        /// <summary>
        /// True only when every bit in nSign is set; nSign 0 always gives true. E.g. GridFlag 0x01
        /// with nSign 0x03 gives false.
        /// </summary>
        public bool HasFlag(int nSign)
        {
            // Masking keeps only the requested bits, and equality then requires all of them; e.g.
            // GridFlag 0x05 with nSign 0x04 gives 0x05 & 0x04 = 0x04, which equals nSign, so the
            // result is true.
            return nSign == ((int)GridFlag & nSign);
        }
        /// <summary>
        /// Same test with an enum argument; passing a combination of flags requires every bit in it
        /// to be set.
        /// </summary>
        public bool HasFlag(GridLineFlag eSign)
        {
            return (int)eSign == ((int)GridFlag & (int)eSign);
        }
    }
}
