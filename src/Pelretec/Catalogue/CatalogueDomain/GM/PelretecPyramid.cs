/*
 * Describes a pyramid as a PelretecPrimitive with top and bottom lengths along X and Y, a height,
 * and an offset direction and distance, all held as strings. Every property is a plain
 * pass-through, so zero, negative or non-numeric text is stored unchanged and any check falls to
 * the reader. Type is fixed at PPYRI and ignores assignment.
 */
using System;
using System.Windows;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 棱锥类（Pyramid）
    /// </summary>
    public class PelretecPyramid : PelretecPrimitive
    {
        #region 变量
        /// <summary>
        /// Top and bottom sizes are separate fields, so a top of zero and a bottom of any size can
        /// both be stored; nothing here ties them to each other or to Height.
        /// </summary>
        protected string m_strTXLength;
        protected string m_strTYLength;
        protected string m_strBXLength;
        protected string m_strBYLength;
        protected string m_strHeight;
        protected string m_strOffsetDir;
        protected string m_strOffsetDist;
        #endregion

        #region 属性
        public virtual string TXLength
        {
            get { return m_strTXLength; }
            set { m_strTXLength = value; }
        }
        public virtual string TYLength
        {
            get { return m_strTYLength; }
            set { m_strTYLength = value; }
        }
        public virtual string BXLength
        {
            get { return m_strBXLength; }
            set { m_strBXLength = value; }
        }
        public virtual string BYLength
        {
            get { return m_strBYLength; }
            set { m_strBYLength = value; }
        }

        public virtual string Height
        {
            get { return m_strHeight; }
            set { m_strHeight = value; }
        }
        public virtual string OffsetDir
        {
            get { return m_strOffsetDir; }
            set { m_strOffsetDir = value; }
        }
        public virtual string OffsetDist
        {
            get { return m_strOffsetDist; }
            set { m_strOffsetDist = value; }
        }
        public override string Type
        {
            get
            {
                return "PPYRI";
            }
            set
            {
            }
        }
        #endregion 


        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public PelretecPyramid()
        {
        }
        #endregion 
    }
}
