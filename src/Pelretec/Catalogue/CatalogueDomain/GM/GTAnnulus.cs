/*
 * Holds the text fields of an annulus body record as plain strings, with a virtual get/set
 * property over each protected field and a Type property that reports a fixed code. No property
 * parses, checks or converts its value, so null, empty and malformed text are kept exactly as
 * given, and any meaning is left to the code that reads them. Subclasses can override any
 * accessor, since each one is virtual.
 */
using System;


namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// GTAnnulus实体
    /// </summary>
    public class GTAnnulus : GTBody
    {

        /// <summary>
        /// The D-prefixed and P-prefixed fields come in parallel sets (radius, width, x, y); only
        /// the P set also carries an angle and an axis.
        /// </summary>
        protected String m_strDradius;
        protected String m_strDwidth;
        protected String m_strDx;
        protected String m_strDy;
        /// <summary>
        /// Pangle and Plaxis have no D-prefixed counterpart, so code that copies one set onto the
        /// other has nothing to pair them with.
        /// </summary>
        protected String m_strPangle;
        protected String m_strPlaxis;
        protected String m_strPradius;
        protected String m_strPwidth;
        protected String m_strPx;
        protected String m_strPy;




        /// <summary>
        /// Leaves every field null; nothing has a value until the matching property is assigned.
        /// </summary>
        public GTAnnulus()
        {
        }


        /// <summary>
        /// Each accessor below reads or writes its field directly, with no change notification or
        /// side effect, and a value set is returned unchanged by the next get.
        /// </summary>
        virtual public String Dradius
        {
            get
            {
                return m_strDradius;
            }
            set
            {
                m_strDradius = value;
            }
        }

        virtual public String Dwidth
        {
            get
            {
                return m_strDwidth;
            }
            set
            {
                m_strDwidth = value;
            }
        }

        virtual public String Dx
        {
            get
            {
                return m_strDx;
            }
            set
            {
                m_strDx = value;
            }
        }

        virtual public String Dy
        {
            get
            {
                return m_strDy;
            }
            set
            {
                m_strDy = value;
            }
        }

        virtual public String Pangle
        {
            get
            {
                return m_strPangle;
            }
            set
            {
                m_strPangle = value;
            }
        }

        virtual public String Plaxis
        {
            get
            {
                return m_strPlaxis;
            }
            set
            {
                m_strPlaxis = value;
            }
        }

        virtual public String Pradius
        {
            get
            {
                return m_strPradius;
            }
            set
            {
                m_strPradius = value;
            }
        }

        virtual public String Pwidth
        {
            get
            {
                return m_strPwidth;
            }
            set
            {
                m_strPwidth = value;
            }
        }

        virtual public String Px
        {
            get
            {
                return m_strPx;
            }
            set
            {
                m_strPx = value;
            }
        }

        virtual public String Py
        {
            get
            {
                return m_strPy;
            }
            set
            {
                m_strPy = value;
            }
        }

        /// <summary>
        /// The type code is always "SANN" and the setter ignores its value, so stored data cannot
        /// change it.
        /// </summary>
        public override string Type
        {
            get
            {
                return "SANN";
            }
            // The setter has to exist to override a settable base property; the value passed in is
            // dropped and no field is written.
            set
            {
            }
        }

    }
}
