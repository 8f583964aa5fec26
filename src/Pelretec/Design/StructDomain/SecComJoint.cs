/*
 * Positions a secondary joint inside a section. It translates by DelPosition after rotating about
 * OZ by Bangle, moves the result into the frame of the section line named by PosLine, and then
 * chains on its owner's transformation. The section is taken from two owner links up, and the
 * PosLine step is skipped when that ancestor is not a StructSection or has no such line.
 */
using System;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork;
namespace Pelretec.Design.StructDomain
{
    public class SecComJoint : StructJoint
    {
        public override string Type
            {
                get { return "SCOJ"; }
                set { }
            }
        public    virtual string  PosLine
                {
                    get { return m_strPosLine; }
                    set { m_strPosLine = value; }
                }
        /// <summary>
        /// Identity is returned when this object's own runtime type matches type, and the owner is
        /// then not consulted.
        /// </summary>
        public    override GeTransformation3d  GetTransform(Type type)
               {
                   GeTransformation3d geTransformation3d = GeTransformation3d.Identity;
                   if (this.GetType() != type)
                   {
                       geTransformation3d = GeTransformation3d.Translation(DelPosition.ToVector()) * GeTransformation3d.Rotation(GeAxis3d.OZ, Bangle / 180 * Math.PI);


                       //加偏移
                       StructSection ownerSection = GetOwnerDesignComponent() as StructSection;
                       GmPPoint BasePoint = ownerSection != null ? ownerSection.GetOrignPLine(PosLine) : null;
                       if (BasePoint != null)
                       {
                           // Applies the line point's whole axis, orientation as well as location.
                           geTransformation3d = GeTransformation3d.Transformation(BasePoint.Axis) * geTransformation3d;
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
        /// Skips the direct owner and returns that owner's owner as a DesignComponentWithCata. It
        /// returns null when either link is missing or the cast fails.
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
        protected   string m_strPosLine;
    }
}
