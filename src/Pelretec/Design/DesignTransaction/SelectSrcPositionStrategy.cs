/*
 * Gives a source point and a default direction for the node being positioned. KeyPointStrategy
 * uses one of the component's numbered points when possible. BoundPointStrategy hands the point
 * choice to a RefrenceMethod using the reversed direction.
 */
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.Pipe;

namespace Pelretec.Design.DesignTransaction
{
    public abstract class SelectSrcPositionStrategy
    {
        public abstract GePoint3d GetSrcPoint(DesignNodeObject srcNode, GeDirection3d dir, RefrenceMethod method);
        public abstract GeDirection3d GetDirection(DesignNodeObject srcNode);
    }

    public class KeyPointStrategy : SelectSrcPositionStrategy
    {
        /// <summary>
        /// Index of the component point to use; -1 by default.
        /// </summary>
        int m_nIndex = -1;
        public KeyPointStrategy(int nIndex)
        {
            m_nIndex = nIndex;
        }
        /// <summary>
        /// An index above zero on an IPPointComponent yields that point's axis location; an index
        /// of 0 or less, or another node type, falls back to GetPos.
        /// </summary>
        public override GePoint3d GetSrcPoint(DesignNodeObject srcNode, GeDirection3d dir, RefrenceMethod method)
        {
            if ( m_nIndex >0 && srcNode is IPPointComponent)
            {
                Pelretec.Graphics.GeometricModel.GmPPoint comPoint = (srcNode as IPPointComponent).GetPoint(m_nIndex);
                return comPoint.Axis.Location;
            }
            return srcNode.GetPos();
        }

        /// <summary>
        /// Returns the reverse of the key point's axis direction, so the default faces into the
        /// point; nodes without points get +Z.
        /// </summary>
        public override GeDirection3d GetDirection(DesignNodeObject srcNode)
        {
            if (srcNode is IPPointComponent)
            {
                Pelretec.Graphics.GeometricModel.GmPPoint comPoint = (srcNode as IPPointComponent).GetPoint(m_nIndex);
                return - comPoint.Axis.Direction;

            }
            return GeDirection3d.DZ;
        }
    }

    public class BoundPointStrategy : SelectSrcPositionStrategy
    {
        public override GePoint3d GetSrcPoint(DesignNodeObject srcNode, GeDirection3d dir, RefrenceMethod method)
        {
            // The direction is negated before GetPoint: for dir = +Z the method receives -Z, so
            // the source bound is taken on the side facing the reference.
            return method.GetPoint(srcNode, - dir);
        }

        public override GeDirection3d GetDirection(DesignNodeObject srcNode)
        {
            return GeDirection3d.DZ;
        }
    }

}
