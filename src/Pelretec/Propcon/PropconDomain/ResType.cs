/*
 * Holds four identifiers for a node: two int values, CAESARIIID1 and CAESARIIID2, and two short
 * values, ID1 and ID2. Each is a plain virtual property over a protected field that starts at
 * zero.
 */
using System.Drawing.Design;
using System.Xml.Serialization;
using Pelretec.PropertyEditor.Attributes;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Propcon.PropconDomain {
    public class ResType : NodeObject {
        protected int m_nCAESARIIID1;
        protected int m_nCAESARIIID2;
        protected short m_shortID1;
        protected short m_shortID2;
        public ResType() {
        }
        public virtual int CAESARIIID1 {
            get {
                return m_nCAESARIIID1;
            }
            set {
                m_nCAESARIIID1 = value;
            }
        }
        public virtual int CAESARIIID2 {
            get {
                return m_nCAESARIIID2;
            }
            set {
                m_nCAESARIIID2 = value;
            }
        }
        /// <summary>
        /// ID1 and ID2 are short, so only values from -32768 to 32767 fit, and a caller converting
        /// from int must narrow explicitly.
        /// </summary>
        public virtual short ID1 {
            get {
                return m_shortID1;
            }
            set {
                m_shortID1 = value;
            }
        }
        public virtual short ID2 {
            get {
                return m_shortID2;
            }
            set {
                m_shortID2 = value;
            }
        }
    }
}
