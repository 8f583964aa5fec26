/*
 * Holds the attributes of a bolt set catalogue node as read/write properties. Each property is a
 * thin virtual wrapper over a protected field and carries a bilingual display name for a property
 * grid. Nothing is validated, converted or derived: a setter stores its value as given and the
 * getter returns it unchanged. The constructor assigns nothing, so every text field starts null
 * and Noff starts at zero. Subclasses can reach the fields directly or override any property.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;
using Pelretec.PropertyEditor.Attributes;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Catalogue.CatalogueDomain {
    /// <summary>
    /// BSET 属性名：Bolt Set
    /// </summary>
    [DisplayName("螺栓集（Bolt Set）")]
    public class BoltSet : NodeObject {
        /// <summary>
        /// Diameter and thickness are kept as text rather than numbers, so whatever the caller
        /// supplies is stored verbatim and any code that needs a number has to parse it itself.
        /// </summary>
        protected String m_strBdiameter;
        protected String m_strBthkness;
        protected String m_strBtype;
        protected String m_strDescription;
        protected String m_strFunction;
        protected String m_strGtype;
        /// <summary>
        /// Noff is the only numeric field, and its default of 0 cannot be told apart from an
        /// explicit zero.
        /// </summary>
        protected double m_dbNoff;
        protected String m_strPurpose;
        /// <summary>
        /// Leaves every field at its default, so no property has to be set before the object is
        /// used.
        /// </summary>
        public BoltSet() {
        }
        /// <summary>
        /// 属性名：Diameter
        /// </summary>
        [DisplayName("直径\nDiameter")]
        public virtual String Bdiameter {
            get {
                return this.m_strBdiameter;
            }
            set {
                m_strBdiameter = value;
            }
        }
        /// <summary>
        /// 属性名：Thickness
        /// </summary>
        [DisplayName("厚度\nThickness")]
        public virtual String Bthkness {
            get {
                return this.m_strBthkness;
            }
            set {
                m_strBthkness = value;
            }
        }
        /// <summary>
        /// 属性名：Bolt Type
        /// </summary>
        [DisplayName("螺栓类型\nBolt Type")]
        public virtual String Btype {
            get {
                return this.m_strBtype;
            }
            set {
                m_strBtype = value;
            }
        }
        /// <summary>
        /// 属性名：Description
        /// </summary>
        [DisplayName("描述\nDescription")]
        public virtual String Description {
            get {
                return this.m_strDescription;
            }
            set {
                m_strDescription = value;
            }
        }
        /// <summary>
        /// 属性名：Function
        /// </summary>
        [DisplayName("功能\nFunction")]
        public virtual String Function {
            get {
                return this.m_strFunction;
            }
            set {
                m_strFunction = value;
            }
        }
        /// <summary>
        /// 属性名：Generic Type
        /// </summary>
        [DisplayName("属型\nGeneric Type")]
        public virtual String Gtype {
            get {
                return this.m_strGtype;
            }
            set {
                m_strGtype = value;
            }
        }
        /// <summary>
        /// Noff carries no DisplayName attribute, so a property grid lists it under its own name,
        /// Noff.
        /// </summary>
        public virtual double Noff {
            get {
                return this.m_dbNoff;
            }
            set {
                m_dbNoff = value;
            }
        }
        /// <summary>
        /// 属性名：Purpose
        /// </summary>
        [DisplayName("目的\nPurpose")]
        public virtual String Purpose {
            get {
                return this.m_strPurpose;
            }
            set {
                m_strPurpose = value;
            }
        }
    }
}
