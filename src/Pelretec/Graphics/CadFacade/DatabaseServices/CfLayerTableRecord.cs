using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.GraphicsInterface;



namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    /// <summary>
    /// Sealed wrapper over a layer record. Every property takes a CfDBObjectAccessor guard for the
    /// duration of a single access, so each read or write is scoped on its own and nothing stays
    /// open between calls.
    /// </summary>
    public sealed class CfLayerTableRecord : CfSymbolTableRecord, ILayerTableRecord
    {
        #region Constructors

        /// <summary>
        /// The parameterless constructor asks the application-wide factory for a new layer record,
        /// so Application.Instance must already be set up before this runs.
        /// </summary>
        public CfLayerTableRecord() : this(Application.Instance.DBObjectFactory.CreateLayerTableRecord())
        {
        }

        /// <summary>
        /// Wraps an existing layer record and leaves its ownership with the caller's database
        /// object; nothing is copied here.
        /// </summary>
        public CfLayerTableRecord(ILayerTableRecord wrappee) : base(wrappee)
        {
        }

        /// <summary>
        /// Wraps the record by its object id instead of by the record itself, and hands the id to
        /// the base class.
        /// </summary>
        public CfLayerTableRecord(IObjectId wrappee) : base(wrappee)
        {
        }

        /// <summary>
        /// Clones the wrapped record through the base helper and wraps the copy, so the clone and
        /// this wrapper never share one record.
        /// </summary>
        public override object Clone()
        {
            // The "as" cast yields null if the cloned object is not a layer record, and the new
            // wrapper then holds null.
            return new CfLayerTableRecord(this.CloneWrappedDBObject() as ILayerTableRecord);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Typed view of the base WrappedDBObject. The "as" cast returns null when the wrapped
        /// object is not a layer record, so every member below would then throw
        /// NullReferenceException inside its guard.
        /// </summary>
        private ILayerTableRecord WrappedLayerTableRecrod
        {
            get { return WrappedDBObject as ILayerTableRecord; }
        }

        public Color Color
        {
            get
            {
                // Read mode is enough for a getter. The value is returned inside the using block,
                // so the guard is disposed only after the wrapped value has been read.
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLayerTableRecrod.Color;
                }
            }
            set
            {
                // Setters open the guard in Write mode. Opening it in Read mode would leave the
                // write outside the mode the guard grants.
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedLayerTableRecrod.Color = value;
                }
            }
        }

        public string Description
        {
            get
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLayerTableRecrod.Description;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedLayerTableRecrod.Description = value;
                }
            }
        }

        /// <summary>
        /// Read-only here: there is only a getter and no Write path.
        /// </summary>
        public IEntityColor EntityColor
        {
            get
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLayerTableRecrod.EntityColor;
                }
            }
        }

        public bool IsFrozen
        {
            get
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLayerTableRecrod.IsFrozen;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedLayerTableRecrod.IsFrozen = value;
                }
            }
        }

        public bool IsLocked
        {
            get
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLayerTableRecrod.IsLocked;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedLayerTableRecrod.IsLocked = value;
                }
            }
        }

        public bool IsOff
        {
            get
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLayerTableRecrod.IsOff;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedLayerTableRecrod.IsOff = value;
                }
            }
        }

        public bool IsPlottable
        {
            get
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLayerTableRecrod.IsPlottable;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedLayerTableRecrod.IsPlottable = value;
                }
            }
        }

        /// <summary>
        /// Read-only: there is only a getter and no setter.
        /// </summary>
        public bool IsUsed
        {
            get
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLayerTableRecrod.IsUsed;
                }
            }
        }

        /// <summary>
        /// Returns an id that refers to a linetype record, not the record itself.
        /// </summary>
        public IObjectId LinetypeObjectId
        {
            get
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLayerTableRecrod.LinetypeObjectId;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedLayerTableRecrod.LinetypeObjectId = value;
                }
            }
        }

        public LineWeight LineWeight
        {
            get
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLayerTableRecrod.LineWeight;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedLayerTableRecrod.LineWeight = value;
                }
            }
        }

        public string PlotStyleName
        {
            get
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLayerTableRecrod.PlotStyleName;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedLayerTableRecrod.PlotStyleName = value;
                }
            }
        }

        /// <summary>
        /// PlotStyleName and PlotStyleNameId are passed through separately. Nothing in this wrapper
        /// keeps the two in step.
        /// </summary>
        public IObjectId PlotStyleNameId
        {
            get
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLayerTableRecrod.PlotStyleNameId;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedLayerTableRecrod.PlotStyleNameId = value;
                }
            }
        }

        /// <summary>
        /// Stored as a double and passed through unchanged. No range check is made on this side.
        /// </summary>
        public double Transparency
        {
            get
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLayerTableRecrod.Transparency;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedLayerTableRecrod.Transparency = value;
                }
            }
        }

        public bool ViewportVisibilityDefault
        {
            get
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Read))
                {
                    return WrappedLayerTableRecrod.ViewportVisibilityDefault;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfLayerTableRecord, ILayerTableRecord>(this,
                                                                       Pelretec.Graphics.Interface.DatabaseServices.
                                                                           AccessMode.Write))
                {
                    WrappedLayerTableRecrod.ViewportVisibilityDefault = value;
                }
            }
        }

    #endregion
    }
}
