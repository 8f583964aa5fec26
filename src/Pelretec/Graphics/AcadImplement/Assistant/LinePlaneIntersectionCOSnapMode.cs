/*
 * Supplies a single shared object snap that places a point where a reference line crosses one of
 * two bounding clip planes of the picked entity. Callers set RefLine and Normal on Instance, and
 * while RefLine is null the snap adds nothing. The handler is registered for every Entity. For
 * each pick, the intersection closer to the pick point, after projection onto the current UCS XOY
 * plane, becomes the snap point. The same call orients the shared PseudoPlaneGlyph to the chosen
 * plane and gives it the entity's extents center so it can size itself.
 */
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Pelretec.Graphics.AcadImplement.DatabaseServices;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricTranslator;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using System;
using Autodesk.AutoCAD.DatabaseServices;
/// <summary>
/// 自定义预选要素类型(此部分改自AutoCAD对象捕获自定义实例)
/// </summary>
namespace Pelretec.Graphics.AcadImplement.Assistant
{
	public sealed class LinePlaneIntersectionCOSnapMode : COSnapMode
	{
		public GeVector3d Normal;
		public GeLine3d RefLine;
		private LinePlaneIntersectionCOSnapMode() :
			base("LinePlaneIntersection",
				 "LinePlaneIntersection",
				 new PseudoPlaneGlyph())
		{
		}
		public static LinePlaneIntersectionCOSnapMode Instance
		{
			get
			{
				if (m_Instance == null)
					m_Instance = new LinePlaneIntersectionCOSnapMode();
				return m_Instance;
			}
		}

		protected override void ApplyToAllEntityTypes()
		{
			ApplyToEntityType(RXObject.GetClass(typeof(Entity)), Handler);
		}
		protected override void RemoveFromAllEntityTypes()
		{
			RemoveFromEntityType(RXObject.GetClass(typeof(Entity)));
		}
		protected override void AddCOSnapInfo(
						ObjectSnapContext context,
						ObjectSnapInfo result)
		{
			if (this.RefLine == null)
				return;
			try
			{
				CfEntity theEntity = new CfEntity(
					new ArxObjectId(((Entity)context.PickedObject).Id));
				GePlane extentsBoundClipPlane;
				GePlane complExtentsBoundClipPlane;
				GrEntityUtility.GetBoundClipPlanes(theEntity, this.Normal,
												   out extentsBoundClipPlane, out complExtentsBoundClipPlane);
				// No snap point is offered when the line is parallel to the first clip plane.
				if (this.RefLine.IsParallelTo(extentsBoundClipPlane))
					return;
				// The glyph is the PseudoPlaneGlyph handed to the base constructor, and the cast
				// returns early for any other glyph.
				PseudoPlaneGlyph theGlyph = this.Glyph as PseudoPlaneGlyph;
				if (theGlyph == null)
					return;

				GePoint3d thePickPoint = TranslatorForAcad.ToPoint3d(context.PickPoint);
				GePoint3d pt1 = this.RefLine.IntersectWith(extentsBoundClipPlane)[0];
				GePoint3d pt2 = this.RefLine.IntersectWith(complExtentsBoundClipPlane)[0];
				LocalCoordinateSystem3d lcs = new LocalCoordinateSystem3d(ArxDatabase.CurrentDatabase.CurrentUCS);
				// Both candidates are projected along the current view direction onto the UCS XOY
				// plane before measuring. For example, distances 2 and 5 choose the extents plane,
				// while equal distances fall to the complementary plane because the test is
				// strict.
				pt1 = lcs.ProjectOnXOYPlane(pt1);
				pt2 = lcs.ProjectOnXOYPlane(pt2);
				double dist1 = pt1.DistanceTo(thePickPoint);
				double dist2 = pt2.DistanceTo(thePickPoint);
				if (dist1 < dist2)
				{
					result.SnapPoints.Add(TranslatorForAcad.ToPoint3d(this.RefLine.IntersectWith(extentsBoundClipPlane)[0]));
					// Only the glyph's orientation is set here, and its origin is written by
					// PseudoPlaneGlyph.SetLocation.
					theGlyph.Position = new GeGeneralCoordinateSystem3d(GePoint3d.Origin, extentsBoundClipPlane.Normal);
				}
				else
				{
					result.SnapPoints.Add(TranslatorForAcad.ToPoint3d(this.RefLine.IntersectWith(complExtentsBoundClipPlane)[0]));
					theGlyph.Position = new GeGeneralCoordinateSystem3d(GePoint3d.Origin, complExtentsBoundClipPlane.Normal);
				}
				theGlyph.TargetGeomExtentsCenter = theEntity.GeomExtents.Center;
			}
			catch (System.Exception e)
			{
				throw new InvalidOperationException(e.Message);
			}
		}
		#region  Singleton容器
		private static LinePlaneIntersectionCOSnapMode m_Instance;
		#endregion
	}
}
