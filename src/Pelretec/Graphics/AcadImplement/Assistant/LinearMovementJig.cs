/*
 * Constrains dragging to the axis through Position.Location along Position.XDirection. Each point
 * is mapped onto that axis by intersecting it with a plane of normal PlaneNormal. The result is a
 * pure translation from OriginLocation to CurrentLocation. One aligned dynamic dimension at index
 * 0 shows the travelled distance and accepts a typed one.
 */
using AcDb = Autodesk.AutoCAD.DatabaseServices;

using Pelretec.Graphics.AcadImplement.GraphicsInterface;
using Pelretec.Graphics.AcadImplement.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using AcGi = Autodesk.AutoCAD.GraphicsInterface;
using Pelretec.Graphics.GeometricTranslator;
using AcEd = Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Colors;
using Pelretec.Graphics.CadFacade.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
    /// <summary>
    /// 线性运动的点的拖动辅助
    /// </summary>
    public class LinearMovementJig : TransformationJig
    {
        private GeDirection3d m_PlaneNormal;
      public  LinearMovementJig(GeGeneralCoordinateSystem3d hucs) : base(hucs)
        {
            // UpdateDimensions casts DimensionDatas[0] back to AlignedDimension, so this dimension
            // must stay first in the collection.
            AcDb.AlignedDimension ad = new AcDb.AlignedDimension();
            ad.SetDatabaseDefaults();
            AcDb.DynamicDimensionData dd = new AcDb.DynamicDimensionData(ad, true);
            dd.Focal = true;
            DimensionDatas.Add(dd);
        }

        /// <summary>
        /// 如果动态显示的文字框的值被显式地编辑，就会触发这个动作。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDimensionValueChanged(AcDb.DynamicDimensionChangedEventArgs e)
        {
            // A typed value at index 0 places CurrentLocation that far from the origin along local
            // X. For example, an origin at local (2,0,0) with a typed 5 gives local (7,0,0), which
            // is mapped back with the inverse before assignment.
            GeTransformation3d wcs2ucs = Wcs2UcsTransformation;
            GePoint3d cur = CurrentLocation.Transformed(wcs2ucs), origin = OriginLocation.Transformed(wcs2ucs);
            if (e.Index == 0)
            {
                cur = origin + GeDirection3d.DX * e.Value;
                CurrentLocation = cur.Transformed(wcs2ucs.Inverted());
            }
            base.OnDimensionValueChanged(e);
        }

        /// <summary>
        /// 光标键并不能直接返回在直线上的计算点，该类的处理是投影到直线上。
        /// 如果要保证在直线上，需要打开对象捕捉追踪。
        /// </summary>
        /// <param name="theKeyPoint"></param>
        /// <returns></returns>
        protected override GePoint3d InterpretKeyPoint(GePoint3d theKeyPoint)
        {
            // Because PlaneNormal is never perpendicular to the axis, the plane crosses it in one
            // point. With the default normal equal to XDirection, an axis through (0,0,0) along X
            // and a key point (5,3,2) give (5,0,0).
            GePlane plane = new GePlane(theKeyPoint, PlaneNormal);
            GePoint3d[] points = plane.IntersectWith(new GeLine3d(Position.Location, Position.XDirection));
            return points[0];
        }

        protected override GePoint3d InterpretRawAcquiredPoint(GePoint3d rawRequiredPoint)
        {
            GePlane plane = new GePlane(rawRequiredPoint, PlaneNormal);
            GePoint3d[] points = plane.IntersectWith(new GeLine3d(Position.Location, Position.XDirection));
            return points[0];
        }

        protected override GeTransformation3d UpdateTransformationOnCurrentLocationChanged()
        {
            // The inverse is taken before Transformation is replaced. Moving from a translation of
            // 3 to one of 5 along X therefore returns an increment of 2.
            GeTransformation3d inverted = Transformation.Inverted();
            Transformation = GeTransformation3d.Translation(CurrentLocation - OriginLocation);
            return Transformation * inverted;
        }

        protected override void UpdateDimensions()
        {
            AcDb.AlignedDimension ad = (AcDb.AlignedDimension)DimensionDatas[0].Dimension;
            ad.Normal = TranslatorForAcad.ToVector3d(Position.Direction);
            // Keeps the dimension in the plane of Position. The second extension point is
            // BasePoint moved by Transformation, so the measured length equals the travelled
            // distance.
            ad.Elevation = -new GePlane(Position).SignedDistanceTo(GePoint3d.Origin);

            ad.DimLinePoint = TranslatorForAcad.ToPoint3d(BasePoint);
            ad.XLine1Point = TranslatorForAcad.ToPoint3d(BasePoint);
            ad.XLine2Point = TranslatorForAcad.ToPoint3d(BasePoint.Transformed(Transformation));
        }

        protected override void InitializeCurrentLocation()
        {
            // This must be set before the base calls InterpretRawAcquiredPoint, which builds a
            // plane with this normal.
            PlaneNormal = Position.XDirection;
            base.InitializeCurrentLocation();
        }

        public GeDirection3d PlaneNormal
        {
            get
            {
                return m_PlaneNormal;
            }
            set
            {
                // A normal perpendicular to the axis gives a plane parallel to it, so there is no
                // single intersection. Both rejected cases throw and leave the field unchanged.
                if (value.IsPerpendicularTo(Position.XDirection) || value.IsEqualTo(GeDirection3d.DO))
                {
                    throw new System.ArgumentOutOfRangeException();
                }
                m_PlaneNormal = value;
            }

        }

    }
}
