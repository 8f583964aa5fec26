// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.BlockReference): an
// insert of a block at a position, with a normal, a rotation about it and scale factors, and its
// attributes; these give its block transform.
using System;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class BlockReference : Entity
    {
        ObjectId m_blockTableRecord;
        Point3d m_position;
        Vector3d m_normal = Vector3d.ZAxis;
        double m_rotation;
        Scale3d m_scale = new Scale3d(1);
        AttributeCollection m_attributes;

        public BlockReference(Point3d position, ObjectId blockTableRecord)
        {
            m_attributes = new AttributeCollection(this);
            m_position = position;
            m_blockTableRecord = blockTableRecord;
        }

        protected BlockReference()
        {
            m_attributes = new AttributeCollection(this);
        }

        public ObjectId BlockTableRecord
        {
            get { return m_blockTableRecord; }
            set { m_blockTableRecord = value; }
        }

        public string Name
        {
            get { return m_blockTableRecord.IsNull ? "" : ((SymbolTableRecord)m_blockTableRecord.GetObjectChecked()).Name; }
        }

        public Point3d Position { get { return m_position; } set { m_position = value; } }
        public Vector3d Normal { get { return m_normal; } set { m_normal = value.GetNormal(); } }
        public double Rotation { get { return m_rotation; } set { m_rotation = value; } }
        public Scale3d ScaleFactors { get { return m_scale; } set { m_scale = value; } }
        public AttributeCollection AttributeCollection { get { return m_attributes; } }

        Vector3d BlockOrigin
        {
            get
            {
                BlockTableRecord btr = m_blockTableRecord.Object as BlockTableRecord;
                return btr == null ? new Vector3d() : btr.Origin.GetAsVector();
            }
        }

        /// <summary>From the block's coordinates to world: less the block's origin, scaled, turned about the normal, put in the normal's plane, moved to the position.</summary>
        public Matrix3d BlockTransform
        {
            get
            {
                Matrix3d scale = new Matrix3d(new double[] { m_scale.X, 0, 0, 0, 0, m_scale.Y, 0, 0, 0, 0, m_scale.Z, 0, 0, 0, 0, 1 });
                return Matrix3d.Displacement(m_position.GetAsVector()) * Matrix3d.PlaneToWorld(m_normal)
                    * Matrix3d.Rotation(m_rotation, Vector3d.ZAxis, Point3d.Origin) * scale * Matrix3d.Displacement(-BlockOrigin);
            }
            set
            {
                Matrix3d m = value * Matrix3d.Displacement(BlockOrigin);
                CoordinateSystem3d cs = m.CoordinateSystem3d;
                Vector3d x = cs.Xaxis, y = cs.Yaxis, z = new Vector3d(m[0, 2], m[1, 2], m[2, 2]);
                m_position = cs.Origin;
                m_normal = x.CrossProduct(y).GetNormal();
                m_scale = new Scale3d(x.Length, y.Length, z.Length * Math.Sign(z.DotProduct(m_normal) == 0 ? 1 : z.DotProduct(m_normal)));
                Vector3d ecsX = Matrix3d.PlaneToWorld(m_normal).CoordinateSystem3d.Xaxis;
                m_rotation = ecsX.GetAngleTo(x, m_normal);
            }
        }

        public override Matrix3d CompoundObjectTransform { get { return BlockTransform; } }

        /// <summary>The block's entities' boundaries through the transform.</summary>
        protected internal override Point3d[] GetBoundaryPoints()
        {
            BlockTableRecord btr = m_blockTableRecord.Object as BlockTableRecord;
            if (btr == null)
                return null;
            Point3dCollection points = new Point3dCollection();
            Matrix3d m = BlockTransform;
            foreach (ObjectId id in btr)
            {
                Entity e = id.Object as Entity;
                Point3d[] b = e == null ? null : e.GetBoundaryPoints();
                if (b == null)
                    continue;
                foreach (Point3d p in b)
                    points.Add(p.TransformBy(m));
            }
            return points.ToArray();
        }

        protected internal override void TransformGeometry(Matrix3d transform)
        {
            BlockTransform = transform * BlockTransform;
            foreach (AttributeReference a in m_attributes.Attributes)
                a.TransformGeometry(transform);
        }
    }
}
