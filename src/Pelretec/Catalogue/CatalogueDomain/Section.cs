/*
 * Catalogue node carrying four descriptive strings: Description, Gtype, Purpose and Function. Each
 * is a virtual property over a protected field, with a two-line caption for property-grid display.
 */
using System;
using System.ComponentModel;
namespace Pelretec.Catalogue.CatalogueDomain
{
    [DisplayName("目录片段（Section）")]
    public class Section : Pelretec.FrameWork.NodeObject
    {
        /// <summary>
        /// The constructor assigns nothing, so all four strings stay null until set.
        /// </summary>
        public Section()
        {
        }
        protected string m_strDescription;
        protected string m_strGtype;
        protected string m_strPurpose;
        protected string m_strFunction;

        /// <summary>
        /// The newline in each DisplayName splits the caption into a Chinese line and an English
        /// line.
        /// </summary>
        [DisplayName("描述\nDescription")]
        public virtual string Description
        {
            get
            {
                return m_strDescription;
            }
            set
            {
                m_strDescription = value;
            }
        }
        [DisplayName("属型\nGeneric Type")]
        public virtual string Gtype
        {
            get
            {
                return m_strGtype;
            }
            set
            {
                m_strGtype = value;
            }
        }
        [DisplayName("目的\nPurpose")]
        public virtual string Purpose
        {
            get
            {
                return m_strPurpose;
            }
            set
            {
                m_strPurpose = value;
            }
        }
        [DisplayName("功能\nFunction")]
        public virtual string Function
        {
            get
            {
                return m_strFunction;
            }
            set
            {
                m_strFunction = value;
            }
        }
    }
}
