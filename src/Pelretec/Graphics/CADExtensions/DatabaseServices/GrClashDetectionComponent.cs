/*
 * Converts a geometric model set into a flat list of solids used for clash checks, then forwards
 * entity operations to those solids. The constructor walks the set recursively and turns each body
 * into one solid, uniting a body's accepted children into it. Every later operation loops over
 * HardObstructions: transform, visibility, color, design data, insertion, deletion, disposal,
 * extents and interference. Reads that need one value take it from the first solid or combine all
 * of them.
 */
using System.Collections.Generic;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.CadFacade;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    public class GrClashDetectionComponent : GrEntityCollection
    {
        /// <summary>
        /// This list is the only content of the collection and the source for every member below.
        /// The shown code only reads it or appends to it.
        /// </summary>
        private IList<GrSolid3d> m_HardObstructions = new List<GrSolid3d>();

        /// <summary>
        /// Used by Clone to get an empty component, which is then filled with cloned solids.
        /// </summary>
        private GrClashDetectionComponent()
        { }


		public GrClashDetectionComponent(GmSet theGmSet, IPrimitiveFilter thePrimitiveFilter)
		{
			// Top-level bodies are not combined with each other, and each becomes a separate
			// solid. Only the children of a single body are united, inside CreateBody.
			CreateWithoutBoolOperations(theGmSet, thePrimitiveFilter);
		}

        public override IList<IGrEntity> Items
        {
            get
            {
                // The solids are copied into a fresh list, so edits to the result do not reach
                // HardObstructions.
                List<IGrEntity> ret = new List<IGrEntity>();

                foreach (IGrEntity aEntity in HardObstructions)
                {
                    ret.Add(aEntity);
                }

                return ret;
            }

        }

        public override object Clone()
        {
            GrClashDetectionComponent aClone = new GrClashDetectionComponent();

            foreach (IGrEntity aEntity in HardObstructions)
            {
                // Each solid is cloned, so the copy and the original do not share solids.
                aClone.HardObstructions.Add(aEntity.Clone() as GrSolid3d);
            }

            return aClone;
        }


        public override IObjectId AddToBlock(IObjectId blk)
        {
            if (this.HardObstructions != null)
            {
                foreach (GrSolid3d obstruction in this.HardObstructions)
                {
                    if (obstruction != null)
                    {
                        obstruction.AddToBlock(blk);
                    }
                }

            }

            // The solids are inserted one by one, so there is no single id to return.
            return null;
        }

        public override IObjectId AddToModelSpace()
        {
            if (this.HardObstructions != null)
            {
                foreach (IGrEntity obstruction in this.HardObstructions)
                {
                    if (obstruction != null)
                    {
                        obstruction.AddToModelSpace();
                    }
                }
            }

            return null;
        }

        public override bool Visible
        {
            set
            {
                if (this.HardObstructions != null)
                {
                    foreach (IGrEntity aEntity in this.HardObstructions)
                    {
                        aEntity.Visible = value;
                    }
                }

            }
            get
            {
                // Visibility is read from the first solid only. An empty component reports false.
                bool ret = false;
                if (this.HardObstructions != null)
                {
                    foreach (IGrEntity aEntity in this.HardObstructions)
                    {
                        ret = aEntity.Visible;

                        break;
                    }
                }

                return ret;
            }
        }

        public override void Delete()
        {
            if (this.HardObstructions != null)
            {
                foreach (IGrEntity aEntity in this.HardObstructions)
                {
                    aEntity.Delete();
                }
            }
        }

        public override void Dispose()
        {
            if (this.HardObstructions != null)
            {
                foreach (IGrEntity aEntity in this.HardObstructions)
                {
                    aEntity.Dispose();
                }
            }
        }

        public override string GetId()
        {
            // The id is the member ids joined in list order: members with ids "A" and "B" give
            // "AB". With no members it stays empty.
            string ret = "";

            foreach (IGrEntity aEntity in this.HardObstructions)
            {
                ret += aEntity.GetId();
            }

            return ret;
        }


        public override bool IsEqual(IGrEntity otherEnt)
        {
            bool ret = false;

            // For a GrEntity, equality means that any one member equals it. Any other entity is
            // compared by id, so it matches only if its id equals the joined member ids.
            if (otherEnt is GrEntity)
            {
                foreach (IGrEntity aEntity in this.HardObstructions)
                {
                    if (aEntity.IsEqual(otherEnt))
                    {
                        ret = true;

                        break;
                    }
                }

                return ret;

            }

            else
            {
                return GetId() == otherEnt.GetId();
            }
        }


        public override void Transform(GeTransformation3d trsf)
        {
            if (this.HardObstructions != null)
            {
                foreach (GrSolid3d hardObstruction in this.HardObstructions)
                {
                    hardObstruction.Transform(trsf);
                }

            }
        }

        public override IDesignComponentData DesignData
        {
            get
            {
                // The getter reads only the first solid, while the setter writes to all of them.
                // After a set, both therefore agree.
                if (this.HardObstructions.Count > 0)
                {
                    return this.HardObstructions[0].DesignData;
                }

                return null;

            }
            set
            {
                if (this.HardObstructions != null)
                {
                    foreach (GrSolid3d hardObstruction in this.HardObstructions)
                    {
                        hardObstruction.DesignData = value;
                    }

                }
            }
        }

        public override Color Color
        {
            set
            {

                if (this.HardObstructions != null)
                {
                    foreach (GrSolid3d hardObstruction in this.HardObstructions)
                    {
                        hardObstruction.Color = value;
                    }
                }

            }
        }


        public override void GetBoundClipPlanes(GeVector3d normal, out GePlane front, out GePlane back)
        {
            GrEntityUtility.GetBoundClipPlanes(this, normal, out front, out back);
        }

        public override bool CheckInterference(IGrEntity otherSolid)
        {
            bool ret = false;

            // The loop stops at the first solid that interferes. An empty component reports no
            // interference.
            foreach (IGrEntity aEntity in this.HardObstructions)
            {
                if (aEntity.CheckInterference(otherSolid))
                {
                    ret = true;

                    break;
                }
            }

            return ret;

        }

        public override GeExtents3d GeomExtents
        {
            get
            {
                // The extents start empty and grow to enclose each solid. With no solids the empty
                // extents are returned.
                GeExtents3d extNone = GeExtents3d.Empty;

                foreach (GrSolid3d aEntity in this.HardObstructions)
                {
                    extNone.Add(aEntity.GeomExtents);
                }

                return extNone;

            }
        }



        private static GrPrimitiveSolid3d CreateBody(GmBody gm, IPrimitiveFilter thePrimitiveFilter)
        {
            // A body rejected by the filter is dropped together with all its descendants, because
            // recursion stops here. A null filter accepts every body.
            if (thePrimitiveFilter != null && !thePrimitiveFilter.IsMatchedBy(gm))
                return null;

            // If no raw solid can be made for this body, its children are skipped as well.
            GrPrimitiveSolid3d ret = GrPrimitiveSolid3d.CreateRawForm(gm);
            if (ret == null)
                return null;
			ret.UpdateRepresentationOnDataChanged();

            if (gm.HasChildren)
            {
                GrPrimitiveSolid3d grSolid1;
                foreach (GmBody subGm in gm.Children)
                {
                    grSolid1 = CreateBody(subGm, thePrimitiveFilter);

                    if (grSolid1 != null)
                    {
                        // Each accepted child already contains its own merged descendants. It is
                        // united into the parent and then disposed, since its shape now lives in
                        // ret. For a body with children C1 and C2, where C2 is rejected, the
                        // result is body ∪ C1.
                        ret.BooleanOperation(GeBooleanOperationType.Union, grSolid1);
                        grSolid1.Dispose();
                    }
                }
            }

            return ret;
        }


		private void CreateWithoutBoolOperations(GmSet geom, IPrimitiveFilter aPrimitiveFilter)
		{
			foreach (GmEntity theGmEntity in geom.Portions)
			{
				// Nested sets are flattened recursively. Portions that are neither a GmSet nor a
				// GmBody are ignored.
				var groupItem = theGmEntity as GmSet;
				if (groupItem != null)
				{
					this.CreateWithoutBoolOperations(groupItem, aPrimitiveFilter);
				}
				else
				{
					var gmBody = theGmEntity as GmBody;

					if (gmBody != null)
					{
						var modelElement = CreateBody(gmBody, aPrimitiveFilter);

						if (modelElement != null)
						{
							this.HardObstructions.Add(modelElement);
						}
					}
				}
			}
		}

        public IList<GrSolid3d> HardObstructions
        {
            get
            {
                return m_HardObstructions;
            }
        }
    }

}
