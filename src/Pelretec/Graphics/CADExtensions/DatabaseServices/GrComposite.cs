/*
 * Converts a geometric-model set into a tree of graphics entities and holds the source set and
 * filter it came from. ConvertFrom rejects a null set, a set the filter does not match, or a set
 * with no portions by returning null. Otherwise it walks the portions through ConvertEntityFrom,
 * which sends primitives to ConvertPrimitiveFrom and recurses back into ConvertFrom for nested
 * sets. Portions that convert to null are dropped, so each nested level only holds what survived
 * the filter.
 */
using System;
using Pelretec.Graphics.Interface;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    public class GrComposite : GrEntitySet
    {
        private Pelretec.Graphics.GeometricModel.GmSet m_GeomDefinition = null;
        private Pelretec.Graphics.GeometricModel.IPrimitiveFilter m_EntityFilter = null;

        /// <summary>
        /// Empties Items and records the definition and filter, but converts nothing, so Items
        /// stays empty until something adds to it.
        /// </summary>
        public void Set(Pelretec.Graphics.GeometricModel.GmSet theGeomDefinition,
            Pelretec.Graphics.GeometricModel.IPrimitiveFilter theEntityFilter)
        {
            this.Items.Clear();
            // *** set GrComposite
            this.GeomDefinition = theGeomDefinition;
            this.EntityFilter = theEntityFilter;
        }

        /// <summary>
        /// Hides GrEntitySet.ConvertFrom. Unlike that method, a set with no portions gives null
        /// rather than an empty container, and the result's GeomDefinition and EntityFilter are
        /// left null.
        /// </summary>
        public static new GrComposite ConvertFrom(
            Pelretec.Graphics.GeometricModel.GmSet theGeomDefinition,
            Pelretec.Graphics.GeometricModel.IPrimitiveFilter theEntityFilter)
        {
            if (theGeomDefinition == null)
                return null;
            if (theEntityFilter != null && !theEntityFilter.IsMatchedBy(theGeomDefinition))
                return null;
            // A nested set with zero portions comes back as null here, so the caller's null check
            // below drops it instead of adding an empty composite.
            if (theGeomDefinition.Portions.Count < 1)
                return null;

            GrComposite newObj = new GrComposite();

            IGrEntity grEnt;
            foreach (Pelretec.Graphics.GeometricModel.GmEntity aGmEnt in theGeomDefinition.Portions)
            {
                // Each portion gets the same filter, so the match test is applied again at every
                // nesting level.
                grEnt = ConvertEntityFrom(aGmEnt, theEntityFilter);
                if (grEnt != null)
                    newObj.Items.Add(grEnt);
            }

            return newObj;
        }

        private static IGrEntity ConvertEntityFrom(
            Pelretec.Graphics.GeometricModel.GmEntity aGmEntity,
            Pelretec.Graphics.GeometricModel.IPrimitiveFilter theEntityFilter)
        {
            if (aGmEntity == null)
                return null;

            Pelretec.Graphics.GeometricModel.GmPrimitive aPrimitive = aGmEntity as Pelretec.Graphics.GeometricModel.GmPrimitive;
            if (aPrimitive != null)
                return ConvertPrimitiveFrom(aPrimitive, theEntityFilter);

            Pelretec.Graphics.GeometricModel.GmSet aSet = aGmEntity as Pelretec.Graphics.GeometricModel.GmSet;
            if (aSet != null)
                return ConvertFrom(aSet, theEntityFilter);

            // Entities that are neither primitives nor sets are discarded.
            return null;
        }

        private static IGrEntity ConvertPrimitiveFrom(
            Pelretec.Graphics.GeometricModel.GmPrimitive aGmPrimitive,
            Pelretec.Graphics.GeometricModel.IPrimitiveFilter thePrimitiveFilter)
        {
            // Bodies go through GrBody.DeeplyConvertFrom and every other primitive through
            // GrEntity.ConvertNonBodyPrimitiveFrom, and both receive the same filter.
            Pelretec.Graphics.GeometricModel.GmBody aBody = aGmPrimitive as Pelretec.Graphics.GeometricModel.GmBody;
            if (aBody != null)
                return GrBody.DeeplyConvertFrom(aBody, thePrimitiveFilter);
            else
                return GrEntity.ConvertNonBodyPrimitiveFrom(aGmPrimitive, thePrimitiveFilter);
        }

        public Pelretec.Graphics.GeometricModel.GmSet GeomDefinition
        {
            get { return m_GeomDefinition; }
            set { m_GeomDefinition = value; }
        }

        public Pelretec.Graphics.GeometricModel.IPrimitiveFilter EntityFilter
        {
            get { return m_EntityFilter; }
            set { m_EntityFilter = value; }
        }
    }
}
