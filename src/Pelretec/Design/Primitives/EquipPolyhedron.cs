/*
 * Models an equipment polyhedron primitive whose geometry is held as EquipPoint children grouped
 * under EquipPolygon children, and rewrites those point positions in place when the primitive is
 * mirrored or scaled.
 */
using System;
using System.Xml.Serialization;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.Primitives
{
    public class EquipPolyhedron : DesPrimitive
    {
        public EquipPolyhedron()
        {
        }

        public override string Type
        {
            get { return "POHE"; }
            set { }
        }

        public override void Show(IGraphicSpace space)
        {
            base.Show(space);
        }

        protected override void AdjustForMirror(GeTransformation3d trans, GeTransformation3d oldTrans)
        {
            // Maps each point by oldTrans, then trans, then the inverse of the current transform.
            // Every sub-object of an EquipPolygon must be an EquipPoint, or the foreach cast
            // throws.
            GeTransformation3d equipMat = GetTransform(null).Inverted() * trans * oldTrans;
            foreach (var child in SubObjects)
            {
                if (child is EquipPolygon)
                {
                    foreach (EquipPoint childPoint in child.SubObjects)
                    {
                        childPoint.Pos = equipMat*childPoint.Pos;
                    }
                }
            }
        }

        protected override void ScaleData(GeTransformation3d trans)
        {
            // Points are multiplied by the factor directly, so scaling is about the local origin:
            // a point (2,0,1) with factor 3 becomes (6,0,3).
            double factor = trans.ScaleFactor;
            foreach (var child in SubObjects)
            {
                if (child is EquipPolygon)
                {
                    foreach (var child1 in child.SubObjects)
                    {
                        if (child1 is EquipPoint)
                        {
                            EquipPoint childPoint = child1 as EquipPoint;
                            childPoint.Pos = childPoint.Pos*factor;
                        }
                    }
                }
            }
        }
    }
}
