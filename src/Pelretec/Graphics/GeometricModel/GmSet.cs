using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.GeometricModel
{
    /// <summary>
    /// An ordered set of geometric model entities (primitives or nested sets) that is drawn,
    /// filtered and transformed as one. Portions may hold null entries; they are skipped.
    /// </summary>
    public class GmSet : GmEntity
    {
        private IList<GmEntity> m_Portions = new List<GmEntity>();

        public GmSet()
        {
        }

        public IList<GmEntity> Portions
        {
            get { return m_Portions; }
        }

        public void Add(GmEntity entity)
        {
            m_Portions.Add(entity);
        }

        /// <summary>
        /// Equal when the portions are equal pair by pair in the same order and the base flag
        /// matches.
        /// </summary>
        public override bool Equals(object obj)
        {
            GmSet aSet = obj as GmSet;
            if (aSet == null)
                return false;
            int iLen = m_Portions.Count;
            if (iLen != aSet.m_Portions.Count)
                return false;
            for (int i = 0; i < iLen; i++)
            {
                if (!object.Equals(m_Portions[i], aSet.m_Portions[i]))
                    return false;
            }
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Transforms every portion with the same transformation.
        /// </summary>
        public override void TransformBy(GeTransformation3d form)
        {
            foreach (GmEntity aPortion in m_Portions)
            {
                if (aPortion != null)
                    aPortion.TransformBy(form);
            }
        }
    }
}
