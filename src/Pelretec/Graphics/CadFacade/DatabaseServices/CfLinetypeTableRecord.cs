/*
 * Wraps a linetype record and forwards its descriptive text, pattern settings and per-dash data
 * through ILinetypeTableRecord. The record is either created by the application's object factory
 * or supplied by the caller. Every property and method builds a CfDBObjectAccessor, with Read mode
 * for queries and Write mode for changes, and makes exactly one call on the wrapped record inside
 * that using block. Per-dash members take an int index that is passed straight through, so range
 * rules, and how indexes relate to NumDashes, are decided by the wrapped record. Cloning copies
 * the wrapped object through its own Clone method and wraps the copy.
 */
using System.Drawing;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.GraphicsInterface;


namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    /// <summary>
    /// Sealed wrapper. It holds no state of its own beyond what CfSymbolTableRecord keeps, so every
    /// value below is read from or written to the wrapped record.
    /// </summary>
    public sealed class CfLinetypeTableRecord : CfSymbolTableRecord, ILinetypeTableRecord
    {
        #region Constructors

        /// <summary>
        /// Asks the application-wide factory for a new linetype record, so Application.Instance and
        /// its DBObjectFactory must already be available.
        /// </summary>
        public CfLinetypeTableRecord() : this(Application.Instance.DBObjectFactory.CreateLinetypeTableRecord())
        {
        }

        /// <summary>
        /// Passes an existing linetype record to the base class, which stores it as the wrapped
        /// object.
        /// </summary>
        public CfLinetypeTableRecord(ILinetypeTableRecord wrappee) : base(wrappee)
        {
        }

        /// <summary>
        /// Calls Clone on the wrapped object itself, not the base CloneWrappedDBObject helper that
        /// the other wrappers in this namespace use. A result that is not an ILinetypeTableRecord
        /// becomes null through the as cast and is handed to the constructor as null.
        /// </summary>
        public override object Clone()
        {
            return new CfLinetypeTableRecord(this.WrappedDBObject.Clone() as ILinetypeTableRecord);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Typed view recomputed on each access. A wrapped object that does not implement
        /// ILinetypeTableRecord makes it null, and every member below would then throw
        /// NullReferenceException.
        /// </summary>
        private ILinetypeTableRecord WrappedLinetypeTableRecord
        {
            get { return WrappedDBObject as ILinetypeTableRecord; }
        }

        /// <summary>
        /// Uses a Read-mode accessor to get and a Write-mode accessor to set. The string is not
        /// trimmed, length-checked or null-checked here.
        /// </summary>
        public string AsciiDescription
        {
            get
            {
                using (new CfDBObjectAccessor<CfLinetypeTableRecord, ILinetypeTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLinetypeTableRecord.AsciiDescription;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfLinetypeTableRecord, ILinetypeTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedLinetypeTableRecord.AsciiDescription = value;
                }
            }
        }

        /// <summary>
        /// Kept separate from AsciiDescription; setting either one leaves the other untouched in
        /// this wrapper.
        /// </summary>
        public string Comments
        {
            get
            {
                using (new CfDBObjectAccessor<CfLinetypeTableRecord, ILinetypeTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLinetypeTableRecord.Comments;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfLinetypeTableRecord, ILinetypeTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedLinetypeTableRecord.Comments = value;
                }
            }
        }

        /// <summary>
        /// A boolean forwarded under the matching access mode; nothing in this wrapper reacts to
        /// it.
        /// </summary>
        public bool IsScaledToFit
        {
            get
            {
                using (new CfDBObjectAccessor<CfLinetypeTableRecord, ILinetypeTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLinetypeTableRecord.IsScaledToFit;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfLinetypeTableRecord, ILinetypeTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedLinetypeTableRecord.IsScaledToFit = value;
                }
            }
        }

        /// <summary>
        /// Setting the count is one Write-mode call. This wrapper does not resize, clear or
        /// validate any per-dash entries, so what happens to existing dash data when the count
        /// changes is up to the wrapped record.
        /// </summary>
        public int NumDashes
        {
            get
            {
                using (new CfDBObjectAccessor<CfLinetypeTableRecord, ILinetypeTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLinetypeTableRecord.NumDashes;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfLinetypeTableRecord, ILinetypeTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedLinetypeTableRecord.NumDashes = value;
                }
            }
        }

        /// <summary>
        /// Forwarded as given. It is not derived here from the dash lengths and is not compared
        /// with their sum.
        /// </summary>
        public double PatternLength
        {
            get
            {
                using (new CfDBObjectAccessor<CfLinetypeTableRecord, ILinetypeTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLinetypeTableRecord.PatternLength;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfLinetypeTableRecord, ILinetypeTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedLinetypeTableRecord.PatternLength = value;
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The index goes to the wrapped record unchecked. A negative index, or one at or beyond
        /// NumDashes, is dealt with there, not in this wrapper.
        /// </summary>
        public double DashLengthAt(int index)
        {
            using (new CfDBObjectAccessor<CfLinetypeTableRecord, ILinetypeTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
            {
                return WrappedLinetypeTableRecord.DashLengthAt(index);
            }
        }

        /// <summary>
        /// Write-mode counterpart of DashLengthAt. The length and index are forwarded as given,
        /// with no sign or range check.
        /// </summary>
        public void SetDashLengthAt(int index, double value)
        {
            using (new CfDBObjectAccessor<CfLinetypeTableRecord, ILinetypeTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
            {
                WrappedLinetypeTableRecord.SetDashLengthAt(index, value);
            }
        }

        /// <summary>
        /// Opens a Write-mode accessor for one per-dash flag. It does not first check that the dash
        /// at that index carries a shape.
        /// </summary>
        public void SetShapeIsUcsOrientedAt(int index, bool isOriented)
        {
            using (new CfDBObjectAccessor<CfLinetypeTableRecord, ILinetypeTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
            {
                WrappedLinetypeTableRecord.SetShapeIsUcsOrientedAt(index, isOriented);
            }
        }

        /// <summary>
        /// Forwards the shape number for one dash. This wrapper does not check that the number
        /// exists in any shape source.
        /// </summary>
        public void SetShapeNumberAt(int index, int shapeNumber)
        {
            using (new CfDBObjectAccessor<CfLinetypeTableRecord, ILinetypeTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
            {
                WrappedLinetypeTableRecord.SetShapeNumberAt(index, shapeNumber);
            }
        }

        /// <summary>
        /// Passes the offset vector through unchanged for the dash at the given index.
        /// </summary>
        public void SetShapeOffsetAt(int index, GeVector3d offset)
        {
            using (new CfDBObjectAccessor<CfLinetypeTableRecord, ILinetypeTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
            {
                WrappedLinetypeTableRecord.SetShapeOffsetAt(index, offset);
            }
        }

        /// <summary>
        /// Forwards the rotation as a raw double; no unit conversion or normalisation is done here.
        /// </summary>
        public void SetShapeRotationAt(int index, double rotation)
        {
            using (new CfDBObjectAccessor<CfLinetypeTableRecord, ILinetypeTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
            {
                WrappedLinetypeTableRecord.SetShapeRotationAt(index, rotation);
            }
        }

        /// <summary>
        /// The scale is forwarded without filtering zero, negative or NaN values.
        /// </summary>
        public void SetShapeScaleAt(int index, double scale)
        {
            using (new CfDBObjectAccessor<CfLinetypeTableRecord, ILinetypeTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
            {
                WrappedLinetypeTableRecord.SetShapeScaleAt(index, scale);
            }
        }

        /// <summary>
        /// The id is forwarded without checking that it is non-null or what kind of record it
        /// refers to.
        /// </summary>
        public void SetShapeStyleAt(int index, IObjectId id)
        {
            using (new CfDBObjectAccessor<CfLinetypeTableRecord, ILinetypeTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
            {
                WrappedLinetypeTableRecord.SetShapeStyleAt(index, id);
            }
        }

        /// <summary>
        /// A null or empty string is forwarded unchanged for the given dash.
        /// </summary>
        public void SetTextAt(int index, string value)
        {
            using (new CfDBObjectAccessor<CfLinetypeTableRecord, ILinetypeTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
            {
                WrappedLinetypeTableRecord.SetTextAt(index, value);
            }
        }

        /// <summary>
        /// Each per-dash getter from here on opens a Read-mode accessor and returns the wrapped
        /// record's answer for that index. The value is evaluated before the accessor is disposed.
        /// </summary>
        public bool ShapeIsUcsOrientedAt(int index)
        {
            using (new CfDBObjectAccessor<CfLinetypeTableRecord, ILinetypeTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
            {
                return WrappedLinetypeTableRecord.ShapeIsUcsOrientedAt(index);
            }
        }

        /// <summary>
        /// Returns the stored shape number for the dash; it is not looked up or translated here.
        /// </summary>
        public int ShapeNumberAt(int index)
        {
            using (new CfDBObjectAccessor<CfLinetypeTableRecord, ILinetypeTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
            {
                return WrappedLinetypeTableRecord.ShapeNumberAt(index);
            }
        }

        /// <summary>
        /// Returns the offset vector exactly as the wrapped record provides it.
        /// </summary>
        public GeVector3d ShapeOffsetAt(int index)
        {
            using (new CfDBObjectAccessor<CfLinetypeTableRecord, ILinetypeTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
            {
                return WrappedLinetypeTableRecord.ShapeOffsetAt(index);
            }
        }

        /// <summary>
        /// Returns the raw rotation value, in whatever units the wrapped record stores.
        /// </summary>
        public double ShapeRotationAt(int index)
        {
            using (new CfDBObjectAccessor<CfLinetypeTableRecord, ILinetypeTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
            {
                return WrappedLinetypeTableRecord.ShapeRotationAt(index);
            }
        }

        /// <summary>
        /// Returns the stored scale with no adjustment.
        /// </summary>
        public double ShapeScaleAt(int index)
        {
            using (new CfDBObjectAccessor<CfLinetypeTableRecord, ILinetypeTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
            {
                return WrappedLinetypeTableRecord.ShapeScaleAt(index);
            }
        }

        /// <summary>
        /// Returns the stored id, which may be whatever the wrapped record holds for a dash that
        /// has no shape.
        /// </summary>
        public IObjectId ShapeStyleAt(int index)
        {
            using (new CfDBObjectAccessor<CfLinetypeTableRecord, ILinetypeTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
            {
                return WrappedLinetypeTableRecord.ShapeStyleAt(index);
            }
        }

        /// <summary>
        /// Last per-dash getter. It forwards the index and returns the string from the wrapped
        /// record unchanged.
        /// </summary>
        public string TextAt(int index)
        {
            using (new CfDBObjectAccessor<CfLinetypeTableRecord, ILinetypeTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
            {
                return WrappedLinetypeTableRecord.TextAt(index);
            }
        }

        #endregion
    }
}
