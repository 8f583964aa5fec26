/*
 * Dimensions a branch head or tail to the centre of the tee or cross it connects to, when the
 * layer spec asks for tee-centre dimensions. Only the IsoPipeComponent overload does any work; the
 * DesignComponent overload always returns false.
 */
using System;
using System.Collections.Generic;
using Pelretec.Design;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork;
using Pelretec.Draft.Specification;
using Pelretec.Draft.Isometric;

namespace Pelretec.Draft.Transaction
{
    public class BranchEndDimensionStrategy : IIsoDimensionStrategy
    {
        /// <summary>
        /// Layer spec given at construction; only its TeeDimensionType is read.
        /// </summary>
        private IsoDimensionLayerSpec m_DimSpec;

        public BranchEndDimensionStrategy(IsoDimensionLayerSpec dimSpec)
        {
            m_DimSpec = dimSpec;
        }
        #region IIsoDimensionStrategy 成员

        public virtual bool Perform(DesignComponent comp, DimensionPointContainer container, IList<Graphics.GeometricModel.GmPPoint> realPoints, IList<Graphics.GeometricProcessor.GePoint3d> dimPoints)
        {
            return false;
        }

        public virtual bool Perform(IsoPipeComponent comp, DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            string type = comp.Type.ToUpper();
            switch (type)
            {
                case "BRANCHHEAD":
                case "BRANCHTAIL":
                    // Any other tee setting, or a connection that is not a tee or cross, returns
                    // false so later strategies handle the component.
                    if (m_DimSpec.TeeDimensionType == TeeDimensionType.DimensionTeeCenter)
                    {
                        IsoPipeComponentWithTube currentIso = comp as IsoPipeComponentWithTube;
                        if (currentIso.Connect != null)
                        {
                            IsoPipeComponentWithTube connectComp = currentIso.Connect as IsoPipeComponentWithTube;
                            if (connectComp != null)
                            {
                                if (connectComp.Type == PdmsTypeManager.TEE || connectComp.Type == PdmsTypeManager.CROS)
                                {
                                    // Adds the connected fitting's virtual point 0 with its model
                                    // point 0, so the branch end's dimension runs to that
                                    // fitting's point.
                                    container.AddContinue(connectComp.GetVirtualPoint(0).Axis.Location, connectComp.GetPoint(0).Axis.Location);
                                    // A head whose tube is valid also marks the next point added
                                    // to the string as hidden.
                                    if (type == "BRANCHHEAD" && currentIso.Tube.IsValide()) 
                                        container.HideNextPoint();
                                    return true;
                                }
                            }
                        }                           
                    }
                    return false;
            }
            return false;
        }

        #endregion
    }
}
