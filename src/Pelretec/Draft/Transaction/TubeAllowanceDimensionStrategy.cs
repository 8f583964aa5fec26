/*
 * Rule that never handles a component. Both overloads report false for every input and never touch
 * the container or read the point lists.
 */
using System.Collections.Generic;
using Pelretec.Draft.Isometric;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork;
using Pelretec.Design;

namespace Pelretec.Draft.Transaction
{
    internal class TubeAllowanceDimensionStrategy : IIsoDimensionStrategy
    {
        #region IIsoDimensionStrategy 成员

        /**
		 * 对于TUBE，总是标注，跳过该方法
		*/

        public virtual bool Perform(Pelretec.Design.DesignComponent comp,
            DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            // All arguments are ignored, so null or empty lists make no difference here.
            return false;
        }

        public virtual bool Perform(IsoPipeComponent comp,
            DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            return false;
        }
        #endregion
    }
}
