/*
 * Holds two free-text properties of a run node, DATE and Uname. Each is stored verbatim in a
 * protected field that is null until set.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;
using Pelretec.PropertyEditor.Attributes;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Propcon.PropconDomain {
    /// <summary>
    /// SPX 属性名：Run
    /// </summary>
    [DisplayName("运行（Run）")]
    public class Run : NodeObject {
        protected String m_strDATE;
        protected String m_strUname;
        public Run() {
        }
        /// <summary>
        /// 运行应力分析包的日期
        /// </summary>
        [Description("运行应力分析包的日期")]
        [DisplayName("日期\nDate")]
        public virtual String DATE {
            // DATE is a string, so no date format is parsed or enforced, and whatever text is
            // assigned comes back unchanged.
            get {
                return this.m_strDATE;
            }
            set {
                m_strDATE = value;
            }
        }
        /// <summary>
        /// 运行应力分析包的人
        /// </summary>
        [Description("运行应力分析包的人")]
        [DisplayName("运行人\nUser")]
        public virtual String Uname {
            get {
                return this.m_strUname;
            }
            set {
                m_strUname = value;
            }
        }
    }
}
