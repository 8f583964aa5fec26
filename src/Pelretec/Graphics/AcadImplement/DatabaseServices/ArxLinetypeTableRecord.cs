/*
 * Adapts an AutoCAD LinetypeTableRecord to the library's ILinetypeTableRecord interface by
 * forwarding each property and indexed accessor to the record held by the base class. Most members
 * pass values through unchanged. Shape offsets are converted by TranslatorForAcad between
 * GeVector3d and the Vector2d the record uses. Shape style ids are rebuilt from IObjectId.OldId or
 * wrapped in ArxObjectId. Index arguments are passed as given, so their valid range is whatever
 * the wrapped record accepts.
 */
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;
using Pelretec.Graphics;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricTranslator;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    public sealed class ArxLinetypeTableRecord : ArxSymbolTableRecord, Pelretec.Graphics.Interface.DatabaseServices.ILinetypeTableRecord
    {
        
        /// <summary>
        /// Wraps a newly created LinetypeTableRecord that does not yet belong to any database.
        /// </summary>
        public ArxLinetypeTableRecord()
            : this(new LinetypeTableRecord())
        {
        }

        public ArxLinetypeTableRecord(LinetypeTableRecord wrappee)
            : base(wrappee)
        {
        }
        public override object Clone()
        {
            // The cast uses as, so if CloneAcadObject returns anything other than a
            // LinetypeTableRecord, the new wrapper receives null.
            return new ArxLinetypeTableRecord(this.CloneAcadObject() as LinetypeTableRecord);
        }

        /// <summary>
        /// Casts on every access instead of caching; if the base holds another object type this
        /// yields null and the forwarding members below throw.
        /// </summary>
        private LinetypeTableRecord WrappedLinetypeTableRecord
        {
            get { return WrappedRXObject as LinetypeTableRecord; }
        }

        #region ILinetypeTableRecord Members

        public string AsciiDescription
        {
            get { return WrappedLinetypeTableRecord.AsciiDescription; }
            set { WrappedLinetypeTableRecord.AsciiDescription = value; }
        }

        public string Comments
        {
            get { return WrappedLinetypeTableRecord.Comments; }
            set { WrappedLinetypeTableRecord.Comments = value; }
        }

        public bool IsScaledToFit
        {
            get { return WrappedLinetypeTableRecord.IsScaledToFit; }
            set { WrappedLinetypeTableRecord.IsScaledToFit = value; }
        }

        public int NumDashes
        {
            get { return WrappedLinetypeTableRecord.NumDashes; }
            set { WrappedLinetypeTableRecord.NumDashes = value; }
        }

        public double PatternLength
        {
            get { return WrappedLinetypeTableRecord.PatternLength; }
            set { WrappedLinetypeTableRecord.PatternLength = value; }
        }

        public double DashLengthAt(int index)
        {
            return WrappedLinetypeTableRecord.DashLengthAt(index);
        }

        public void SetDashLengthAt(int index, double value)
        {
            WrappedLinetypeTableRecord.SetDashLengthAt(index, value);
        }

        public void SetShapeIsUcsOrientedAt(int index, bool isOriented)
        {
            WrappedLinetypeTableRecord.SetShapeIsUcsOrientedAt(index, isOriented);
        }

        public void SetShapeNumberAt(int index, int shapeNumber)
        {
            WrappedLinetypeTableRecord.SetShapeNumberAt(index, shapeNumber);
        }

        /// <summary>
        /// The record keeps a 2D offset, so the 3D vector goes through TranslatorForAcad.ToVector2d
        /// before being stored.
        /// </summary>
        public void SetShapeOffsetAt(int index, GeVector3d offset)
        {
            WrappedLinetypeTableRecord.SetShapeOffsetAt(index, TranslatorForAcad.ToVector2d(offset));
        }

        public void SetShapeRotationAt(int index, double rotation)
        {
            WrappedLinetypeTableRecord.SetShapeRotationAt(index, rotation);
        }

        public void SetShapeScaleAt(int index, double scale)
        {
            WrappedLinetypeTableRecord.SetShapeScaleAt(index, scale);
        }

        public void SetShapeStyleAt(int index, IObjectId id)
        {
            // A new AutoCAD ObjectId is built from the id's OldId value, not unwrapped from an
            // ArxObjectId.
            WrappedLinetypeTableRecord.SetShapeStyleAt(index, new ObjectId(id.OldId));
        }

        public void SetTextAt(int index, string value)
        {
            WrappedLinetypeTableRecord.SetTextAt(index, value);
        }

        public bool ShapeIsUcsOrientedAt(int index)
        {
            return WrappedLinetypeTableRecord.ShapeIsUcsOrientedAt(index);
        }

        public int ShapeNumberAt(int index)
        {
            return WrappedLinetypeTableRecord.ShapeNumberAt(index);
        }

        public GeVector3d ShapeOffsetAt(int index)
        {
            Vector2d vector = WrappedLinetypeTableRecord.ShapeOffsetAt(index);
            // This ToVector2d overload converts the other way, from the stored Vector2d to the
            // library's GeVector3d.
            return TranslatorForAcad.ToVector2d(vector);
        }

        public double ShapeRotationAt(int index)
        {
            return WrappedLinetypeTableRecord.ShapeRotationAt(index);
        }

        public double ShapeScaleAt(int index)
        {
            return WrappedLinetypeTableRecord.ShapeScaleAt(index);
        }

        public IObjectId ShapeStyleAt(int index)
        {
            // Each call wraps the returned ObjectId in a new ArxObjectId, so two calls give
            // separate wrapper instances.
            return new ArxObjectId(WrappedLinetypeTableRecord.ShapeStyleAt(index));
        }

        public string TextAt(int index)
        {
            return WrappedLinetypeTableRecord.TextAt(index);
        }

        #endregion
    }
}
