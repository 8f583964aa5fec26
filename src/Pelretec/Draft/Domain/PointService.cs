/*
 * Resolves a single location for a model object so drafting code has a point to anchor to.
 */
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Draft.Domain
{
    class PointService
    {
        /// <summary>
        /// Objects that are not design objects give the origin. Components with indexed points
        /// return the point at nppt, falling back to index 0 and then to index 1 when that one is
        /// missing. Other design objects return GetPos(). Indexes below 1 become 0, so -3 and 0
        /// both ask for point 0 first.
        /// </summary>
        public static GePoint3d GetPoint(NodeObject obj, int nppt)
        {
            var design = obj as DesignNodeObject;
            if (design != null)
            {
                int nPt = nppt;
                if (nPt < 1)
                    nPt = 0;
                GePoint3d result = GePoint3d.Origin;
                //处理多种类型
                if (design is IPPointComponent)
                {
                    var cmpPPoint = design as IPPointComponent;
                    GmPPoint ppt = cmpPPoint.GetPoint(nPt);
                    if (ppt == null)
                    {
                        ppt = cmpPPoint.GetPoint(0);
                        if (ppt == null)
                        {
                            ppt = cmpPPoint.GetPoint(1);
                        }
                    }
                    result = ppt.Axis.Location;
                }
                else
                {
                    result = design.GetPos();
                }
                return result;
            }
            else
            {
                return GePoint3d.Origin;
            }
        }
    }
}
