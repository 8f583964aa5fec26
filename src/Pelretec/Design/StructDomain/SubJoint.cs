/*
 * Places a sub-joint by rotating about OZ by Bangle degrees, translating to DelPosition,
 * reorienting through ZDirection at the origin and then applying the owner's transformation.
 * Unlike the other joints here, it finds its design component three owner links up. Jline,
 * Cutplane, Cutback and Arrive are only stored.
 */
using System;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork;
namespace Pelretec.Design.StructDomain
{
    public class SubJoint : StructJoint
    {
        public override  string Type
        {
            get { return "SUBJ"; }
            set { }
        }
        /// <summary>
        /// Defaults to DZ and feeds the Transformation(GePoint3d.Origin, ZDirection) factor in
        /// GetTransform.
        /// </summary>
        protected  GeDirection3d m_vZDirection = GeDirection3d.DZ;
        protected  GeDirection3d m_vCutplane = GeDirection3d.DZ;
        protected  int m_dbArrive;
        protected  string m_strJline;
        protected  double m_dbCutback;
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
        public    virtual int  Arrive
               {
                   get { return m_dbArrive; }
                   set { m_dbArrive = value; }
               }
        public    virtual GeDirection3d  ZDirection
               {
                   get { return m_vZDirection; }
                   set { m_vZDirection = value; }
               }
        /// <summary>
        /// Climbs three owner links and casts the third ancestor. It returns null if any link is
        /// null or the cast fails.
        /// </summary>
        public    override DesignComponentWithCata  GetOwnerDesignComponent()
              {
                  NodeObject owner = this.Owner;
                  if (owner != null)
                  {
                      owner = owner.Owner;
                      if (owner != null)
                      {
                          owner = owner.Owner;
                          if (owner != null)
                          {
                              return owner as DesignComponentWithCata;
                          }
                      }
                  }
                  return null;
              }
        /// <summary>
        /// Identity is returned when this object's runtime type equals type. Otherwise the result
        /// is owner.GetTransform(type) * Transformation(Origin, ZDirection) *
        /// Translation(DelPosition) * Rotation(OZ, Bangle · π / 180). With Bangle 180 the rotation
        /// angle is π.
        /// </summary>
        public    override GeTransformation3d  GetTransform(Type type)
              {
                  GeTransformation3d geTransformation3d = GeTransformation3d.Identity;
                  if (this.GetType() != type)
                  {
                      geTransformation3d = GeTransformation3d.Translation(DelPosition.ToVector()) * GeTransformation3d.Rotation(GeAxis3d.OZ, Bangle / 180 * Math.PI);

                      // Uses GePoint3d.Origin, not DelPosition, as its base point, because the
                      // position is already carried by the right-hand factor.
                      geTransformation3d = GeTransformation3d.Transformation(GePoint3d.Origin, ZDirection) * geTransformation3d;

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
