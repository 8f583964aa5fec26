/*
 * Models a solid equipment polyhedron whose vertices are EquipPoint children of
 * EquipPolyhedronPointList children, plus three descriptive text properties. Mirroring and scaling
 * rewrite those points in place. NEquipSolidPolyhedron reuses all of this and only reports a
 * different type code.
 */
using System;
using System.Xml.Serialization;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.Primitives
{
    public class EquipSolidPolyhedron : DesPrimitive
    {
        protected string m_strDescription;

        protected string m_strFunction;

        protected string m_strPurpose;

        public override string Type
        {
            get { return "POLYHE"; }
            set { }
        }

        protected override void AdjustForMirror(GeTransformation3d trans, GeTransformation3d oldTrans)
        {
            // Uses the same composition as the open polyhedron: a point is mapped by oldTrans,
            // then trans, then back through the inverse of the current transform. A point list
            // containing anything other than EquipPoint makes the foreach cast throw.
            GeTransformation3d equipMat = GetTransform(null).Inverted() * trans * oldTrans;
            foreach (var child in SubObjects)
            {
                if (child is EquipPolyhedronPointList)
                {
                    foreach (EquipPoint childPoint in child.SubObjects)
                    {
                        childPoint.Pos = equipMat * childPoint.Pos;
                    }
                }
            }
        }
        protected override void ScaleData(GeTransformation3d trans)
        {
            // Scales each point about the local origin. Children that are not point lists, and
            // list entries that are not EquipPoint, are left untouched.
            double factor = trans.ScaleFactor;
            foreach (var child in SubObjects)
            {
                if (child is EquipPolyhedronPointList)
                {
                    foreach (var child1 in child.SubObjects)
                    {
                        if (child1 is EquipPoint)
                        {
                            EquipPoint childPoint = child1 as EquipPoint;
                            childPoint.Pos = childPoint.Pos * factor;
                        }
                    }
                }
            }
        }

        public virtual string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }

        public virtual string Function
        {
            get { return m_strFunction; }
            set { m_strFunction = value; }
        }

        public virtual string Purpose
        {
            get { return m_strPurpose; }
            set { m_strPurpose = value; }
        }
      
    }

    public class NEquipSolidPolyhedron : EquipSolidPolyhedron
    {
        public override string Type
        {
            // Only the type code differs from the base class: NPOLYH instead of POLYHE.
            get { return "NPOLYH"; }
            set { }
        }
        public NEquipSolidPolyhedron()
        {
        }
    }
}
