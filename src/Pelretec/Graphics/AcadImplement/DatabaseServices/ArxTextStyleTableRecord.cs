using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcadDb = Autodesk.AutoCAD.DatabaseServices;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    // ITextStyleTableRecord

    /// <summary>
    /// Estilo de texto
    /// </summary>
    public sealed class ArxTextStyleTableRecord : ArxSymbolTableRecord, ITextStyleTableRecord
    {
        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public ArxTextStyleTableRecord() : this(new AcadDb.TextStyleTableRecord()) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="wrappee">Objeto AutoCAD</param>
        public ArxTextStyleTableRecord(AcadDb.TextStyleTableRecord wrappee) : base(wrappee) { }

        /// <summary>
        /// Crea una copia del objeto
        /// </summary>
        /// <returns>La copia</returns>
        public override object Clone() { return new ArxTextStyleTableRecord(CloneAcadObject() as AcadDb.TextStyleTableRecord); }

        /// <summary>
        /// Fichero de letras
        /// </summary>
        public string BigFontFileName
        {
            // This is the secondary font file for large character sets. An empty value means the
            // style uses none.
            get { return WrappedTextStyleTableRecord.BigFontFileName; }
            set { WrappedTextStyleTableRecord.BigFontFileName = value; }
        }

        /// <summary>
        /// Nombre del fichero del estilo
        /// </summary>
        public string FileName
        {
            get { return WrappedTextStyleTableRecord.FileName; }
            set { WrappedTextStyleTableRecord.FileName = value; }
        }

        /// <summary>
        /// Banderas del estilo del texto texto
        /// </summary>
        public byte FlagBits
        {
            // This is the raw flag byte of the AutoCAD style, passed through unchanged. Its bits
            // also control orientation such as backwards and upside-down text, alongside
            // IsVertical.
            get { return WrappedTextStyleTableRecord.FlagBits; }
            set { WrappedTextStyleTableRecord.FlagBits = value; }
        }

        /// <summary>
        /// ¿Es un fichero SHX?
        /// </summary>
        public bool IsShapeFile
        {
            // When true, the record describes a shape file rather than a text font.
            get { return WrappedTextStyleTableRecord.IsShapeFile; }
            set { WrappedTextStyleTableRecord.IsShapeFile = value; }
        }

        /// <summary>
        /// ¿El texto es vertical?
        /// </summary>
        public bool IsVertical
        {
            get { return WrappedTextStyleTableRecord.IsVertical; }
            set { WrappedTextStyleTableRecord.IsVertical = value; }
        }

        /// <summary>
        /// Ángulo de inclinación
        /// </summary>
        public double ObliquingAngle
        {
            get { return WrappedTextStyleTableRecord.ObliquingAngle; }
            set { WrappedTextStyleTableRecord.ObliquingAngle = value; }
        }

        /// <summary>
        /// Tamaño anterior del texto
        /// </summary>
        public double PriorSize
        {
            // This is the last height used with the style. It differs from TextSize, where 0 means
            // the height is not fixed.
            get { return WrappedTextStyleTableRecord.PriorSize; }
            set { WrappedTextStyleTableRecord.PriorSize = value; }
        }

        /// <summary>
        /// Tamaño del texto
        /// </summary>
        public double TextSize
        {
            // A value of 0 means the height is not fixed and is asked for when the text is
            // created.
            get { return WrappedTextStyleTableRecord.TextSize; }
            set { WrappedTextStyleTableRecord.TextSize = value; }
        }

        /// <summary>
        /// Factor de ancho del texto
        /// </summary>
        public double XScale
        {
            get { return WrappedTextStyleTableRecord.XScale; }
            set { WrappedTextStyleTableRecord.XScale = value; }
        }

        /// <summary>
        /// The "as" cast gives null for a mismatched record, so every property in this class would
        /// fail with NullReferenceException.
        /// </summary>
        private AcadDb.TextStyleTableRecord WrappedTextStyleTableRecord { get { return WrappedSymbolTableRecord as AcadDb.TextStyleTableRecord; } }
    }
}
