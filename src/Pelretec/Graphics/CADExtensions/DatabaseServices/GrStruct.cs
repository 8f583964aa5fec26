/*
 * Three structural solid classes that each rebuild a wrapped CAD solid from a geometric definition
 * object. GrStructSolid supplies the shared placement: a rotation about the Z axis through the
 * definition's location, combined with a translation to that location. The profile class extrudes
 * a section, the annulus class revolves one, and the rectangle class sizes a pyramid. Each
 * UpdateRepresentationOnDataChanged copies definition values into the wrapped shape before calling
 * the base update. Clone copies both the definition and the shape into a new instance.
 */
using System;

using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;

using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Geometry;
using Pelretec.Graphics.CadFacade;
using Pelretec.Graphics.CadFacade.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
	/// <summary>
	/// 基本结构物体
	/// 将Arx里由基点确定位置改为底面中心确定位置
	/// </summary>
	public class GrStructSolid : GrPrimitiveSolid3d
	{
		protected GrStructSolid(GmStructalBody geomDef, ISolid3d arxRep)
			: base(geomDef, arxRep)
		{
		}
		#region over write
		protected GmStructalBody GeomDefinedSolid => GeomDefinition as GmStructalBody;
		protected override GeTransformation3d TransformationWrtPosition
		{
			get
			{
				GeDirection3d yDir = GeDirection3d.DY;
				// Signed angle from the world Y axis to the definition's Y direction, measured
				// with Z as reference. It is zero when the two already coincide.
				double DAngle = yDir.AngleWithRefTo(GeomDefinedSolid.GetYDirection(), GeDirection3d.DZ);
				return GeTransformation3d.Rotation(new GeAxis3d(GeomDefinedSolid.Location, GeDirection3d.DZ), DAngle)
					* GeTransformation3d.Translation(GeomDefinedSolid.Location.ToVector());
			}
		}
		#endregion
	}

	//型材截面拉伸体
	public class GrProfileSolid : GrStructSolid
	{
		protected GrLoop Section;
		public GrProfileSolid() : this(new GmStructalProfile())
		{
		}
		public GrProfileSolid(GmStructalProfile geomDef)
			: base(geomDef, new CfStraightExtrusion())
		{
		}
		public GrProfileSolid(GmStructalProfile geomDef, CfStraightExtrusion shape)
			: base(geomDef, shape)
		{
		}

		public override object Clone()
		{
			return new GrProfileSolid((GmStructalProfile)GeomDefinedSolid.Clone(), (CfStraightExtrusion)ExtrusionShape.Clone());
		}
		public override void UpdateRepresentationOnDataChanged()
		{
			// Only this class returns early when there is no wrapped entity; the annulus and
			// rectangle updates do not check.
			if (WrappedEntity == null)
				return;

			// A temporary loop is built from the definition's region. It lends its shape as the
			// section profile and is deleted after the base update.
			Section = new GrLoop(GeomStructuralProfile.Region);
			ExtrusionShape.SectionProfile = Section.LoopShape;
			Section.UpdateRepresentationOnDataChanged();

			// 因为拉伸体和切割面在move和轴向上存在问题,在此进行扩展拉伸
			GeDirection3d StrDir = GeomDefinedSolid.StartDirection;
			// Both end faces square to the axis (start along +Z, end along -Z, within 1e-10) need
			// only a plain extrusion of exactly Height.
			if (StrDir.IsEqualTo(GeDirection3d.DZ, (double)1e-10) && GeomDefinedSolid.EndDirection.IsEqualTo(-GeDirection3d.DZ, (double)1e-10))
			{
				ExtrusionShape.Height = GeomDefinedSolid.Height;
				base.UpdateRepresentationOnDataChanged();
			}
			else
			{
				//整体拉伸后切割
				//修改拉伸长度
				double AddExtru = 4;
				// Extrusion is four times Height, but at least 4000. For example, Height 500 gives
				// 2000, raised to 4000; Height 2000 gives 8000.
				double ExtruLength = (double)GeomDefinedSolid.Height * AddExtru;
				if (ExtruLength < 4000)
					ExtruLength = 4000;
				ExtrusionShape.Height = ExtruLength;
				base.UpdateRepresentationOnDataChanged();
				// Shifts the longer solid down along Z by half the excess, so the extra length is
				// split over both ends. With Height 2000 and length 8000, the shift is 3000.
				ExtrusionShape.Transform(GeTransformation3d.Translation(-GeVector3d.ZAxis * (ExtruLength - (double)GeomDefinedSolid.Height) / 2));
				// First cut plane passes through the location offset by CutCenter, with
				// StartDirection as normal. The second passes through the point Height higher,
				// with EndDirection as normal.
				GePlane plnCut = new GePlane(GeomDefinedSolid.Location + GeomDefinedSolid.CutCenter.ToVector(), (GeVector3d)GeomDefinedSolid.StartDirection);
				ExtrusionShape.Slice(plnCut);
				plnCut.Set(GeomDefinedSolid.Location + GeVector3d.ZAxis * (double)GeomDefinedSolid.Height + GeomDefinedSolid.CutCenter.ToVector(), (GeVector3d)GeomDefinedSolid.EndDirection);
				ExtrusionShape.Slice(plnCut);
			}
			Section.Delete();
			Section = null;
		}
		GmStructalProfile GeomStructuralProfile => (GmStructalProfile)GeomDefinition;

		protected IDBStraightExtrusion ExtrusionShape => WrappedEntity as IDBStraightExtrusion;
	}
	//型材圆垂体
	public class GrAnnulusSolid : GrStructSolid
	{
		protected GrLoop Section;
		public GrAnnulusSolid() : this(new GmStructalAnnulus())
		{
		}
		public GrAnnulusSolid(GmStructalAnnulus geomDef)
			: base(geomDef, new CfRevolution())
		{
		}
		/// <summary>
		/// Private constructor, used by Clone to pair a cloned definition with a cloned shape.
		/// </summary>
		GrAnnulusSolid(GmStructalAnnulus geomDef, CfRevolution shape)
			: base(geomDef, shape)
		{
		}

		public override object Clone()
		{
			return new GrAnnulusSolid((GmStructalAnnulus)GeomDefinedSolid.Clone(), (CfRevolution)RevoShape.Clone());
		}
		public override void UpdateRepresentationOnDataChanged()
		{
			Section = new GrLoop(GeomStructuralAnnulusProfile.RoveRegion);
			RevoShape.SectionProfile = Section.LoopShape;
			Section.UpdateRepresentationOnDataChanged();

			//以Y轴作为实体的母线
			GmStructalAnnulus gDef = GeomDefinedSolid as GmStructalAnnulus;
			IDBRevolution sectionsAccess = RevoShape;
			// Pangle is in degrees and is converted to radians. For example, 90 becomes π/2.
			sectionsAccess.Angle = gDef.Pangle / 180 * Math.PI;
			// The section is revolved about the Y axis through the origin, before placement is
			// applied.
			sectionsAccess.Axis = new GeAxis3d(GePoint3d.Origin, GeDirection3d.DY);
			base.UpdateRepresentationOnDataChanged();
			Section.Delete();
			Section = null;
		}
		GmStructalAnnulus GeomStructuralAnnulusProfile => (GmStructalAnnulus)GeomDefinition;

		protected IDBRevolution RevoShape => WrappedEntity as IDBRevolution;

		protected override GeTransformation3d TransformationWrtPosition
		{
			get
			{
				// Adds a quarter turn about the X axis to the inherited placement, so the Y-axis
				// revolution is reoriented.
				GeTransformation3d RotTrans = GeTransformation3d.Rotation(new GeAxis3d(GePoint3d.Origin, GeDirection3d.DX), Math.PI /2);
				return base.TransformationWrtPosition * RotTrans;
			}
		}
	}
	//型材方垂体
	public class GrRectangleSolid : GrStructSolid
	{
		public GrRectangleSolid() : this(new GmStructalRectangle())
		{
		}
		public GrRectangleSolid(GmStructalRectangle geomDef)
			: base(geomDef, new CfPyramid())
		{
		}
		GrRectangleSolid(GmStructalRectangle geomDef, CfPyramid shape)
			: base(geomDef, shape)
		{
		}

		public override object Clone()
		{
			return new GrRectangleSolid((GmStructalRectangle)GeomDefinedSolid.Clone(), (CfPyramid)PyramidShape.Clone());
		}
		public override void UpdateRepresentationOnDataChanged()
		{
			IDBPyramid SolidRep = WrappedEntity as IDBPyramid;
			GmStructalRectangle gDef = GeomDefinedSolid as GmStructalRectangle;
			// If the wrapped entity is not a pyramid or the definition is of another type, the
			// dimensions are skipped, but the base update still runs.
			if (SolidRep != null && gDef != null)
			{
				SolidRep.Height = gDef.Height;
				SolidRep.BottomX = gDef.Pxlength;
				SolidRep.BottomY = gDef.Pylength;
				// Top size is the bottom size less Dxl or Dyl. For example, Pxlength 100 and Dxl
				// 20 give a top of 80.
				SolidRep.TopX = gDef.Pxlength - gDef.Dxl;
				SolidRep.TopY = gDef.Pylength - gDef.Dyl;
				SolidRep.OffsetX = gDef.Dx;
				SolidRep.OffsetY = gDef.Dy;
			}
			base.UpdateRepresentationOnDataChanged();
		}
		CfPyramid PyramidShape => WrappedEntity as CfPyramid;

	}
}
