/*
 * Holds the sheet-level settings shared by drafting nodes: sheet size, layout and backing-sheet
 * references, and several free-text names. It extends DraftDraw without adding behaviour, so
 * drawing still goes through the inherited child loop, and every member is a plain stored value.
 */
using System.ComponentModel;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork.BaseType;
using Pelretec.FrameWork;

namespace Pelretec.Draft.Domain
{
    public class DraftNodeObject : DraftDraw
    {
        /// <summary>
        /// Size starts as an empty list, not null; how many values it holds and in what order is
        /// not fixed here.
        /// </summary>
        private StdArrayList m_Size = new StdArrayList();           //图纸大小(drawing size)
        /// <summary>
        /// Only Size and Bsrf carry property-grid attributes, so the grid shows these two under the
        /// named category and the rest under their code names.
        /// </summary>
        [DisplayName("图纸大小")]
        [Category("属性")]
        [DescriptionAttribute("图纸大小")]
        public StdArrayList Size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }
        /// <summary>
        /// Layout, draft-layout and backing-sheet references are ObjectId values kept as given;
        /// nothing here resolves them to objects.
        /// </summary>
        private ObjectId m_Layarf;		        //Layout reference
        public ObjectId Layarf
        {
            get
            {
              return m_Layarf;
            }
            set
            {
                m_Layarf=value;
            }
        }
        private ObjectId m_Laydrf;                      //Draft layout reference
	    public ObjectId Laydrf
        {
            get
            {
              return m_Laydrf;
            }
            set
            {
                m_Laydrf=value;
            }
        }
        private ObjectId m_Bsrf;                        //Backing sheet reference
        [Category("属性")]
        [DisplayName("图纸背景引用")]
        [DescriptionAttribute("图纸背景引用(backing sheet Reference)")]
	    public ObjectId Bsrf
        {
            get
            {
              return m_Bsrf;
            }
            set
            {
                m_Bsrf=value;
            }
        }
        /// <summary>
        /// The backing-sheet name, wrapper strings and purpose and function texts are stored
        /// unchecked and stay null until set.
        /// </summary>
        private string m_strBsfname;                    //Backing sheet full name
        public string Bsfname
        {
            get
            {
              return m_strBsfname;
            }
            set
            {
                m_strBsfname=value;
            }
        }
        private string m_strBSDW;             //Backing sheet datawapper
        public string BSDWG
        {
            get
            {
              return m_strBSDW;
            }
            set
            {
                m_strBSDW=value;
            }
        }
        private string m_strACDWT;              //Drawing wrapper
        public string ACDWT
        {
            get
            {
              return m_strACDWT;
            }
            set
            {
                m_strACDWT=value;
            }
        }
        private string m_strSpPurpose;         //Special Purpose
        public string SpPurpose
        {
            get
            {
                return m_strSpPurpose;
            }
            set
            {
                m_strSpPurpose = value;
            }
        }
        private string m_strFunction;       //Function
        public string Function     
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
