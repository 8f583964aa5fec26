/*
 * Structural joint that adds only a Date string to StructJoint and reports the fixed type code
 * SELJ; assigning Type has no effect.
 */
using System.Xml.Serialization;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.PropertyEditor.Attributes;

namespace Pelretec.Design.StructDomain
{
    public class SectionLinearJoint : StructJoint
    {
        protected string m_strDate;

        public SectionLinearJoint()
        {
        }

        public override string Type
        {
            get { return "SELJ"; }
            set { }
        }

        public virtual string Date
        {
            get { return m_strDate; }
            set { m_strDate = value; }
        }
    }
}
