/*
 * Exposes the properties of a wrapped layer table record through CfLayerTableRecord, which is
 * built new from the application's factory, from an existing record or from an object id. Every
 * getter makes its read while a CfDBObjectAccessor opened ForRead is in scope, and every setter
 * its write under one opened ForWrite. The accessor itself is never referenced; the value travels
 * through the private WrappedLayerTableRecrod cast of the base WrappedDBObject. EntityColor and
 * IsUsed have getters only, and no member passes the two extra true arguments used by the block
 * table record wrapper.
 */
using Pelretec.Graphics.Interface.ApplicationServices;

using CfGe = Pelretec.Graphics.GeometricProcessor;
using CfGi = Pelretec.Graphics.Interface.GraphicsInterface;
using CfGm = Pelretec.Graphics.GeometricModel;

namespace Pelretec.Graphics.CadFacade.DatabaseServices {
  public sealed class CfLayerTableRecord : CfSymbolTableRecord, Pelretec.Graphics.Interface.DatabaseServices.ILayerTableRecord {
    /// <summary>
    /// Builds a new record from DBObjectFactory and wraps it through the ILayerTableRecord
    /// constructor.
    /// </summary>
    public CfLayerTableRecord()
      : this(Application.Instance.DBObjectFactory.CreateLayerTableRecord()) { }
    public CfLayerTableRecord(Pelretec.Graphics.Interface.DatabaseServices.ILayerTableRecord wrappee)
      : base(wrappee) { }
    /// <summary>
    /// Id-based construction is left to CfSymbolTableRecord; the properties below reach the record
    /// only through WrappedDBObject.
    /// </summary>
    public CfLayerTableRecord(Pelretec.Graphics.Interface.DatabaseServices.IObjectId wrappee)
      : base(wrappee) { }

    /// <summary>
    /// The cloned wrapped object must be an ILayerTableRecord or the cast throws
    /// InvalidCastException.
    /// </summary>
    public override object Clone() {
      return new CfLayerTableRecord((Pelretec.Graphics.Interface.DatabaseServices.ILayerTableRecord)CloneWrappedDBObject());
    }

    /// <summary>
    /// Returns whatever the wrapped record reports, with no conversion in this class.
    /// </summary>
    public Pelretec.Graphics.GeometricModel.Color Color {
      get {
        // The accessor is created only for its lifetime: the read runs inside its using scope, and
        // the accessor is disposed on return or on an exception.
        using (new CfDBObjectAccessor<CfLayerTableRecord, Pelretec.Graphics.Interface.DatabaseServices.ILayerTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForRead)) {
          return WrappedLayerTableRecrod.Color;
        }
      }
      set {
        // The assignment happens while a write accessor is in scope, the same pattern every setter
        // in this class follows.
        using (new CfDBObjectAccessor<CfLayerTableRecord, Pelretec.Graphics.Interface.DatabaseServices.ILayerTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForWrite)) {
          WrappedLayerTableRecrod.Color = value;
        }
      }
    }

    /// <summary>
    /// A plain string passthrough; null or empty values are handed to the wrapped record with no
    /// check here.
    /// </summary>
    public string Description {
      get {
        using (new CfDBObjectAccessor<CfLayerTableRecord, Pelretec.Graphics.Interface.DatabaseServices.ILayerTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForRead)) {
          return WrappedLayerTableRecrod.Description;
        }
      }
      set {
        using (new CfDBObjectAccessor<CfLayerTableRecord, Pelretec.Graphics.Interface.DatabaseServices.ILayerTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForWrite)) {
          WrappedLayerTableRecrod.Description = value;
        }
      }
    }

    /// <summary>
    /// Read-only through this wrapper; there is no setter.
    /// </summary>
    public CfGi.IEntityColor EntityColor {
      get {
        using (new CfDBObjectAccessor<CfLayerTableRecord, Pelretec.Graphics.Interface.DatabaseServices.ILayerTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForRead)) {
          return WrappedLayerTableRecrod.EntityColor;
        }
      }
    }

    /// <summary>
    /// Each get or set of this and the following flags opens its own accessor, so setting two flags
    /// opens two separate write accessors rather than one.
    /// </summary>
    public bool IsFrozen {
      get {
        using (new CfDBObjectAccessor<CfLayerTableRecord, Pelretec.Graphics.Interface.DatabaseServices.ILayerTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForRead)) {
          return WrappedLayerTableRecrod.IsFrozen;
        }
      }
      set {
        using (new CfDBObjectAccessor<CfLayerTableRecord, Pelretec.Graphics.Interface.DatabaseServices.ILayerTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForWrite)) {
          WrappedLayerTableRecrod.IsFrozen = value;
        }
      }
    }

    public bool IsLocked {
      get {
        using (new CfDBObjectAccessor<CfLayerTableRecord, Pelretec.Graphics.Interface.DatabaseServices.ILayerTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForRead)) {
          return WrappedLayerTableRecrod.IsLocked;
        }
      }
      set {
        using (new CfDBObjectAccessor<CfLayerTableRecord, Pelretec.Graphics.Interface.DatabaseServices.ILayerTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForWrite)) {
          WrappedLayerTableRecrod.IsLocked = value;
        }
      }
    }

    public bool IsOff {
      get {
        using (new CfDBObjectAccessor<CfLayerTableRecord, Pelretec.Graphics.Interface.DatabaseServices.ILayerTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForRead)) {
          return WrappedLayerTableRecrod.IsOff;
        }
      }
      set {
        using (new CfDBObjectAccessor<CfLayerTableRecord, Pelretec.Graphics.Interface.DatabaseServices.ILayerTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForWrite)) {
          WrappedLayerTableRecrod.IsOff = value;
        }
      }
    }

    public bool IsPlottable {
      get {
        using (new CfDBObjectAccessor<CfLayerTableRecord, Pelretec.Graphics.Interface.DatabaseServices.ILayerTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForRead)) {
          return WrappedLayerTableRecrod.IsPlottable;
        }
      }
      set {
        using (new CfDBObjectAccessor<CfLayerTableRecord, Pelretec.Graphics.Interface.DatabaseServices.ILayerTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForWrite)) {
          WrappedLayerTableRecrod.IsPlottable = value;
        }
      }
    }

    /// <summary>
    /// Getter only, read under ForRead like the rest.
    /// </summary>
    public bool IsUsed {
      get {
        using (new CfDBObjectAccessor<CfLayerTableRecord, Pelretec.Graphics.Interface.DatabaseServices.ILayerTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForRead)) {
          return WrappedLayerTableRecrod.IsUsed;
        }
      }
    }

    /// <summary>
    /// Takes and returns IObjectId values as they are; nothing here checks what kind of object the
    /// id refers to.
    /// </summary>
    public Pelretec.Graphics.Interface.DatabaseServices.IObjectId LinetypeObjectId {
      get {
        using (new CfDBObjectAccessor<CfLayerTableRecord, Pelretec.Graphics.Interface.DatabaseServices.ILayerTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForRead)) {
          return WrappedLayerTableRecrod.LinetypeObjectId;
        }
      }
      set {
        using (new CfDBObjectAccessor<CfLayerTableRecord, Pelretec.Graphics.Interface.DatabaseServices.ILayerTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForWrite)) {
          WrappedLayerTableRecrod.LinetypeObjectId = value;
        }
      }
    }

    public Pelretec.Graphics.Interface.DatabaseServices.LineWeight LineWeight {
      get {
        using (new CfDBObjectAccessor<CfLayerTableRecord, Pelretec.Graphics.Interface.DatabaseServices.ILayerTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForRead)) {
          return WrappedLayerTableRecrod.LineWeight;
        }
      }
      set {
        using (new CfDBObjectAccessor<CfLayerTableRecord, Pelretec.Graphics.Interface.DatabaseServices.ILayerTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForWrite)) {
          WrappedLayerTableRecrod.LineWeight = value;
        }
      }
    }

    /// <summary>
    /// PlotStyleName and PlotStyleNameId are separate passthroughs; this class does nothing to keep
    /// them in step.
    /// </summary>
    public string PlotStyleName {
      get {
        using (new CfDBObjectAccessor<CfLayerTableRecord, Pelretec.Graphics.Interface.DatabaseServices.ILayerTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForRead)) {
          return WrappedLayerTableRecrod.PlotStyleName;
        }
      }
      set {
        using (new CfDBObjectAccessor<CfLayerTableRecord, Pelretec.Graphics.Interface.DatabaseServices.ILayerTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForWrite)) {
          WrappedLayerTableRecrod.PlotStyleName = value;
        }
      }
    }

    public Pelretec.Graphics.Interface.DatabaseServices.IObjectId PlotStyleNameId {
      get {
        using (new CfDBObjectAccessor<CfLayerTableRecord, Pelretec.Graphics.Interface.DatabaseServices.ILayerTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForRead)) {
          return WrappedLayerTableRecrod.PlotStyleNameId;
        }
      }
      set {
        using (new CfDBObjectAccessor<CfLayerTableRecord, Pelretec.Graphics.Interface.DatabaseServices.ILayerTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForWrite)) {
          WrappedLayerTableRecrod.PlotStyleNameId = value;
        }
      }
    }

    /// <summary>
    /// The double is passed through unchanged; no range is enforced in this class.
    /// </summary>
    public double Transparency {
      get {
        using (new CfDBObjectAccessor<CfLayerTableRecord, Pelretec.Graphics.Interface.DatabaseServices.ILayerTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForRead)) {
          return WrappedLayerTableRecrod.Transparency;
        }
      }
      set {
        using (new CfDBObjectAccessor<CfLayerTableRecord, Pelretec.Graphics.Interface.DatabaseServices.ILayerTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForWrite)) {
          WrappedLayerTableRecrod.Transparency = value;
        }
      }
    }

    public bool ViewportVisibilityDefault {
      get {
        using (new CfDBObjectAccessor<CfLayerTableRecord, Pelretec.Graphics.Interface.DatabaseServices.ILayerTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForRead)) {
          return WrappedLayerTableRecrod.ViewportVisibilityDefault;
        }
      }
      set {
        using (new CfDBObjectAccessor<CfLayerTableRecord, Pelretec.Graphics.Interface.DatabaseServices.ILayerTableRecord>(this, Pelretec.Graphics.Interface.DatabaseServices.AccessMode.ForWrite)) {
          WrappedLayerTableRecrod.ViewportVisibilityDefault = value;
        }
      }
    }

    #region private members
    /// <summary>
    /// A direct cast rather than as: a wrapped object of another type makes every property throw
    /// InvalidCastException on first use.
    /// </summary>
    private Interface.DatabaseServices.ILayerTableRecord WrappedLayerTableRecrod {
      get { return (Interface.DatabaseServices.ILayerTableRecord)WrappedDBObject; }
    }
    #endregion
  }
}
