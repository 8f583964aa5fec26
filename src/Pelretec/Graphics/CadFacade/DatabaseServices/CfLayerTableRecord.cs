/*
 * Wraps a layer record and exposes its layer settings through ILayerTableRecord. The record comes
 * from the application's object factory, from a caller-supplied ILayerTableRecord, or from an
 * object id. Every property read or write builds a short-lived CfDBObjectAccessor with Read or
 * Write mode, makes one forwarded call on the wrapped record inside that using block, and then
 * disposes the accessor. An access scope therefore lasts for one property call and is never held
 * across calls. The wrapper stores no layer values itself; the wrapped object inherited from
 * CfSymbolTableRecord is the only place they live.
 */
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.GraphicsInterface;



namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    /// <summary>
    /// Sealed, so the per-property accessor pattern below cannot be changed by a subclass. It adds
    /// only layer-specific members to what the symbol-record wrapper base already provides.
    /// </summary>
    public sealed class CfLayerTableRecord : CfSymbolTableRecord, ILayerTableRecord
    {
        #region Constructors

        /// <summary>
        /// Asks the application-wide factory for a new layer record and chains to the wrapping
        /// constructor. Application.Instance and its DBObjectFactory are dereferenced here, so both
        /// must already be set up when a layer is created this way.
        /// </summary>
        public CfLayerTableRecord() : this(Application.Instance.DBObjectFactory.CreateLayerTableRecord())
        {
        }

        /// <summary>
        /// Hands an existing record to the base class, which keeps it as the wrapped object that
        /// every property below forwards to.
        /// </summary>
        public CfLayerTableRecord(ILayerTableRecord wrappee) : base(wrappee)
        {
        }

        /// <summary>
        /// Takes an object id instead of a record and passes it to the base constructor, which
        /// decides how the id is later turned into the wrapped object.
        /// </summary>
        public CfLayerTableRecord(IObjectId wrappee) : base(wrappee)
        {
        }

        /// <summary>
        /// Wraps whatever CloneWrappedDBObject returns in a new layer wrapper. If that result is
        /// not an ILayerTableRecord, the as cast yields null, and null is what reaches the wrapping
        /// constructor.
        /// </summary>
        public override object Clone()
        {
            return new CfLayerTableRecord(this.CloneWrappedDBObject() as ILayerTableRecord);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Typed view of the inherited wrapped object, recomputed on every access rather than
        /// cached. When the wrapped object does not implement ILayerTableRecord, the as cast gives
        /// null and each member access below throws NullReferenceException.
        /// </summary>
        private ILayerTableRecord WrappedLayerTableRecord
        {
            get { return WrappedDBObject as ILayerTableRecord; }
        }

        /// <summary>
        /// Shows the pattern every property in this class follows. A CfDBObjectAccessor is created
        /// for this wrapper with the matching AccessMode, exactly one member of the wrapped record
        /// is touched, and the using statement disposes the accessor even if that member throws.
        /// </summary>
        public Color Color
        {
            get
            {
                // The return value is evaluated while the Read-mode accessor is still alive;
                // Dispose runs only after that, just before control leaves the getter.
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLayerTableRecord.Color;
                }
            }
            set
            {
                // Assignments request Write mode. The color passes through unchanged, so any
                // conversion or validation is the wrapped record's job.
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedLayerTableRecord.Color = value;
                }
            }
        }

        /// <summary>
        /// A null or empty string is forwarded as-is in both directions; this wrapper neither trims
        /// nor checks the text.
        /// </summary>
        public string Description
        {
            get
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLayerTableRecord.Description;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedLayerTableRecord.Description = value;
                }
            }
        }

        /// <summary>
        /// Get-only, so this wrapper offers no way to assign it. The IEntityColor is returned just
        /// as the wrapped record hands it out, under a Read-mode accessor.
        /// </summary>
        public IEntityColor EntityColor
        {
            get
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLayerTableRecord.EntityColor;
                }
            }
        }

        /// <summary>
        /// Each get and each set opens its own accessor. Setting the flag and then reading it back
        /// therefore runs two separate access scopes, not one.
        /// </summary>
        public bool IsFrozen
        {
            get
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLayerTableRecord.IsFrozen;
                }
            }
            // The new value is written in a single Write-mode call and kept only in the wrapped
            // record; nothing is cached on this wrapper.
            set
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedLayerTableRecord.IsFrozen = value;
                }
            }
        }

        /// <summary>
        /// Same Read/Write split as the other flags. Reading it right after a write goes back to
        /// the wrapped record instead of using a local copy.
        /// </summary>
        public bool IsLocked
        {
            get
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLayerTableRecord.IsLocked;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedLayerTableRecord.IsLocked = value;
                }
            }
        }

        /// <summary>
        /// Forwarded independently of IsFrozen; this wrapper never changes one of these two flags
        /// when the other is set.
        /// </summary>
        public bool IsOff
        {
            get
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLayerTableRecord.IsOff;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedLayerTableRecord.IsOff = value;
                }
            }
        }

        /// <summary>
        /// Plain pass-through of a boolean under the matching access mode. No other property of
        /// this wrapper depends on it.
        /// </summary>
        public bool IsPlottable
        {
            get
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLayerTableRecord.IsPlottable;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedLayerTableRecord.IsPlottable = value;
                }
            }
        }

        /// <summary>
        /// Read-only here: there is no setter, so this wrapper can only report the value the
        /// wrapped record holds or computes.
        /// </summary>
        public bool IsUsed
        {
            get
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLayerTableRecord.IsUsed;
                }
            }
        }

        /// <summary>
        /// The id is forwarded without checking that it is non-null or that it refers to a linetype
        /// record. Any such check belongs to the wrapped record.
        /// </summary>
        public IObjectId LinetypeObjectId
        {
            get
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLayerTableRecord.LinetypeObjectId;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedLayerTableRecord.LinetypeObjectId = value;
                }
            }
        }

        /// <summary>
        /// Whatever LineWeight value the caller supplies, including an integer cast into the enum,
        /// is passed straight through on set and returned as stored on get.
        /// </summary>
        public LineWeight LineWeight
        {
            get
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLayerTableRecord.LineWeight;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedLayerTableRecord.LineWeight = value;
                }
            }
        }

        /// <summary>
        /// Forwarded on its own. Nothing in this wrapper updates PlotStyleNameId when the name
        /// changes.
        /// </summary>
        public string PlotStyleName
        {
            get
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLayerTableRecord.PlotStyleName;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedLayerTableRecord.PlotStyleName = value;
                }
            }
        }

        /// <summary>
        /// The id counterpart of PlotStyleName, handled by a separate call. Keeping the two
        /// consistent, if that is required, is left to the wrapped record.
        /// </summary>
        public IObjectId PlotStyleNameId
        {
            get
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLayerTableRecord.PlotStyleNameId;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedLayerTableRecord.PlotStyleNameId = value;
                }
            }
        }

        /// <summary>
        /// The double is neither clamped nor range-checked here; negative, oversized or NaN values
        /// reach the wrapped record unchanged.
        /// </summary>
        public double Transparency
        {
            get
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLayerTableRecord.Transparency;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedLayerTableRecord.Transparency = value;
                }
            }
        }

        /// <summary>
        /// Last of the forwarded properties. It uses the same Read-mode getter and Write-mode
        /// setter scopes, with no extra logic.
        /// </summary>
        public bool ViewportVisibilityDefault
        {
            get
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLayerTableRecord.ViewportVisibilityDefault;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedLayerTableRecord.ViewportVisibilityDefault = value;
                }
            }
        }

    #endregion
    }
}
