/*
 * Wraps a leader database object behind ILeader so that callers work with a CfCurve-derived object
 * instead of the underlying one. Every property accessor and every method after Clone opens a
 * CfDBObjectAccessor in a using block. Setters and mutating methods use Write mode, while getters
 * and VertexAt use Read mode. Each forwards the single call to acc.WrappedDBObject, and the
 * accessor is disposed when the block ends. The class holds no fields of its own, so each read
 * goes back to the wrapped object, and setting several properties opens one accessor per
 * assignment.
 */
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	public class CfLeader : CfCurve, ILeader
	{
		/// <summary>
		/// Creates a fresh leader through the application's DBObjectFactory and wraps it through
		/// the ILeader constructor, so it depends on Application.Instance and its factory being
		/// available when it runs.
		/// </summary>
		public CfLeader() : this(Application.Instance.DBObjectFactory.CreateLeader())
		{
		}
		
		/// <summary>
		/// Wraps an existing leader object, handing it unchanged to the CfCurve base constructor.
		/// </summary>
		public CfLeader(ILeader acadLeader) : base(acadLeader)
		{
		}
		
		/// <summary>
		/// Refers to a leader by its database object id rather than by an in-memory instance; the
		/// id goes unchanged to the base constructor.
		/// </summary>
		public CfLeader(IObjectId id) : base(id)
		{
		}
		
		/// <summary>
		/// Clones the wrapped object and wraps the copy in a new CfLeader; the cast uses as, so a
		/// clone that is not an ILeader reaches the ILeader constructor as null instead of raising
		/// an InvalidCastException here.
		/// </summary>
		public override object Clone()
		{
			return new CfLeader(CloneWrappedDBObject()as ILeader);
		}
		
		/// <summary>
		/// Setters open the accessor in Write mode and getters in Read mode, both with the same
		/// true, true flags; the Dim properties below repeat this pattern, so a change to how
		/// access is opened has to be made in each of them.
		/// </summary>
		public bool Dimsah
		{
			set
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Write, true, true)) {
					acc.WrappedDBObject.Dimsah = value;
				}
			}
			get
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Read, true, true)) {
					return acc.WrappedDBObject.Dimsah;
				}
			}
		}
		
		public int Dimtad
		{
			set
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Write, true, true)) {
					acc.WrappedDBObject.Dimtad = value;
				}
			}
			get
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Read, true, true)) {
					return acc.WrappedDBObject.Dimtad;
				}
			}
		}
		
		public double Dimasz
		{
			set
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Write, true, true)) {
					acc.WrappedDBObject.Dimasz = value;
				}
			}
			get
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Read, true, true)) {
					return acc.WrappedDBObject.Dimasz;
				}
			}
		}
		
		public double Dimgap
		{
			set
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Write, true, true)) {
					acc.WrappedDBObject.Dimgap = value;
				}
			}
			get
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Read, true, true)) {
					return acc.WrappedDBObject.Dimgap;
				}
			}
		}
		
		public double Dimscale
		{
			set
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Write, true, true)) {
					acc.WrappedDBObject.Dimscale = value;
				}
			}
			get
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Read, true, true)) {
					return acc.WrappedDBObject.Dimscale;
				}
			}
		}
		
		public double Dimtxt
		{
			set
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Write, true, true)) {
					acc.WrappedDBObject.Dimtxt = value;
				}
			}
			get
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Read, true, true)) {
					return acc.WrappedDBObject.Dimtxt;
				}
			}
		}
		
		public IObjectId Dimtxsty
		{
			set
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Write, true, true)) {
					acc.WrappedDBObject.Dimtxsty = value;
				}
			}
			get
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Read, true, true)) {
					return acc.WrappedDBObject.Dimtxsty;
				}
			}
		}
		
		public IObjectId Dimldrblk
		{
			set
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Write, true, true)) {
					acc.WrappedDBObject.Dimldrblk = value;
				}
			}
			get
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Read, true, true)) {
					return acc.WrappedDBObject.Dimldrblk;
				}
			}
		}
		
		public IObjectId DimensionStyle
		{
			set
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Write, true, true)) {
					acc.WrappedDBObject.DimensionStyle = value;
				}
			}
			get
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Read, true, true)) {
					return acc.WrappedDBObject.DimensionStyle;
				}
			}
		}
		
		public LineWeight Dimlwd
		{
			set
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Write, true, true)) {
					acc.WrappedDBObject.Dimlwd = value;
				}
			}
			get
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Read, true, true)) {
					return acc.WrappedDBObject.Dimlwd;
				}
			}
		}
		
		public IDimStyleTableRecord DimstyleData
		{
			set
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Write, true, true)) {
					acc.WrappedDBObject.DimstyleData = value;
				}
			}
			get
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Read, true, true)) {
					return acc.WrappedDBObject.DimstyleData;
				}
			}
		}
	
		public Color Dimclrd
		{
			set
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Write, true, true)) {
					acc.WrappedDBObject.Dimclrd = value;
				}
			}
			get
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Read, true, true)) {
					// Builds a new Color from only the Red, Green and Blue components of the
					// wrapped color, reading Dimclrd three times inside the one Read accessor,
					// while the setter hands the given Color over as passed.
					return new Color(acc.WrappedDBObject.Dimclrd.Red, acc.WrappedDBObject.Dimclrd.Green, acc.WrappedDBObject.Dimclrd.Blue);
				}
			}
		}
	
		public bool HasArrowHead
		{
			set
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Write, true, true)) {
					acc.WrappedDBObject.HasArrowHead = value;
				}
			}
			get
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Read, true, true)) {
					return acc.WrappedDBObject.HasArrowHead;
				}
			}
		}
		
		/// <summary>
		/// Read-only here: it reports the wrapped leader's state and offers no setter.
		/// </summary>
		public bool HasHookLine
		{
			get
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Read, true, true)) {
					return acc.WrappedDBObject.HasHookLine;
				}
			}
		}
		
		public bool IsSplined 
		{
			set
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Write, true, true)) {
					acc.WrappedDBObject.IsSplined = value;
				}
			}
			get
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Read, true, true)) {
					return acc.WrappedDBObject.IsSplined;
				}
			}
		}
		
		/// <summary>
		/// Read-only count taken from the wrapped leader on each call; nothing here limits the
		/// indexes given to VertexAt or SetVertexAt against it.
		/// </summary>
		public int NumVertices
		{
			get
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Read, true, true)) {
					return acc.WrappedDBObject.NumVertices;
				}
			}
		}
		
		/// <summary>
		/// AnnoHeight and AnnoWidth, like FirstVertex, LastVertex, Normal and AnnoType below, have
		/// no setter and only forward a Read access.
		/// </summary>
		public double AnnoHeight
		{
			get
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Read, true, true)) {
					return acc.WrappedDBObject.AnnoHeight;
				}
			}
		}
		
		public double AnnoWidth
		{
			get
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Read, true, true)) {
					return acc.WrappedDBObject.AnnoWidth;
				}
			}
		}
	
		public GePoint3d FirstVertex
		{
			get
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Read, true, true)) {
					return acc.WrappedDBObject.FirstVertex;
				}
			}
		}
		
		public GePoint3d LastVertex
		{
			get
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Read, true, true)) {
					return acc.WrappedDBObject.LastVertex;
				}
			}
		}
		
		public GeVector3d Normal
		{
			get
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Read, true, true)) {
					return acc.WrappedDBObject.Normal;
				}
			}
		}
		
		public GeVector3d AnnotationOffset
		{
			set
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Write, true, true)) {
					acc.WrappedDBObject.AnnotationOffset = value;
				}
			}
			get
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Read, true, true)) {
					return acc.WrappedDBObject.AnnotationOffset;
				}
			}
		}
		
		public IObjectId Annotation
		{
			set
			{
				// Unlike every other member, this setter opens its Write accessor without the two
				// trailing true arguments the rest pass, while the getter keeps the usual form.
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Write)) {
					acc.WrappedDBObject.Annotation = value;
				}
			}
			get
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Read, true, true)) {
					return acc.WrappedDBObject.Annotation;
				}
			}
		}
		
		public AnnotationType AnnoType
		{
			get
			{
				using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Read, true, true)) {
					return acc.WrappedDBObject.AnnoType;
				}
			}
		}
		
		/// <summary>
		/// Opened in Write mode, like the other mutating calls, so the wrapped leader's evaluation
		/// runs against a writable object.
		/// </summary>
		public void EvaluateLeader()
		{
			using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Write, true, true)) {
				acc.WrappedDBObject.EvaluateLeader();
			}
		}
		
		/// <summary>
		/// Passes the plane straight to the wrapped leader under Write access, with no check on the
		/// value here.
		/// </summary>
		public void SetPlane(GePlane value)
		{
			using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Write, true, true)) {
				acc.WrappedDBObject.SetPlane(value);
			}
		}
		
		/// <summary>
		/// Returns whatever bool the wrapped AppendVertex reports, so a false result reaches the
		/// caller unchanged and nothing is thrown at this level.
		/// </summary>
		public bool AppendVertex(GePoint3d pointToAdd)
		{
			using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Write, true, true)) {
				return acc.WrappedDBObject.AppendVertex(pointToAdd);
			}
		}
		
		/// <summary>
		/// Makes no count check here, so the outcome on a leader with no vertices is left to the
		/// wrapped object.
		/// </summary>
		public void RemoveLastVertex()
		{
			using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Write, true, true)) {
				acc.WrappedDBObject.RemoveLastVertex();
			}
		}
		
		/// <summary>
		/// The index is passed through unvalidated and the wrapped bool result is returned, so an
		/// out-of-range index is handled by the wrapped leader.
		/// </summary>
		public bool SetVertexAt(int index, GePoint3d pointValue)
		{
			using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Write, true, true)) {
				return acc.WrappedDBObject.SetVertexAt(index, pointValue);
			}
		}
		
		/// <summary>
		/// The parameter named value is the vertex index, forwarded unchecked; this is the only
		/// method here that opens a Read accessor.
		/// </summary>
		public GePoint3d VertexAt(int value)
		{
			using(CfDBObjectAccessor<CfLeader, ILeader> acc = new CfDBObjectAccessor<CfLeader, ILeader>(this, AccessMode.Read, true, true)) {
				return acc.WrappedDBObject.VertexAt(value);
			}
		}
	}
}
