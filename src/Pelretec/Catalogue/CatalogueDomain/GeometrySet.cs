/*
 * Catalogue node holding descriptive text for a geometric model set, shown in a property grid
 * through its display attributes. Two static factories produce the same class tagged with
 * different Type codes, GMSE or NGMS. Gtype and Skey are stored but hidden from the grid.
 */
using System;
using System.ComponentModel;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain
{
    [DisplayName("型集（Geometric Model Set）")]
    public class GeometrySet : NodeObject
    {
        /// <summary>
        /// Leaves Type unset; the static factories are what assign a Type code.
        /// </summary>
        public GeometrySet()
        {	
        }

        /// <summary>
        /// Produces a set tagged with Type "GMSE".
        /// </summary>
        static public GeometrySet Create()
        {
            GeometrySet obj = new GeometrySet();
            obj.Type = "GMSE";
            return obj;
        }

        /// <summary>
        /// Produces a set tagged with Type "NGMS"; apart from the tag it is identical to Create's
        /// result.
        /// </summary>
        static public GeometrySet CreateNSet()
        {
            GeometrySet obj = new GeometrySet();
            obj.Type = "NGMS";
            return obj;
        }

        /// <summary>
        /// Backing fields are protected so subclasses overriding the virtual properties can reach
        /// the stored values directly.
        /// </summary>
        protected String m_strDescription;
        protected String m_strFunction;
        protected String m_strGtype;
        protected String m_strPurpose;
        protected String m_strSkey;

        [DisplayName("描述")]
        [Category("属性")]
        [Description("描述")]
        virtual public String Description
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

        [DisplayName("功能")]
        [Category("属性")]
        [Description("功能")]
        virtual public String Function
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

        /// <summary>
        /// Browsable(false) keeps this property out of the property grid while it still remains
        /// readable and writable in code.
        /// </summary>
        [DisplayName("型集类型")]
        [Category("属性")]
        [Browsable(false)]
        [Description("型集类型")]
        virtual public String Gtype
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

        [DisplayName("目的")]
        [Category("属性")]
        [Description("目的")]
        virtual public String Purpose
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

        /// <summary>
        /// Also hidden from the grid; Description, Function and Purpose are the only browsable
        /// properties here.
        /// </summary>
        [DisplayName("符号键")]
        [Category("属性")]
        [Browsable(false)]
        [Description("符号键")]
        virtual public String Skey
        {
            get
            {
                return m_strSkey;
            }
            set
            {
                m_strSkey = value;
            }
        }

    }
}
