/*
 * Wraps an AutoCAD Solid3d as a revolved solid and keeps the revolution axis, angle and section
 * profile beside the wrapped object. UpdateRepresentationOnDataChanged rebuilds the solid from
 * these values through Revolve. Clone carries them over to a copy of the AutoCAD object.
 */
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    using Pelretec.Graphics.Interface.DatabaseServices;

    using OAXDBObject = Autodesk.AutoCAD.DatabaseServices.DBObject;

    public class ArxRevolution : ArxSweptSolid, IDBRevolution
    {
        #region fields
        /// <summary>
        /// The angle defaults to 0.0 and the axis to OX; both are used only when a section profile
        /// is revolved.
        /// </summary>
        public double m_Angle = 0.0;
        public GeAxis3d m_Axis3d = GeAxis3d.OX;
        #endregion

        #region constructor
        public ArxRevolution() { }
        public ArxRevolution(Autodesk.AutoCAD.DatabaseServices.Solid3d wrappee) : base(wrappee)
        {
        }
        #endregion

        #region MustOverride
        public override object Clone()
        {
            // The clone wraps a copy of the underlying AutoCAD object and takes over Axis, Angle
            // and the section profile of this instance.
            var clone = new ArxRevolution(this.CloneAcadObject() as Autodesk.AutoCAD.DatabaseServices.Solid3d);
            clone.m_Axis3d = this.m_Axis3d;
            clone.m_Angle = this.m_Angle;
            clone.SectionProfile = this.SectionProfile;
            return clone;
        }

        public override void UpdateRepresentationOnDataChanged()
        {
            // With no section profile there is nothing to revolve, so the wrapped solid is left as
            // it is.
            if (this.SectionProfile != null)
                this.Revolve(this.SectionProfile, this.Axis, this.Angle);
        }
        #endregion

        #region public properties 
        public GeAxis3d Axis
        {
            get { return m_Axis3d; }
            set { m_Axis3d = value; }
        }

        public double Angle
        {
            get { return m_Angle; }
            set { m_Angle = value; }
        }

        IDBLightweightPolyline2d IDBRevolution.SectionProfile
        {
            get
            {
                return this.SectionProfile;
            }
            set
            {
                // A profile that is not an ArxLightweightPolyline2d is stored as null, so the next
                // update skips the revolve.
                this.SectionProfile = value as ArxLightweightPolyline2d;
            }
        }
        #endregion
    }
}
