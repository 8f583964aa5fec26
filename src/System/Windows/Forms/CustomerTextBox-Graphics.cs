/*
 * Direction entry boxes. DirectionTextBox checks only the shape of the text: up to two
 * axis-and-number pairs, ending in an axis letter. It converts between Text and a GeDirection3d
 * through DirectionParse on every Value read or write. DirectionOnPlaneTextBox also requires the
 * parsed direction to be perpendicular to PlaneDirection, which starts as DZ, and, when ShowError
 * is on, corrects the text instead of showing a message box.
 */
using System;
using System.Text.RegularExpressions;
using Pelretec.Graphics.GeometricProcessor;

namespace System.Windows.Forms
{
    public class DirectionTextBox : CustomTextBox
    {
        /// <summary>
        /// Examples that pass: "X", "-z", "X30Y", "x 30 -y 45 z"; letters are case-insensitive, and
        /// at most two pairs may come before the final letter.
        /// </summary>
        static Regex m_CheckReg = new Regex(@"^( *-?(X|Y|Z|x|y|z) *-?(\d+(\.\d+)?)){0,2} *-?(X|Y|Z|x|y|z) *$");

        public GeDirection3d Value
        {
            get
            {
                try
                {
                    // Uppercased first because the regex accepts lowercase axis letters; any parse
                    // exception yields DOrigin rather than escaping from the getter.
                    string strText = Text.ToUpper();
                    return RalriNo.DirectionParse.ParseStringToVector(strText);
                }
                catch(Exception )
                {
                    return GeDirection3d.DOrigin;
                }
            }
            set
            {
                try
                {
                    Text = RalriNo.DirectionParse.ParseVectorToString(value);
                }
                 catch(Exception )
                {
                     Text = "";
                }
            }
        }

        protected override bool Check()
        {
            //格式检查
            if (!m_CheckReg.IsMatch(Text))
            {
                m_strError = "输入方向错误";
                return false;
            }
           
            return true;
        }
    }

    /// <summary>
    /// 数据输入选择框, 此选择框输入方向的时候要求方向必须是水平的
    /// </summary>
    public class DirectionOnPlaneTextBox : DirectionTextBox
    {
        private GeDirection3d m_vPlaneDirection = GeDirection3d.DZ;
        public GeDirection3d PlaneDirection
        {
            get { return m_vPlaneDirection; }
            set { m_vPlaneDirection = value; }
        }

        protected override bool Check()
        {
            if (!base.Check())
            {
                return false;
            }

            // Reached only after the format check passes, so the parse here sees well-formed text.
            if (!RalriNo.DirectionParse.ParseStringToVector(Text.ToUpper()).IsPerpendicularTo(PlaneDirection))
            {
                this.m_strError = string.Format("输入的方向不和方向{0}垂直",  RalriNo.DirectionParse.ParseVectorToString(PlaneDirection));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Replaces the base message box, so with ShowError on a format error produces no message
        /// at all.
        /// </summary>
        protected override void HandleError()
        {
           
            // Only runs when the format is valid; a non-perpendicular direction is replaced by the
            // CrossCrossed result and written back through Value.
            if (base.Check())
            {
                GeDirection3d dir = RalriNo.DirectionParse.ParseStringToVector(this.Text.ToUpper());
                if (!dir.IsPerpendicularTo(PlaneDirection))
                {
                    dir = PlaneDirection.CrossCrossed(dir, PlaneDirection);
                    Value = dir;
                }
            }
        }
    }
}
