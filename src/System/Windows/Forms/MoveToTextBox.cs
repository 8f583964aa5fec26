/*
 * A text box for a relative move. Check accepts one to three axis-and-number items such as "X10
 * -Y5.5" and, on success, parses them into X, Y and Z offsets that the read-only properties
 * expose. Offsets change only when Check succeeds, whether through Enter, leaving the box,
 * hovering or IsValid. They therefore hold the last valid entry and start at zero.
 */
using System;
using System.Text.RegularExpressions;
using Pelretec.Graphics.GeometricProcessor;

namespace System.Windows.Forms
{
    //输入点的控件, 使用坐标系DCS来表示
    public class MoveToTextBox : CustomTextBox
    {
        /// <summary>
        /// Each item is an optional minus, an axis letter, optional spaces and a decimal with an
        /// optional minus; the text is trimmed first, so outer spaces are allowed.
        /// </summary>
        static Regex m_CheckReg = new Regex(@"^((-?(X|Y|Z|x|y|z) *-?\d+(\.\d+)?) *){1,3}$");

        //由X方向的坐标, Y方向的坐标,和Z方向的坐标构成
        //均可以缺省或者书序换左
        protected override bool Check()
        {
            if (!m_CheckReg.IsMatch(Text.Trim()))
            {
                m_strError = "输入格式应为：(X\\Y\\Z)数字[(X\\Y\\Z)数字][(X\\Y\\Z)数字]";
                return false;
            }

            ParseString();
            return true;
        }

        double m_dXOffset;
        double m_dYOffset;
        double m_dZOffset;

        public double XOffset
        {
            get { return m_dXOffset; }
        }


        public double YOffset
        {
            get { return m_dYOffset; }
        }

        public double ZOffset
        {
            get { return m_dZOffset; }
        }

        void ParseString()
        {
            Regex reg1 = new Regex(@"-?\d+(\.\d+)?");
            //-X20
            Regex reg2 = new Regex(@"-?(X|Y|Z|x|y|z)-?\d+(\.\d+)?");

            // Offsets are reset, then each item adds to its axis, so repeated axes accumulate:
            // "X10 X5" gives an X offset of 15.
            m_dXOffset = 0.0;
            m_dYOffset = 0.0;
            m_dZOffset = 0.0;

            string strTemp = this.Text.Replace(" ", "");
            MatchCollection mc = reg2.Matches(strTemp);

            foreach (Match m2 in mc)
            {
                // reg1 finds the first number in the item, which is the amount, and the text
                // before it is the signed axis: "-X20" splits into "-X" and "20".
                Match m1 = reg1.Match(m2.Value);
                GeDirection3d axis = RalriNo.DirectionParse.ParseStringToVector(m2.Value.Substring(0, m2.Value.Length - m1.Value.Length));
                double dMove = double.Parse(m1.Value);

                if (axis.IsParallelTo(GeDirection3d.DX))
                {
                    // An axis parallel to DX but not equal to it subtracts, so "-X20" gives -20
                    // and "-X-20" gives +20.
                    m_dXOffset = (axis == GeDirection3d.DX ? m_dXOffset + dMove : m_dXOffset - dMove);

                }
                else if (axis.IsParallelTo(GeDirection3d.DY))
                {
                    m_dYOffset = (axis == GeDirection3d.DY ? m_dYOffset + dMove : m_dYOffset - dMove);

                }
                else if (axis.IsParallelTo(GeDirection3d.DZ))
                {
                    m_dZOffset = (axis == GeDirection3d.DZ ? m_dZOffset + dMove : m_dZOffset - dMove);
                }
            }

        }
    }
}
