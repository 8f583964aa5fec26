/*
 * Wraps a text style record and exposes its file names, flag byte, orientation, sizes, slant and
 * horizontal scale through ITextStyleTableRecord. As in the other record wrappers, each getter
 * opens a Read-mode CfDBObjectAccessor and each setter a Write-mode one around a single forwarded
 * call. The wrapper itself holds no text style state. Its typed view comes from the inherited
 * WrappedSymbolTableRecord rather than WrappedDBObject, so every member depends on the base
 * class's symbol-record view of the wrapped object.
 */
using System.Drawing;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.GraphicsInterface;


namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    /// <summary>
    /// Sealed wrapper. All of its values live in the wrapped record, and each access is scoped to a
    /// single property call.
    /// </summary>
    public sealed class CfTextStyleTableRecord : CfSymbolTableRecord, ITextStyleTableRecord
    {
        #region Constructors

        /// <summary>
        /// Asks the application-wide factory for a new text style record, so Application.Instance
        /// and its DBObjectFactory must already exist.
        /// </summary>
        public CfTextStyleTableRecord() : this(Application.Instance.DBObjectFactory.CreateTextStyleTableRecord())
        {
        }

        /// <summary>
        /// Hands an existing text style record to the base class as the wrapped object.
        /// </summary>
        public CfTextStyleTableRecord(ITextStyleTableRecord wrappee) : base(wrappee)
        {
        }

        /// <summary>
        /// Passes an object id to the base constructor, which decides how it becomes the wrapped
        /// object.
        /// </summary>
        public CfTextStyleTableRecord(IObjectId wrappee) : base(wrappee)
        {
        }

        /// <summary>
        /// Wraps the CloneWrappedDBObject result. If that result is not an ITextStyleTableRecord,
        /// the as cast gives null, and null reaches the wrapping constructor.
        /// </summary>
        public override object Clone()
        {
            return new CfTextStyleTableRecord(this.CloneWrappedDBObject() as ITextStyleTableRecord);
        }

        #endregion

        /// <summary>
        /// Cast from the base's WrappedSymbolTableRecord on every access. If that view is null or
        /// is not an ITextStyleTableRecord, every property below throws NullReferenceException.
        /// </summary>
        private ITextStyleTableRecord WrappedTextStyleTableRecord
        {
            get { return WrappedSymbolTableRecord as ITextStyleTableRecord; }
        }

        #region Properties

        /// <summary>
        /// The file name is forwarded as text. This wrapper neither resolves a path nor checks that
        /// a file exists.
        /// </summary>
        public string BigFontFileName
        {
            get
            {
                // The string is read inside the Read-mode scope and returned after the accessor is
                // disposed.
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedTextStyleTableRecord.BigFontFileName;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedTextStyleTableRecord.BigFontFileName = value;
                }
            }
        }

        /// <summary>
        /// Independent of BigFontFileName; setting one leaves the other unchanged in this wrapper.
        /// </summary>
        public string FileName
        {
            get
            {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedTextStyleTableRecord.FileName;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedTextStyleTableRecord.FileName = value;
                }
            }
        }

        /// <summary>
        /// The whole byte is read or replaced in one call. This wrapper does not split it into
        /// separate flags, and does not keep it in step with IsShapeFile or IsVertical.
        /// </summary>
        public byte FlagBits
        {
            get
            {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedTextStyleTableRecord.FlagBits;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedTextStyleTableRecord.FlagBits = value;
                }
            }
        }

        /// <summary>
        /// A boolean forwarded separately from FlagBits under the matching access mode.
        /// </summary>
        public bool IsShapeFile
        {
            get
            {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedTextStyleTableRecord.IsShapeFile;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedTextStyleTableRecord.IsShapeFile = value;
                }
            }
        }

        /// <summary>
        /// Same pass-through as IsShapeFile. A value set here is not echoed into FlagBits by this
        /// wrapper.
        /// </summary>
        public bool IsVertical
        {
            get
            {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedTextStyleTableRecord.IsVertical;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedTextStyleTableRecord.IsVertical = value;
                }
            }
        }

        /// <summary>
        /// Passed through as a raw double, with no unit conversion or range limit applied here.
        /// </summary>
        public double ObliquingAngle
        {
            get
            {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedTextStyleTableRecord.ObliquingAngle;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedTextStyleTableRecord.ObliquingAngle = value;
                }
            }
        }

        /// <summary>
        /// Forwarded on its own; this wrapper never copies TextSize into it.
        /// </summary>
        public double PriorSize
        {
            get
            {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedTextStyleTableRecord.PriorSize;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedTextStyleTableRecord.PriorSize = value;
                }
            }
        }

        /// <summary>
        /// Setting TextSize does not update PriorSize in this wrapper. Any link between the two is
        /// left to the wrapped record.
        /// </summary>
        public double TextSize
        {
            get
            {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedTextStyleTableRecord.TextSize;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedTextStyleTableRecord.TextSize = value;
                }
            }
        }

        /// <summary>
        /// Zero, negative or NaN scale values are not filtered here and reach the wrapped record
        /// unchanged.
        /// </summary>
        public double XScale
        {
            get
            {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedTextStyleTableRecord.XScale;
                }
            }
            set
            {
                // Final setter. Like every setter in this class, it performs one Write-mode
                // assignment that is disposed even if the wrapped record throws.
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedTextStyleTableRecord.XScale = value;
                }
            }
        }

        #endregion
    }
}
