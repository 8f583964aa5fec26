/*
 * Computes where a secondary joint sits: a rotation about OZ by Bangle degrees, a translation to
 * DelPosition, an optional shift to the location of a section line named by PosLine, and finally
 * its owner's transformation. The section is taken from the owner's owner. Jline, Cutplane and
 * Cutback are stored for callers but play no part in the transform.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.StructDomain
{
    public class SecondaryJoint : StructJoint
    {
        public override string  Type
        {
            get
            {
            	return "SJOI";
            }
            set
            {
            }
        }
           protected   GeDirection3d m_vCutplane = GeDirection3d.DZ;
           protected   string m_strJline;
           protected   double m_dbCutback;
           protected   string m_dbPosLine;
           /// <summary>
           /// Names a line that is looked up on the owning StructSection through GetOrignPLine. A
           /// name with no match leaves the transform unshifted.
           /// </summary>
           public    virtual string  PosLine
               {
                   get { return m_dbPosLine; }
                   set { m_dbPosLine = value; }
               }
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
        /// <summary>
        /// Returns identity if this object's runtime type equals type. Otherwise the result is
        /// owner.GetTransform(type) * Translation(line location) * Translation(DelPosition) *
        /// Rotation(OZ, Bangle · π / 180), with any missing factors dropped. For Bangle 45 the
        /// angle is π/4.
        /// </summary>
        public    override GeTransformation3d  GetTransform(Type type)
               {
                   GeTransformation3d geTransformation3d = GeTransformation3d.Identity;
                   if (this.GetType() != type)
                   {
                       GePoint3d point = DelPosition;
                       geTransformation3d = GeTransformation3d.Translation(point.ToVector()) * GeTransformation3d.Rotation(GeAxis3d.OZ, Bangle / 180 * Math.PI);


                       // No PosLine shift is applied if the owning component is not a
                       // StructSection.
                       StructSection section = GetOwnerDesignComponent() as StructSection;
                       GmPPoint BasePoint = section != null ? section.GetOrignPLine(PosLine) : null;
                       if (BasePoint != null)
                       {
                           // Only the location of the line point is used, so the line's
                           // orientation does not turn the joint.
                           geTransformation3d = GeTransformation3d.Translation(BasePoint.Axis.Location.ToVector()) * geTransformation3d;
                       }
                       DesignNodeObject owner = this.Owner as DesignNodeObject;
                       if (owner != null)
                       {
                           geTransformation3d = owner.GetTransform(type) * geTransformation3d;
                       }
                   }
                   return geTransformation3d;
               }
        /// <summary>
        /// Walks two owner links up and casts the result. It returns null if either link is null or
        /// the ancestor is not a DesignComponentWithCata.
        /// </summary>
        public    override DesignComponentWithCata  GetOwnerDesignComponent()
              {
                  NodeObject owner = this.Owner;
                  if (owner != null)
                  {
                      owner = owner.Owner;
                      if (owner != null)
                      {
                          return owner as DesignComponentWithCata;
                      }
                  }
                  return null;
              }
    }
}
