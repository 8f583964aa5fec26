using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcadDb = Autodesk.AutoCAD.DatabaseServices;
using AcadCol = Autodesk.AutoCAD.Colors;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.GraphicsInterface;
using Pelretec.Graphics.AcadImplement.GraphicsInterface;
using Pelretec.Graphics.GeometricTranslator;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    /// <summary>
    /// Capa
    /// </summary>
    public sealed class ArxLayerTableRecord : ArxSymbolTableRecord, ILayerTableRecord
    {
        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public ArxLayerTableRecord() : this(new AcadDb.LayerTableRecord()) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="wrappee">Objeto AutoCAD</param>
        public ArxLayerTableRecord(AcadDb.LayerTableRecord wrappee) : base(wrappee) { }

        /// <summary>
        /// Crea una copia del objeto
        /// </summary>
        /// <returns>La copia</returns>
        public override object Clone() { return new ArxLayerTableRecord(CloneAcadObject() as AcadDb.LayerTableRecord); }

        /// <summary>
        /// Color
        /// </summary>
        public GeometricModel.Color Color
        {
            // The wrapper property name is spelled this way throughout the class. The conversion
            // goes through the ToColor extension in both directions.
            get { return WrappedLayerTableRecord.Color.ToColor(); }
            set { WrappedLayerTableRecord.Color = value.ToColor(); }
        }

        /// <summary>
        /// Descripción
        /// </summary>
        public string Description
        {
            get { return WrappedLayerTableRecord.Description; }
            set { WrappedLayerTableRecord.Description = value; }
        }

        /// <summary>
        /// Color utilizado por las entidades que tienen el valor ByLayer
        /// </summary>
        public IEntityColor EntityColor { get { return (ArxEntityColor)WrappedLayerTableRecord.EntityColor; } }

        /// <summary>
        /// Indica si la capa está congelada
        /// </summary>
        public bool IsFrozen
        {
            get { return WrappedLayerTableRecord.IsFrozen; }
            set { WrappedLayerTableRecord.IsFrozen = value; }
        }

        /// <summary>
        /// Indica si la capa está bloqueada
        /// </summary>
        public bool IsLocked
        {
            get { return WrappedLayerTableRecord.IsLocked; }
            set { WrappedLayerTableRecord.IsLocked = value; }
        }

        /// <summary>
        /// Indica si la capa está apagada
        /// </summary>
        public bool IsOff
        {
            get { return WrappedLayerTableRecord.IsOff; }
            set { WrappedLayerTableRecord.IsOff = value; }
        }

        /// <summary>
        /// Indica si la capa es imprimible
        /// </summary>
        public bool IsPlottable
        {
            get { return WrappedLayerTableRecord.IsPlottable; }
            set { WrappedLayerTableRecord.IsPlottable = value; }
        }

        /// <summary>
        /// Indica si la capa está siendo usada
        /// </summary>
        public bool IsUsed { get { return WrappedLayerTableRecord.IsUsed; } }

        /// <summary>
        /// Identificador del tipo de linea de la capa
        /// </summary>
        public IObjectId LinetypeObjectId
        {
            get { return (ArxObjectId)WrappedLayerTableRecord.LinetypeObjectId; }
            // The value must be an ArxObjectId. A foreign IObjectId implementation fails this cast
            // with InvalidCastException.
            set { WrappedLayerTableRecord.LinetypeObjectId = (ArxObjectId)value; }
        }

        /// <summary>
        /// Grosor de línea de la capa
        /// </summary>
        public LineWeight LineWeight
        {
            get { return WrappedLayerTableRecord.LineWeight.ToLineWeight(); }
            set { WrappedLayerTableRecord.LineWeight = value.ToLineWeight(); }
        }

        /// <summary>
        /// Nombre del estilo de línea de la capa
        /// </summary>
        public string PlotStyleName
        {
            get { return WrappedLayerTableRecord.PlotStyleName; }
            set { WrappedLayerTableRecord.PlotStyleName = value; }
        }

        /// <summary>
        /// Identificador del estilo de línea de la capa
        /// </summary>
        public IObjectId PlotStyleNameId
        {
            get { return (ArxObjectId)WrappedLayerTableRecord.PlotStyleNameId; }
            // This has the same ArxObjectId requirement as LinetypeObjectId.
            set { WrappedLayerTableRecord.PlotStyleNameId = (ArxObjectId)value; }
        }

        /// <summary>
        /// Nivel de transparencia
        /// </summary>
        public double Transparency
        {
            get
            {
                // AutoCAD stores opacity as an alpha byte from 0 to 255. This property exposes
                // transparency as a fraction from 0.0 to 1.0.
                AcadCol.Transparency trans = WrappedLayerTableRecord.Transparency;
                // The result is one minus alpha over 255. For example, alpha 255 gives 0.0, which
                // is opaque, and alpha 51 gives 0.8.
                return 1.0 - trans.Alpha / (double)byte.MaxValue; ;
            }
            // The reverse conversion truncates rather than rounds. For example, 0.5 gives
            // (byte)127.5, which is 127, and reads back as about 0.502. Values outside 0 to 1 are
            // not clamped before the byte cast.
            set { WrappedLayerTableRecord.Transparency = new AcadCol.Transparency((byte)(byte.MaxValue * (1.0 - value))); }
        }

        /// <summary>
        /// Indica que las entidades de esta capa son visibles por defecto en todos los puertos de vista
        /// </summary>
        public bool ViewportVisibilityDefault
        {
            get { return WrappedLayerTableRecord.ViewportVisibilityDefault; }
            set { WrappedLayerTableRecord.ViewportVisibilityDefault = value; }
        }

        /// <summary>
        /// This is a direct cast, unlike the "as" casts elsewhere, so a non-layer wrapped object
        /// throws InvalidCastException instead of producing null.
        /// </summary>
        private AcadDb.LayerTableRecord WrappedLayerTableRecord { get { return (AcadDb.LayerTableRecord)WrappedDBObject; } }
    }
}
