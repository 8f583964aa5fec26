/*
 * A dimension point with a stored position: GetPoint returns Position directly and never looks up
 * a referenced object.
 */
using System;

namespace Pelretec.Draft.Domain
{
   public class DPoint:DimensionPoint 
    {
        /// <summary>
        /// The type code is fixed as "DPOI"; the setter ignores values.
        /// </summary>
        public override string Type
        {
            get
            {
                return "DPOI";
            }
            set
            {

            }
        }

       private Pelretec.Graphics.GeometricProcessor.GePoint3d m_ptPosition;
       public Pelretec.Graphics.GeometricProcessor.GePoint3d Position
       {
           get { return this.m_ptPosition; }
           set { this.m_ptPosition = value; }
       }


        public override Pelretec.Graphics.GeometricProcessor.GePoint3d GetPoint()
        {
            return m_ptPosition;
        }
    }
}
