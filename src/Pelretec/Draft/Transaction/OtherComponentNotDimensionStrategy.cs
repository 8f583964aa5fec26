/*
 * Fallback dimension rule for component types with no dedicated handling, in a design overload and
 * an isometric overload. The listed types report false at once. ATTA and WELD add nothing and call
 * HideNextPoint. Every other type passes the point pair at index 1 to AddContinue, starts a new
 * container, and then adds the pair at index 2, so the component breaks the run.
 */
using System;
using System.Collections.Generic;
using Pelretec.Draft.Isometric;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork;
using Pelretec.Design;
namespace Pelretec.Draft.Transaction
{
    internal class OtherComponentNotDimensionStrategy : IIsoDimensionStrategy
    {
        #region IIsoDimensionStrategy 成员

        /**
		 * 对于BEND-ELBO-TEE-TESO-CROS-FLAN-FTUB元件不执行该规则，此种元件应该采用各自的规则
		 * 此外，不处理ATTA-WELD元件，直接隐藏后续
		 * 对于其它类型的元件，下标0，元件原点；下标1，元件中心位置；下标2，元件End Point位置
		*/

        public virtual bool Perform(Pelretec.Design.DesignComponent comp,
            DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            string type = comp.Type.ToUpper();
            switch (type)
            {
                // Declined types report false and leave the container untouched. VALV and INST are
                // declined here, but in the isometric overload below they reach the generic
                // three-step path.
                case "TUBE":
                case "BRANCHHEAD":
                case "BRANCHTAIL":
                case "ELBO":
                case "BEND":
                case "FLAN":
                case "GASK":
                case "VALV":
                case "INST":
                case "TEE":
                case "TESO":
                case "CROS":
                    return false;
                case "ATTA":
                case "WELD":
                    container.HideNextPoint();
                    return true;
            }
            // Only types not listed in the switch reach this point. For any such type, both
            // realPoints and dimPoints must hold entries at index 1 and index 2.
            container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
            container.StartNewContainer();
            container.AddContinue(dimPoints[2], realPoints[2].Axis.Location);
            return true;
        }

        public virtual bool Perform(IsoPipeComponent comp,
            DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            string type = comp.Type.ToUpper();
            switch (type)
            {
                case "TUBE":
                case "BRANCHHEAD":
                case "BRANCHTAIL":
                case "ELBO":
                case "BEND":
                case "FLAN":
                case "GASK":
                case "TEE":
                case "TESO":
                case "CROS":
                    return false;
                case "ATTA":
                case "WELD":
                    container.HideNextPoint();
                    return true;
            }
            container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
            container.StartNewContainer();
            container.AddContinue(dimPoints[2], realPoints[2].Axis.Location);
            return true;
        }
        #endregion
    }
}
