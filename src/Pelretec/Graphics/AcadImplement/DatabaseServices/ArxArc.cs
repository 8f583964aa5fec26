/*
 * Wraps an AutoCAD Arc as an IDBArc, translating between the program's geometry types and
 * AutoCAD's through TranslatorForAcad. Constructors either wrap a given Arc or build a new one.
 * The constructors given a normal or an axis turn it into a coordinate system, build the arc at
 * the origin on the Z axis and then transform it into that system. The others build the Arc
 * directly in world coordinates. Properties read and write the wrapped Arc.
 */
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Runtime;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Common.TechSupport;
using Pelretec.Graphics.GeometricTranslator;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
	/// <summary>
	/// 对AutoDesk.AutoCAD.DatabaseServices.Arc的包装器类型
	/// </summary>
	public class ArxArc : ArxCurve, IDBArc
	{
		public ArxArc(Autodesk.AutoCAD.DatabaseServices.Arc newlyCreatedEntity) 
            : base(newlyCreatedEntity) {}        
		public ArxArc() : this(new Autodesk.AutoCAD.DatabaseServices.Arc()) { }
		public ArxArc(GePoint3d center, double radius, double startAngle, double endAngle) 
            : base(new Autodesk.AutoCAD.DatabaseServices.Arc(TranslatorForAcad.ToPoint3d(center), radius, startAngle, endAngle))
        {
           
        }        
        public ArxArc(GePoint3d center, GeVector3d normal, double radius, double startAngle, double endAngle) 
            : this(new GeGeneralCoordinateSystem3d(center, normal.Direction), radius, startAngle, endAngle)
        {
        }
        
        public ArxArc(GeAxis3d axis, double radius, double startAngle, double endAngle) 
            : this(new GeGeneralCoordinateSystem3d(axis), radius, startAngle, endAngle)
        {
        }        
		/// <summary>
		/// Creates the arc centred at the world origin with a Z normal, then applies the
		/// transformation built from pos to WCS, so its placement comes entirely from that
		/// transformation. Angles are in radians, as AutoCAD's Arc expects.
		/// </summary>
		public ArxArc(GeGeneralCoordinateSystem3d pos, double rad, double startAng, double endAng)
        {
            WrappedArc = new Autodesk.AutoCAD.DatabaseServices.Arc(Autodesk.AutoCAD.Geometry.Point3d.Origin,
                                               Autodesk.AutoCAD.Geometry.Vector3d.ZAxis,
                                               rad, startAng, endAng);
			Transform(GeTransformation3d.Transformation(pos, GeGeneralCoordinateSystem3d.WCS));
		}
        #region ICopyable 成员
		/// <summary>
		/// Wraps the copy produced by CloneAcadObject; if that copy is not an Arc, the as-cast
		/// hands null to the constructor.
		/// </summary>
		public override object Clone()
        {            
            return new ArxArc(CloneAcadObject() as Autodesk.AutoCAD.DatabaseServices.Arc);
        }
        #endregion

        #region IDBArc 成员
        public GePoint3d Center
        {
            get { return TranslatorForAcad.ToPoint3d(this.WrappedArc.Center); }
            set { this.WrappedArc.Center = TranslatorForAcad.ToPoint3d(value); }
        }
        public GeDirection3d Normal
        {
            get { return TranslatorForAcad.ToDirection3d(this.WrappedArc.Normal); }
            set { WrappedArc.Normal = TranslatorForAcad.ToVector3d(value); }
        }
        public double Radius
        {
            get { return WrappedArc.Radius; }
            set { WrappedArc.Radius = value; }
        }
        public double StartAngle
        {
            get { return WrappedArc.StartAngle; }
            set { WrappedArc.StartAngle = value; }
        }
        public double EndAngle
        {
            get { return WrappedArc.EndAngle; }
            set { WrappedArc.EndAngle = value; }
        }
        public double Thickness
        {
            get { return WrappedArc.Thickness; }
            set { WrappedArc.Thickness = value; }
        }
		/// <summary>
		/// Reads through WrappedEntity with an as-cast, so it is null when the wrapped entity is
		/// not an Arc, and writes through WrappedDBObject.
		/// </summary>
		protected Autodesk.AutoCAD.DatabaseServices.Arc WrappedArc
        {
            get { return WrappedEntity as Autodesk.AutoCAD.DatabaseServices.Arc; }
            set { this.WrappedDBObject = value; }
        }
        #endregion
    }
}
