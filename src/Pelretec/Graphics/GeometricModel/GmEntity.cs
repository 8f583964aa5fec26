/*
 * Abstract base for geometric model entities that holds a line weight, a color and an IsPlus sign
 * flag. Transform forwards to the abstract TransformBy, which each subclass implements for its own
 * geometry. Equality compares only IsPlus, and the hash code comes only from the runtime type.
 */
using System.ComponentModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;


namespace Pelretec.Graphics.GeometricModel
{
    public abstract class GmEntity
    {
        Pelretec.Graphics.Interface.DatabaseServices.LineWeight m_eLineWeight;
        private bool m_isPlus=true;
        /// <summary>
        /// Each entity gets its own white, by-layer Color instance.
        /// </summary>
        private Color m_Color = new Color(255, 255, 255, ColorMethod.ByLayer);

        protected internal GmEntity()
        {
            MyLineWeight = LineWeight.LnWtByLayer;
        }
        public void Transform(GeTransformation3d trsf)
        {
            TransformBy (trsf);
        }

        public object Clone()
        {
            // MemberwiseClone is shallow, so reference-type fields such as the Color instance end
            // up shared by the original and the clone.
            return MemberwiseClone();
        }
        [Browsable(false)]
        public LineWeight MyLineWeight
        {
            get { return m_eLineWeight; }
            set { m_eLineWeight = value; }
        }

        [Browsable(false)]
        public virtual Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public GeGeneralCoordinateSystem3d Ecs
        {
            // The entity system is always the world system, whatever transforms have been applied.
            get { return GeGeneralCoordinateSystem3d.WCS; }
        }

        public bool IsPlus
        {
            get { return m_isPlus; }
            set { m_isPlus = value; }
        }


        public override bool Equals(object obj)
        {
            GmEntity gmDraw = obj as GmEntity;
            if (gmDraw == null)
                return false;
            else
            {
                // Only the sign flag takes part here; subclasses add their own checks before
                // falling back to this comparison.
                return m_isPlus==gmDraw.m_isPlus;
            }
        }

        public override int GetHashCode()
        {
            return GetType().GetHashCode();
        }

        public abstract void TransformBy(GeTransformation3d form);
    }
}
