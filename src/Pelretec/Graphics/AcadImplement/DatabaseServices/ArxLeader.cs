/*
 * Wraps an AutoCAD Leader entity behind the ILeader interface, so callers use the program's own
 * geometry, colour, line-weight and object-id types instead of AutoCAD's. Each property and method
 * reads or writes the wrapped Leader through the private WrappedLeader cast, converting values at
 * the boundary. Points, vectors and planes go through TranslatorForAcad, enums are cast by numeric
 * value, colours are rebuilt from RGB, and ids pass between ArxObjectId and the AutoCAD id type by
 * conversion. Explicit ILeader members take interface-typed values and forward them to the typed
 * public properties. No state is kept here beyond the wrapped entity.
 */
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricTranslator;
using Pelretec.Graphics.GeometricModel;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    /// <summary>
    /// Builds on ArxCurve, which holds the wrapped AutoCAD object; every member here expects that
    /// object to be a Leader.
    /// </summary>
    public class ArxLeader : ArxCurve, ILeader
    {
        /// <summary>
        /// Wraps a newly constructed AutoCAD Leader that belongs to no database yet.
        /// </summary>
        public ArxLeader()
            : base(new Leader())
        {
        }
        public ArxLeader(Leader acadLeader)
            : base(acadLeader)
        {
        }

        public override object Clone()
        {
            // Wraps whatever CloneAcadObject returns; if that copy is not a Leader, the as cast
            // hands null to the constructor.
            return new ArxLeader(CloneAcadObject() as Leader);
        }

        #region Public Properties
        /// <summary>
        /// Hides a base member with new and maps it onto the Leader's TextStyleId; assigning
        /// between ArxObjectId and the AutoCAD id relies on implicit conversions in both
        /// directions.
        /// </summary>
        public new ArxObjectId Dimtxsty
        {
            get
            {
                return WrappedLeader.TextStyleId;
            }
            set
            {
                WrappedLeader.TextStyleId = value;
            }
        }
        public new ArxObjectId Dimldrblk
        {
            get
            {
                return WrappedLeader.Dimldrblk;
            }
            set
            {
                WrappedLeader.Dimldrblk = value;
            }
        }
        public ArxObjectId DimensionStyle
        {
            get
            {
                return WrappedLeader.DimensionStyle;
            }
            set
            {
                WrappedLeader.DimensionStyle = value;
            }
        }
        /// <summary>
        /// Each read wraps the result of GetDimstyleData in a new ArxDimStyleTableRecord, so two
        /// reads never return the same wrapper; the setter reads value.WrappedDimStyleTableRecord,
        /// so assigning null throws NullReferenceException.
        /// </summary>
        public ArxDimStyleTableRecord DimstyleData
        {
            get
            {
                return new ArxDimStyleTableRecord(WrappedLeader.GetDimstyleData());
            }
            set
            {
                WrappedLeader.SetDimstyleData(value.WrappedDimStyleTableRecord);
            }
        }

        public ArxObjectId Annotation
        {
            get
            {
                return WrappedLeader.Annotation;
            }
            set
            {
                WrappedLeader.Annotation = value;
            }
        }
        #endregion

        #region Public Methods
        public void EvaluateLeader()
        {
            // Forwards to Leader.EvaluateLeader so AutoCAD recomputes the leader from its current
            // data; nothing is converted.
            WrappedLeader.EvaluateLeader();
        }
        public void SetPlane(GePlane value)
        {
            // The plane is converted through TranslatorForAcad; this is the only member here that
            // can change Normal, which has no setter.
            WrappedLeader.SetPlane(TranslatorForAcad.ToPlane(value));
        }
        public bool AppendVertex(GePoint3d pointToAdd)
        {
            // Returns the flag from Leader.AppendVertex unchanged, so a false result from AutoCAD
            // reaches the caller as is.
            return WrappedLeader.AppendVertex(TranslatorForAcad.ToPoint3d(pointToAdd));
        }
        public void RemoveLastVertex()
        {
            WrappedLeader.RemoveLastVertex();
        }
        public bool SetVertexAt(int index, GePoint3d pointValue)
        {
            // The index goes to AutoCAD with no range check in this wrapper; as with AppendVertex,
            // AutoCAD's result flag is returned.
            return WrappedLeader.SetVertexAt(index, TranslatorForAcad.ToPoint3d(pointValue));
        }
        /// <summary>
        /// The parameter is a vertex index, as in SetVertexAt; the AutoCAD point is converted back
        /// to GePoint3d.
        /// </summary>
        public GePoint3d VertexAt(int value)
        {
            return TranslatorForAcad.ToPoint3d(WrappedLeader.VertexAt(value));
        }
        #endregion

        #region Dim Style Properties
        /// <summary>
        /// Each property in this region reads and writes the Leader property of the same name, with
        /// no conversion for bool, int and double values.
        /// </summary>
        public bool Dimsah
        {
            get
            {
                return WrappedLeader.Dimsah;
            }
            set
            {
                WrappedLeader.Dimsah = value;
            }
        }
        public int Dimtad
        {
            get
            {
                return WrappedLeader.Dimtad;
            }
            set
            {
                WrappedLeader.Dimtad = value;
            }
        }
        public double Dimasz
        {
            get
            {
                return WrappedLeader.Dimasz;
            }
            set
            {
                WrappedLeader.Dimasz = value;
            }
        }
        public double Dimgap
        {
            get
            {
                return WrappedLeader.Dimgap;
            }
            set
            {
                WrappedLeader.Dimgap = value;
            }
        }
        public double Dimscale
        {
            get
            {
                return WrappedLeader.Dimscale;
            }
            set
            {
                WrappedLeader.Dimscale = value;
            }
        }
        public double Dimtxt
        {
            get
            {
                return WrappedLeader.Dimtxt;
            }
            set
            {
                WrappedLeader.Dimtxt = value;
            }
        }
        public Pelretec.Graphics.Interface.DatabaseServices.LineWeight Dimlwd
        {
            get
            {
                // Both directions cast by underlying numeric value, so the two LineWeight enums
                // must use the same numbers; a value with no match becomes an unnamed enum value
                // rather than failing.
                return (Pelretec.Graphics.Interface.DatabaseServices.LineWeight)WrappedLeader.Dimlwd;
            }
            set
            {
                WrappedLeader.Dimlwd = (Autodesk.AutoCAD.DatabaseServices.LineWeight)value;
            }
        }
        public Pelretec.Graphics.GeometricModel.Color Dimclrd
        {
            get
            {
                // Only red, green and blue cross the boundary: the getter builds a new Color from
                // the three components, and the setter always stores an RGB colour made with
                // Color.FromRgb.
                return new Pelretec.Graphics.GeometricModel.Color(WrappedLeader.Dimclrd.Red, WrappedLeader.Dimclrd.Green, WrappedLeader.Dimclrd.Blue);
            }
            set
            {
                WrappedLeader.Dimclrd = Autodesk.AutoCAD.Colors.Color.FromRgb(value.Red, value.Green, value.Blue);
            }
        }
        #endregion

        #region Leader properties
        public bool HasArrowHead
        {
            get
            {
                return WrappedLeader.HasArrowHead;
            }
            set
            {
                WrappedLeader.HasArrowHead = value;
            }
        }
        /// <summary>
        /// Read-only here; unlike HasArrowHead, it cannot be set through this wrapper.
        /// </summary>
        public bool HasHookLine
        {
            get
            {
                return WrappedLeader.HasHookLine;
            }
        }
        public bool IsSplined
        {
            get
            {
                return WrappedLeader.IsSplined;
            }
            set
            {
                WrappedLeader.IsSplined = value;
            }
        }
        /// <summary>
        /// Changes through this wrapper only by AppendVertex and RemoveLastVertex.
        /// </summary>
        public int NumVertices
        {
            get
            {
                return WrappedLeader.NumVertices;
            }
        }
        /// <summary>
        /// AnnoHeight and AnnoWidth are read-only and pass AutoCAD's values through unconverted.
        /// </summary>
        public double AnnoHeight
        {
            get
            {
                return WrappedLeader.AnnoHeight;
            }
        }
        public double AnnoWidth
        {
            get
            {
                return WrappedLeader.AnnoWidth;
            }
        }
        /// <summary>
        /// Read-only; to move the first or last end, call SetVertexAt with index 0 or NumVertices -
        /// 1.
        /// </summary>
        public GePoint3d FirstVertex
        {
            get
            {
                return TranslatorForAcad.ToPoint3d(WrappedLeader.FirstVertex);
            }
        }
        public GePoint3d LastVertex
        {
            get
            {
                return TranslatorForAcad.ToPoint3d(WrappedLeader.LastVertex);
            }
        }
        public GeVector3d Normal
        {
            get
            {
                return TranslatorForAcad.ToVector3d(WrappedLeader.Normal);
            }
        }
        /// <summary>
        /// Converted through TranslatorForAcad on both get and set, so the caller only ever handles
        /// GeVector3d.
        /// </summary>
        public GeVector3d AnnotationOffset
        {
            get
            {
                return TranslatorForAcad.ToVector3d(WrappedLeader.AnnotationOffset);
            }
            set
            {
                WrappedLeader.AnnotationOffset = TranslatorForAcad.ToVector3d(value);
            }
        }
        public Pelretec.Graphics.Interface.DatabaseServices.AnnotationType AnnoType
        {
            get
            {
                // Cast by numeric value from the AutoCAD enum, so both enums must share values;
                // the property has no setter here.
                return (Pelretec.Graphics.Interface.DatabaseServices.AnnotationType)WrappedLeader.AnnoType;
            }
        }
        #endregion

        #region Implement interface
        /// <summary>
        /// Explicit ILeader members forward to the typed properties; a style that is not an Arx one
        /// becomes null through the "as" cast, a null id becomes ArxObjectId.Null and an id of
        /// another kind throws on the cast.
        /// </summary>
        IDimStyleTableRecord ILeader.DimstyleData
        {
            get
            {
                return DimstyleData;
            }
            set
            {
                DimstyleData = value as ArxDimStyleTableRecord;
            }
        }
        IObjectId ILeader.Dimtxsty
        {
            get
            {
                return Dimtxsty;
            }
            set
            {
                Dimtxsty = ArxObjectId.Convert(value);
            }
        }
        IObjectId ILeader.Dimldrblk
        {
            get
            {
                return Dimldrblk;
            }
            set
            {
                Dimldrblk = ArxObjectId.Convert(value);
            }
        }
        IObjectId ILeader.DimensionStyle
        {
            get
            {
                return DimensionStyle;
            }
            set
            {
                DimensionStyle = ArxObjectId.Convert(value);
            }
        }
        IObjectId ILeader.Annotation
        {
            get
            {
                return Annotation;
            }
            set
            {
                Annotation = ArxObjectId.Convert(value);
            }
        }
        #endregion

        #region Private
        /// <summary>
        /// Every member goes through this cast; if the wrapped entity is not a Leader, it yields
        /// null and the first member access throws NullReferenceException.
        /// </summary>
        Leader WrappedLeader
        {
            get
            {
                return WrappedEntity as Leader;
            }
        }
        #endregion
    }
}
