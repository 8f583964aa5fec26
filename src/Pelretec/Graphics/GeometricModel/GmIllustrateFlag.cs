/*
 * Base for annotation flags; it holds a normal that defaults to +Z and transforms only that
 * normal, so subclasses call it before transforming their own points.
 */
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.GeometricModel
{
    public  class GmIllustrateFlag : GmPrimitive 
    {
        protected GeDirection3d m_Normal = GeDirection3d.DZ;

        public GeDirection3d Normal
        {
            get { return m_Normal; }
            set { m_Normal = value; }
        }

        public override void TransformBy(GeTransformation3d form)
        {
            m_Normal.Transform(form);
        }
    }
}
