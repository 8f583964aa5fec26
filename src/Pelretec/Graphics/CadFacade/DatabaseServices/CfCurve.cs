/*
 * Wraps a drawing-database curve behind IDBCurve and passes its queries and edits on to the
 * wrapped object. Each member opens its own CfDBObjectAccessor over this wrapper, in Read mode for
 * queries or Write mode for edits. It makes one call through WrappedDBObject, and the using block
 * disposes the accessor afterwards. Curve results go back through ConvertFrom, so callers get the
 * most specific wrapper. Collection results are wrapped in CfDBObjectCollection. The explicit
 * interface members hand these same wrappers back as interface types.
 */
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;
using AcDb=Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Runtime;

using System.Collections.Generic;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	/// <summary>
	/// Base wrapper for curve entities: CfLine, CfArc, CfCircle, CfEllipse,
	/// CfLightweightPolyline2d, CfPolyline3d and CfLeader are built from it by ConvertFrom.
	/// </summary>
	public class CfCurve : CfEntity, IDBCurve
	{
		/// <summary>
		/// Wraps a curve object that is already at hand; being protected, it is reachable only from
		/// subclasses and from ConvertFrom.
		/// </summary>
		protected CfCurve(IDBCurve wrappee):base(wrappee)
		{
		}

		/// <summary>
		/// Wraps a curve known only by its object id, leaving CfEntity to resolve it.
		/// </summary>
		protected CfCurve(IObjectId wrappee):base(wrappee)
		{
		}

		/// <summary>
		/// Picks the wrapper by testing interfaces in a fixed order, and the first match wins. An
		/// object that was both IDBArc and IDBCircle would become a CfArc, so reordering these
		/// tests changes which subclass callers receive. A null argument fails every is test and
		/// reaches the plain CfCurve constructor at the end.
		/// </summary>
		public static CfCurve ConvertFrom(IDBCurve wrappee)
		{
			if(wrappee is IDBLine)
			{
				return new CfLine((IDBLine)wrappee);
			}
			else if(wrappee is IDBArc)
			{
				return new CfArc((IDBArc)wrappee);
			}
			else if(wrappee is IDBCircle)
			{
				return new CfCircle((IDBCircle)wrappee);
			}
			else if(wrappee is IDBEllipse)
			{
				return new CfEllipse((IDBEllipse)wrappee);
			}
			else if(wrappee is IDBLightweightPolyline2d)
			{
				return new CfLightweightPolyline2d((IDBLightweightPolyline2d)wrappee);
			}
			else if(wrappee is IPolyline3d)
			{
				return new CfPolyline3d((IPolyline3d)wrappee);
			}
			else if(wrappee is ILeader)
			{
				return new CfLeader((ILeader)wrappee);
			}
			// Any curve kind not listed above, such as a spline, gets the generic wrapper, which
			// still exposes every IDBCurve member.
			return new CfCurve(wrappee);
		} 

		#region IDBCurve Members

		public CfCurve GetOrthoProjectedCurve(GePlane planeToProjectOn)
		{
			// ConvertFrom runs inside the using block here, so the projected curve is wrapped
			// while the source is still open for reading.
			using(CfDBObjectAccessor<CfCurve, IDBCurve> accessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.Read))
			{
				return CfCurve.ConvertFrom(accessor.WrappedDBObject.GetOrthoProjectedCurve(planeToProjectOn));
			}
		}
		/// <summary>
		/// The interface version forwards to the public method, so both paths take the same
		/// accessor and wrapping steps; the CfCurve result is returned as IDBCurve.
		/// </summary>
		IDBCurve IDBCurve.GetOrthoProjectedCurve(GePlane planeToProjectOn)
		{
			return GetOrthoProjectedCurve(planeToProjectOn);
		}

		public CfCurve GetProjectedCurve(GePlane planeToProjectOn, GeVector3d projectionDirection)
		{
			using(CfDBObjectAccessor<CfCurve, IDBCurve> accessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.Read))
			{
				return CfCurve.ConvertFrom(accessor.WrappedDBObject.GetProjectedCurve(planeToProjectOn, projectionDirection));
			}
		}
		IDBCurve IDBCurve.GetProjectedCurve(GePlane planeToProjectOn, GeVector3d projectionDirection)
		{
			return GetProjectedCurve(planeToProjectOn, projectionDirection);
		}

		public CfDBObjectCollection GetOffsetCurves(double offsetDist)
		{
			// Declared outside the using block so the accessor is disposed before the result is
			// wrapped; GetOrthoProjectedCurve instead wraps inside the block.
			IDBObjectCollection resWrappee = null;
			using(CfDBObjectAccessor<CfCurve, IDBCurve> accessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.Read))
			{
				resWrappee = accessor.WrappedDBObject.GetOffsetCurves(offsetDist);
			}
			return new CfDBObjectCollection(resWrappee);
		}
		IDBObjectCollection IDBCurve.GetOffsetCurves(double offsetDist)
		{
			return GetOffsetCurves(offsetDist);
		}

		/// <summary>
		/// Same steps as GetOffsetCurves, but it also passes the normal of the plane in which the
		/// offset is taken.
		/// </summary>
		public CfDBObjectCollection GetOffsetCurvesGivenPlaneNormal(GeVector3d normal, double offsetDist)
		{
			IDBObjectCollection resWrappee = null;
			using(CfDBObjectAccessor<CfCurve, IDBCurve> accessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.Read))
			{
				resWrappee = accessor.WrappedDBObject.GetOffsetCurvesGivenPlaneNormal(normal, offsetDist);
			}
			return new CfDBObjectCollection(resWrappee);
		}
		IDBObjectCollection IDBCurve.GetOffsetCurvesGivenPlaneNormal(GeVector3d normal, double offsetDist)
		{
			return GetOffsetCurvesGivenPlaneNormal(normal, offsetDist);
		}

		/// <summary>
		/// The parameter values go to the wrapped curve unchanged; the overload below splits by
		/// points instead of parameters.
		/// </summary>
		public CfDBObjectCollection GetSplitCurves(double[] value)
		{
			IDBObjectCollection resWrappee = null;
			using(CfDBObjectAccessor<CfCurve, IDBCurve> accessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.Read))
			{
				resWrappee = accessor.WrappedDBObject.GetSplitCurves(value);
			}
			return new CfDBObjectCollection(resWrappee);
		}
		IDBObjectCollection IDBCurve.GetSplitCurves(double[] value)
		{
			return GetSplitCurves(value);
		}

		/// <summary>
		/// Same open, call, close and wrap sequence as the parameter overload, only with a list of
		/// points.
		/// </summary>
		public CfDBObjectCollection GetSplitCurves(IList<GePoint3d> points)
		{
			IDBObjectCollection resWrappee = null;
			using(CfDBObjectAccessor<CfCurve, IDBCurve> accessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.Read))
			{
				resWrappee = accessor.WrappedDBObject.GetSplitCurves(points);
			}
			return new CfDBObjectCollection(resWrappee);
		}
		IDBObjectCollection IDBCurve.GetSplitCurves(IList<GePoint3d> points)
		{
			return GetSplitCurves(points);
		}
		
		/// <summary>
		/// Reads go through a Read-mode accessor.
		/// </summary>
		public bool Closed
		{
			get
			{
				using(CfDBObjectAccessor<CfCurve, IDBCurve> accessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.Read))
				{
					return accessor.WrappedDBObject.Closed;
				}
			}
			// Always throws, so closing or opening a curve through this wrapper fails even though
			// the interface declares a setter.
			set
			{
				throw new System.NotSupportedException();
			}
		}
		
		/// <summary>
		/// Read-only query; no setter is declared.
		/// </summary>
		public bool IsPeriodic
		{
			get
			{
				using(CfDBObjectAccessor<CfCurve, IDBCurve> accessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.Read))
				{
					return accessor.WrappedDBObject.IsPeriodic;
				}
			}
		}
		
		/// <summary>
		/// Read-only; the wrapped object computes the value on each get, through a fresh accessor.
		/// </summary>
		public double Area
		{
			get
			{
				using(CfDBObjectAccessor<CfCurve, IDBCurve> accessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.Read))
				{
					return accessor.WrappedDBObject.Area;
				}
			}
		}

		/// <summary>
		/// StartParam and EndParam each open their own accessor, so reading both takes two separate
		/// read accesses.
		/// </summary>
		public double StartParam
		{
			get
			{
				using(CfDBObjectAccessor<CfCurve, IDBCurve> accessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.Read))
				{
					return accessor.WrappedDBObject.StartParam;
				}
			}
		}
		
		public double EndParam
		{
			get
			{
				using(CfDBObjectAccessor<CfCurve, IDBCurve> accessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.Read))
				{
					return accessor.WrappedDBObject.EndParam;
				}
			}
		}
		
		public GePoint3d StartPoint
		{
			get
			{
				using(CfDBObjectAccessor<CfCurve, IDBCurve> accessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.Read))
				{
					return accessor.WrappedDBObject.StartPoint;
				}
			}
			// Opens a Write-mode accessor for this one assignment; setting StartPoint and then
			// EndPoint takes two separate writes.
			set
			{
				using(CfDBObjectAccessor<CfCurve, IDBCurve> accessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.Write))
				{
					accessor.WrappedDBObject.StartPoint = value;
				}
			}
		}
		
		public GePoint3d EndPoint
		{
			get
			{
				using(CfDBObjectAccessor<CfCurve, IDBCurve> accessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.Read))
				{
					return accessor.WrappedDBObject.EndPoint;
				}
			}
			// Like the StartPoint setter, this write is complete once its accessor is disposed.
			set
			{
				using(CfDBObjectAccessor<CfCurve, IDBCurve> accessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.Write))
				{
					accessor.WrappedDBObject.EndPoint = value;
				}
			}
		}

		/// <summary>
		/// Changes the curve, so it needs Write mode, unlike the queries around it.
		/// </summary>
		public void Extend(double newParameter)
		{
			using(CfDBObjectAccessor<CfCurve, IDBCurve> accessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.Write))
			{
				accessor.WrappedDBObject.Extend(newParameter);
			}
		}

		/// <summary>
		/// The flag and target point go through unchanged; the wrapped curve decides which end
		/// moves and how.
		/// </summary>
		public void Extend(bool extendStart, GePoint3d toPoint)
		{
			using(CfDBObjectAccessor<CfCurve, IDBCurve> accessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.Write))
			{
				accessor.WrappedDBObject.Extend(extendStart, toPoint);
			}
		}

		/// <summary>
		/// The distance and parameter converters each open their own accessor. Chaining
		/// GetParameterAtDistance into GetPointAtParameter therefore opens the curve twice rather
		/// than once.
		/// </summary>
		public double GetDistanceAtParameter(double value)
		{
			using(CfDBObjectAccessor<CfCurve, IDBCurve> accessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.Read))
			{
				return accessor.WrappedDBObject.GetDistanceAtParameter(value);
			}
		}

		public double GetDistAtPoint(GePoint3d point)
		{
			using(CfDBObjectAccessor<CfCurve, IDBCurve> accessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.Read))
			{
				return accessor.WrappedDBObject.GetDistAtPoint(point);
			}
		}

		public double GetParameterAtDistance(double dist)
		{
			using(CfDBObjectAccessor<CfCurve, IDBCurve> accessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.Read))
			{
				return accessor.WrappedDBObject.GetParameterAtDistance(dist);
			}
		}

		public double GetParameterAtPoint(GePoint3d point)
		{
			using(CfDBObjectAccessor<CfCurve, IDBCurve> accessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.Read))
			{
				return accessor.WrappedDBObject.GetParameterAtPoint(point);
			}
		}

		/// <summary>
		/// Same lookup as GetPointAtParameter but keyed by distance; the wrapped curve does the
		/// conversion.
		/// </summary>
		public GePoint3d GetPointAtDist(double value)
		{
			using(CfDBObjectAccessor<CfCurve, IDBCurve> accessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.Read))
			{
				return accessor.WrappedDBObject.GetPointAtDist(value);
			}
		}

		public GePoint3d GetPointAtParameter(double value)
		{
			using(CfDBObjectAccessor<CfCurve, IDBCurve> accessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.Read))
			{
				return accessor.WrappedDBObject.GetPointAtParameter(value);
			}
		}

		/// <summary>
		/// The extend flag goes to the wrapped curve unchanged.
		/// </summary>
		public GePoint3d GetClosestPointTo(GePoint3d givenPoint, bool extend)
		{
			using(CfDBObjectAccessor<CfCurve, IDBCurve> accessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.Read))
			{
				return accessor.WrappedDBObject.GetClosestPointTo(givenPoint, extend);
			}
		}

		/// <summary>
		/// Adds a direction to the closest-point query; all three arguments go through as given.
		/// </summary>
		public GePoint3d GetClosestPointTo(GePoint3d givenPoint, GeVector3d direction, bool extend)
		{
			using(CfDBObjectAccessor<CfCurve, IDBCurve> accessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.Read))
			{
				return accessor.WrappedDBObject.GetClosestPointTo(givenPoint, direction, extend);
			}
		}

		/// <summary>
		/// Derivative overloads take either a parameter value or a point; both open a fresh
		/// Read-mode accessor per call.
		/// </summary>
		public GeVector3d GetFirstDerivative(double value)
		{
			using(CfDBObjectAccessor<CfCurve, IDBCurve> accessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.Read))
			{
				return accessor.WrappedDBObject.GetFirstDerivative(value);
			}
		}

		public GeVector3d GetFirstDerivative(GePoint3d point)
		{
			using(CfDBObjectAccessor<CfCurve, IDBCurve> accessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.Read))
			{
				return accessor.WrappedDBObject.GetFirstDerivative(point);
			}
		}

		/// <summary>
		/// Second-derivative overloads mirror the first-derivative pair in access mode and argument
		/// forms.
		/// </summary>
		public GeVector3d GetSecondDerivative(double value)
		{
			using(CfDBObjectAccessor<CfCurve, IDBCurve> accessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.Read))
			{
				return accessor.WrappedDBObject.GetSecondDerivative(value);
			}
		}

		public GeVector3d GetSecondDerivative(GePoint3d point)
		{
			using(CfDBObjectAccessor<CfCurve, IDBCurve> accessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.Read))
			{
				return accessor.WrappedDBObject.GetSecondDerivative(point);
			}
		}

		#endregion

	}
}
