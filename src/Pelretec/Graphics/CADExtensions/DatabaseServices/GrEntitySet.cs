/*
 * Concrete entity collection backed by a list, with a conversion from a geometric-model set.
 * ConvertFrom turns each portion of the set through GrEntity.ConvertFrom and keeps the non-null
 * results, so an empty set yields an empty GrEntitySet rather than null. AddToBlock flattens
 * nested sets into their wrapped entities through UnderlingEntities and adds those directly,
 * instead of calling AddToBlock on each item.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    public class GrEntitySet : GrEntityCollection
    {
        /// <summary>
        /// Runs the two-argument overload with no filter, so only the null check can reject the
        /// set.
        /// </summary>
        static public GrEntitySet ConvertFrom(Pelretec.Graphics.GeometricModel.GmSet aGmSet)
        {
            return ConvertFrom(aGmSet, null);
        }

        static public GrEntitySet ConvertFrom(
            Pelretec.Graphics.GeometricModel.GmSet aGmSet, Pelretec.Graphics.GeometricModel.IPrimitiveFilter theEntityFilter)
        {
            if (aGmSet == null)
                return null;
            // A non-matching set is rejected as a whole before any portion is converted.
            if (theEntityFilter != null && !theEntityFilter.IsMatchedBy(aGmSet))
                return null;

            GrEntitySet newObj = new GrEntitySet();

            IGrEntity grEnt;
            foreach (Pelretec.Graphics.GeometricModel.GmEntity aGmEnt in aGmSet.Portions)
            {
                grEnt = Pelretec.Graphics.CADExtensions.DatabaseServices.GrEntity.ConvertFrom(aGmEnt, theEntityFilter);
                if (grEnt != null)
                    newObj.Items.Add(grEnt);
            }

            return newObj;
        }

        #region ICloneable 成员

        /// <summary>
        /// Builds a plain GrEntitySet even when called on a GrComposite, so GeomDefinition and
        /// EntityFilter are not carried over. An item whose Clone is not an IGrEntity becomes a
        /// null entry because of the as cast.
        /// </summary>
        public override object Clone()
        {
            GrEntitySet newObj = new GrEntitySet();

            foreach (IGrEntity anItem in Items)
                newObj.Items.Add(anItem.Clone() as IGrEntity);

            return newObj;
        }

        #endregion

        #region IEntity 成员

        public override IObjectId AddToBlock(IObjectId blk)
        {
            // Items that are neither GrEntity nor GrEntitySet are left out of the flattened list,
            // so they are not added to the block.
            List<IEntity> entities = UnderlingEntities;
            if (entities != null)
                foreach (IEntity anItem in entities)
                    if (anItem != null)
                        anItem.AddToBlock(blk);

            return null;
        }

        /// <summary>
        /// Recursively flattens the tree: a GrEntity contributes its WrappedEntity and a
        /// GrEntitySet, including a GrComposite, contributes its own flattened list. For example,
        /// [a, {b, c}] gives [a.Wrapped, b.Wrapped, c.Wrapped].
        /// </summary>
        internal List<IEntity> UnderlingEntities
        {
            get
            {
                List<IEntity> entities = new List<IEntity>();
                GrEntity entity = null;
                GrEntitySet subset = null;
                foreach (IGrEntity anItem in Items)
                {
                    entity = anItem as GrEntity;
                    if (entity != null)
                        entities.Add(entity.WrappedEntity);
                    else
                    {
                        subset = anItem as GrEntitySet;
                        if (subset != null)
                            entities.AddRange(subset.UnderlingEntities);
                    }
                }
                return entities;
            }
        }
        #endregion

        #region IGrEntitySet Members

        public override IList<IGrEntity> Items
        {
            get
            {
                return m_Items;
            }
        }

        /// <summary>
        /// Created with the object and never reassigned, so Items is never null here and the base
        /// class's null checks do not trigger.
        /// </summary>
        private IList<IGrEntity> m_Items = new List<IGrEntity>();

        #endregion
    }
}
