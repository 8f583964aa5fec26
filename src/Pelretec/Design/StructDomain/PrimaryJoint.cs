/*
 * Places a primary structural joint by building a local transformation from its alignment line,
 * rotation angle, position and operating direction, then chaining that onto its owner's
 * transformation. Jline names a line whose point supplies the translation. Cutplane and Cutback
 * are only stored here and do not affect GetTransform.
 */
using System;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork;
namespace Pelretec.Design.StructDomain
{
    public class PrimaryJoint : StructJoint
    {
        public override  string Type
        {
            get { return "PJOI"; }
            // The setter discards assignments, so Type always reads PJOI.
            set { }
        }
        protected  string m_strJline;
        protected  GeDirection3d m_vCutplane = GeDirection3d.DZ;
        protected  double m_dbCutback;
        protected  GeDirection3d m_vOpDirection = GeDirection3d.DZ;
        public    virtual double  Cutback
        {
            get { return m_dbCutback; }
            set { m_dbCutback = value; }
        }
        public    virtual string  Jline
        {
            get { return m_strJline; }
            set { m_strJline = value; }
        }
        public    virtual GeDirection3d  Cutplane
        {
            get { return m_vCutplane; }
            set { m_vCutplane = value; }
        }
        public    virtual GeDirection3d  OpDirection
        {
            get { return m_vOpDirection; }
            set { m_vOpDirection = value; }
        }
        /// <summary>
        /// Returns identity when this object's runtime type equals type. Otherwise the result is
        /// owner.GetTransform(type) * Transformation(DelPosition, OpDirection) * Rotation(OZ,
        /// Bangle in radians) * Translation(Jline point). Bangle is in degrees: 90 becomes 90 / 180
        /// * π = π/2.
        /// </summary>
        public    override GeTransformation3d  GetTransform(Type type)
               {
                   GeTransformation3d geTransformation3d = GeTransformation3d.Identity;
                   if (this.GetType() != type)
                   {
                       GmPPoint AlignPoint = GetPLine(Jline);
                       GeVector3d JlineVector = GeVector3d.OrignAxis;
                       if (AlignPoint != null)
                       {
                           // If no line matches Jline, the translation stays at
                           // GeVector3d.OrignAxis.
                           JlineVector = AlignPoint.Axis.Location.ToVector();
                       }
                       geTransformation3d = GeTransformation3d.Rotation(GeAxis3d.OZ, Bangle / 180 * Math.PI) * GeTransformation3d.Translation(JlineVector);

                       geTransformation3d = GeTransformation3d.Transformation(DelPosition, OpDirection) * geTransformation3d;

                       DesignNodeObject owner = this.Owner as DesignNodeObject;
                       if (owner != null)
                       {
                           geTransformation3d = owner.GetTransform(type) * geTransformation3d;
                       }
                   }
                   return geTransformation3d;
               }
    }
}
