/*
 * Wraps a text style record behind ITextStyleTableRecord and forwards its nine public properties
 * to it. Unlike the entity wrappers, each property creates a CfDBObjectAccessor without keeping it
 * in a variable. The accessor only brackets the access, opened for reading or writing and disposed
 * when it ends. The value itself is reached through WrappedTextStyleTableRecord, a cast of the
 * base class's WrappedSymbolTableRecord. The parameterless constructor gets a new record from
 * Application.Instance.DBObjectFactory; the others wrap an existing record or id.
 */
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CadFacade.DatabaseServices {
    /// <summary>
    /// Derives from CfSymbolTableRecord rather than CfEntity and takes the wrapped record from that
    /// base through WrappedSymbolTableRecord.
    /// </summary>
    public sealed class CfTextStyleTableRecord : CfSymbolTableRecord, ITextStyleTableRecord {
        /// <summary>
        /// No properties are set, so the record starts with whatever values the factory gives it.
        /// </summary>
        public CfTextStyleTableRecord() : this (Application.Instance.DBObjectFactory.CreateTextStyleTableRecord()) {
        }

        public CfTextStyleTableRecord(ITextStyleTableRecord wrappee) : base(wrappee) {
        }

        public CfTextStyleTableRecord(IObjectId wrappee) : base(wrappee) {
        }

        /// <summary>
        /// Uses as rather than a cast, so a copy that is not an ITextStyleTableRecord reaches the
        /// constructor as null instead of throwing here.
        /// </summary>
        public override object Clone() {
            return new CfTextStyleTableRecord(CloneWrappedDBObject() as ITextStyleTableRecord);
        }

        public string BigFontFileName {
            get {
                // The read of WrappedTextStyleTableRecord sits inside the using block, so it runs
                // while the accessor is open; moving it outside would read after the accessor is
                // disposed.
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this, AccessMode.ForRead)) {
                    return WrappedTextStyleTableRecord.BigFontFileName;
                }
            }
            set {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this, AccessMode.ForWrite)) {
                    WrappedTextStyleTableRecord.BigFontFileName = value;
                }
            }
        }

        public string FileName {
            get {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this, AccessMode.ForRead)) {
                    return WrappedTextStyleTableRecord.FileName;
                }
            }
            set {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this, AccessMode.ForWrite)) {
                    WrappedTextStyleTableRecord.FileName = value;
                }
            }
        }

        /// <summary>
        /// The flags byte is passed through whole; no single bit is read or changed in this
        /// wrapper.
        /// </summary>
        public byte FlagBits {
            get {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this, AccessMode.ForRead)) {
                    return WrappedTextStyleTableRecord.FlagBits;
                }
            }
            set {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this, AccessMode.ForWrite)) {
                    WrappedTextStyleTableRecord.FlagBits = value;
                }
            }
        }

        public bool IsShapeFile {
            get {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this, AccessMode.ForRead)) {
                    return WrappedTextStyleTableRecord.IsShapeFile;
                }
            }
            set {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this, AccessMode.ForWrite)) {
                    WrappedTextStyleTableRecord.IsShapeFile = value;
                }
            }
        }

        public bool IsVertical {
            get {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this, AccessMode.ForRead)) {
                    return WrappedTextStyleTableRecord.IsVertical;
                }
            }
            set {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this, AccessMode.ForWrite)) {
                    WrappedTextStyleTableRecord.IsVertical = value;
                }
            }
        }

        /// <summary>
        /// Angles and sizes are passed as given, with no unit conversion or range check in this
        /// wrapper.
        /// </summary>
        public double ObliquingAngle {
            get {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this, AccessMode.ForRead)) {
                    return WrappedTextStyleTableRecord.ObliquingAngle;
                }
            }
            set {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this, AccessMode.ForWrite)) {
                    WrappedTextStyleTableRecord.ObliquingAngle = value;
                }
            }
        }

        public double PriorSize {
            get {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this, AccessMode.ForRead)) {
                    return WrappedTextStyleTableRecord.PriorSize;
                }
            }
            set {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this, AccessMode.ForWrite)) {
                    WrappedTextStyleTableRecord.PriorSize = value;
                }
            }
        }

        public double TextSize {
            get {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this, AccessMode.ForRead)) {
                    return WrappedTextStyleTableRecord.TextSize;
                }
            }
            set {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this, AccessMode.ForWrite)) {
                    WrappedTextStyleTableRecord.TextSize = value;
                }
            }
        }

        public double XScale {
            get {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this, AccessMode.ForRead)) {
                    return WrappedTextStyleTableRecord.XScale;
                }
            }
            set {
                using (new CfDBObjectAccessor<CfTextStyleTableRecord, ITextStyleTableRecord>(this, AccessMode.ForWrite)) {
                    WrappedTextStyleTableRecord.XScale = value;
                }
            }
        }

        /// <summary>
        /// Returns null if the base's wrapped record is not an ITextStyleTableRecord, and then
        /// every property above throws a NullReferenceException inside its accessor block.
        /// </summary>
        private ITextStyleTableRecord WrappedTextStyleTableRecord {
            get {
                return WrappedSymbolTableRecord as ITextStyleTableRecord;
            }
        }
    }
}
