/*
 * Builds a joint's placement transform: a turn of Bangle degrees about Z, then DelPosition along
 * OpDirection, then the owner's transform on the left. Asking for this joint's own type gives
 * identity.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
namespace Pelretec.Design.StructDomain
{
    public class PriComJoint : StructJoint
    {
        public override string Type
        {
            get { return "PCOJ"; }
            // Type is fixed; assigned values are ignored.
            set { }
        }
        protected GeDirection3d m_vOpDirection = GeDirection3d.DZ;
        public    virtual GeDirection3d  OpDirection
        {
            get { return m_vOpDirection; }
            set { m_vOpDirection = value; }
        }
        /// <summary>
        /// Like PrimaryJoint but without a Jline offset.
        /// </summary>
        public    override GeTransformation3d  GetTransform(Type type)
               {
                   GeTransformation3d geTransformation3d = GeTransformation3d.Identity;
                   // A request for this joint's own type returns identity, ending the walk up the
                   // owner chain.
                   if (this.GetType() != type)
                   {
                       // Bangle is in degrees; 90 gives PI/2.
                       GeTransformation3d Rotation = GeTransformation3d.Rotation(GeAxis3d.OZ, Bangle / 180 * Math.PI);
                       // Multiplied on the left, so DelPosition and OpDirection act on the already
                       // rotated joint.
                       Rotation = GeTransformation3d.Transformation(DelPosition, OpDirection) * Rotation;
                       DesignNodeObject owner = this.Owner as DesignNodeObject;
                       if (owner != null)
                       {
                           // With no DesignNodeObject owner the result stays identity and the
                           // local rotation and offset are dropped.
                           geTransformation3d = owner.GetTransform(type) * Rotation;
                       }
                   }
                   return geTransformation3d;
               }
    }
}
