/*
 * Turns a reference direction into a projection direction and a point on a referenced design node.
 * GetThrough either keeps, reverses or replaces the incoming direction with the world Z axis.
 * GetPoint returns either the node's stored position or a point found through GetBoundPointBy.
 * GetBoundPointBy reads the node's graphic entity from the current document's graphic space.
 */
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.Interface;
using Pelretec.FrameWork;

namespace Pelretec.Design.DesignTransaction
{
    public abstract class RefrenceMethod
    {
        // 参照方向
        public abstract GeDirection3d GetThrough(GeDirection3d dir);
        // 默认位置
        public abstract GePoint3d GetPoint(DesignNodeObject refObj, GeDirection3d dirThrough);
        /// <summary>
        /// Looks up the node's graphic entity by full name and asks it for the pair of clip planes
        /// bounding it along dir. It returns the location of the first (left) plane and discards
        /// the right one. When the document has no graphic space, it falls back to the node's
        /// stored position.
        /// </summary>
        protected GePoint3d GetBoundPointBy(DesignNodeObject node, GeDirection3d dir)
        {
            IGraphicSpace space = Application.DocumentManager.CurrentDocument.GraphicSpace;
            if (space == null)
            {
                return node.GetPos();
            }
            IGrEntity ent = space.GetEntityForElement(node.GetFullName());
            GePlane leftPlane, rightPlane;
            ent.GetBoundClipPlanes((GeVector3d)dir, out leftPlane, out rightPlane);
            // Only the left plane is used, so the result depends on which side the entity reports
            // as left for this dir.
            return leftPlane.Location;
        }
    }

    //1.仅参照构件
    public class OnlyRefrence : RefrenceMethod
    {
        public override GeDirection3d GetThrough(GeDirection3d dir)
        {
            return dir;
        }
        /// <summary>
        /// Ignores dirThrough and returns the node's stored position, so the direction has no
        /// effect on the point.
        /// </summary>
        public override GePoint3d GetPoint(DesignNodeObject refObj, GeDirection3d dirThrough)
        {
            return refObj.GetPos();
        }

    }

    //2.z轴方向投影
    public class OntoRefrence : RefrenceMethod
    {
        public override GeDirection3d GetThrough(GeDirection3d dir)
        {
            // Replaces the incoming direction with +Z whatever is passed, so the projection is
            // always vertical upward.
            return GeDirection3d.DZ;
        }
        public override GePoint3d GetPoint(DesignNodeObject refObj, GeDirection3d dirThrough)
        {
            return GetBoundPointBy(refObj, dirThrough);
        }
    }

    //3.z轴相反方向投影
    public class UnderRefrence : RefrenceMethod
    {
        public override GeDirection3d GetThrough(GeDirection3d dir)
        {
            // Always returns -Z, mirroring OntoRefrence.
            return -GeDirection3d.DZ;
        }
        public override GePoint3d GetPoint(DesignNodeObject refObj, GeDirection3d dirThrough)
        {
            return GetBoundPointBy(refObj, dirThrough);
        }
    }

    //4.参照相反方向投影
    public class InfrontRefrence : RefrenceMethod
    {
        public override GeDirection3d GetThrough(GeDirection3d dir)
        {
            // Returns the reverse of the given direction; for an input of +X the through direction
            // is -X.
            return -dir;
        }
        public override GePoint3d GetPoint(DesignNodeObject refObj, GeDirection3d dirThrough)
        {
            return GetBoundPointBy(refObj, dirThrough);
        }
    }

    //5.参照方向投影
    public class BehindRefrence : RefrenceMethod
    {
        public override GeDirection3d GetThrough(GeDirection3d dir)
        {
            return dir;
        }
        public override GePoint3d GetPoint(DesignNodeObject refObj, GeDirection3d dirThrough)
        {
            return GetBoundPointBy(refObj, dirThrough);
        }
    }

    //6.起点方向
    public class FromRefrence : RefrenceMethod
    {
        public override GeDirection3d GetThrough(GeDirection3d dir)
        {
            return dir;
        }
        public override GePoint3d GetPoint(DesignNodeObject refObj, GeDirection3d dirThrough)
        {
            // Same point rule as OnlyRefrence: the stored position, with dirThrough unused.
            return refObj.GetPos();
        }
    }

    //7.参照相反方向
    public class ToRefrence : RefrenceMethod
    {
        public override GeDirection3d GetThrough(GeDirection3d dir)
        {
            // Reverses the direction but, unlike InfrontRefrence, takes the point from the stored
            // position rather than a bound plane.
            return -dir;
        }
        public override GePoint3d GetPoint(DesignNodeObject refObj, GeDirection3d dirThrough)
        {
            return refObj.GetPos();
        }
    }
}
