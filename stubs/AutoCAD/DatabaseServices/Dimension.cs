// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.Dimension): the
// base of dimensions: their own dimension variables (from their style), text and text position;
// each kind gives its measurement and its points.
using System;
using System.Globalization;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// Holds the dimension's own copy of each dimension variable in a field. Setting DimensionStyle
    /// copies that style record's variables onto the dimension; GetDimstyleData and SetDimstyleData
    /// copy them out and back in. FormatMeasurement turns a subclass's Measurement into text, in
    /// degrees for angles, and FieldToMText and RemoveTextField use it. RecomputeDimensionBlock and
    /// GenerateLayout only move the text to the subclass's DefaultTextPosition, and only while
    /// UsingDefaultTextPosition is true; setting TextPosition clears that flag.
    /// </summary>
    public abstract class Dimension : Entity
    {
        int m_dimadec = 0;
        bool m_dimalt = false;
        int m_dimaltd = 2;
        double m_dimaltf = 25.4;
        double m_dimaltrnd = 0;
        int m_dimalttd = 2;
        int m_dimalttz = 0;
        int m_dimaltu = 2;
        int m_dimaltz = 0;
        string m_dimapost = "";
        double m_dimasz = 0.18;
        int m_dimatfit = 3;
        int m_dimaunit = 0;
        int m_dimazin = 0;
        ObjectId m_dimblk;
        ObjectId m_dimblk1;
        ObjectId m_dimblk2;
        double m_dimcen = 0.09;
        Color m_dimclrd = Color.FromColorIndex(ColorMethod.ByBlock, 0);
        Color m_dimclre = Color.FromColorIndex(ColorMethod.ByBlock, 0);
        Color m_dimclrt = Color.FromColorIndex(ColorMethod.ByBlock, 0);
        int m_dimdec = 4;
        double m_dimdle = 0;
        double m_dimdli = 0.38;
        char m_dimdsep = '.';
        double m_dimexe = 0.18;
        double m_dimexo = 0.0625;
        int m_dimfrac = 0;
        double m_dimgap = 0.09;
        int m_dimjust = 0;
        ObjectId m_dimldrblk;
        double m_dimlfac = 1;
        bool m_dimlim = false;
        int m_dimlunit = 2;
        LineWeight m_dimlwd = LineWeight.ByBlock;
        LineWeight m_dimlwe = LineWeight.ByBlock;
        string m_dimpost = "";
        double m_dimrnd = 0;
        bool m_dimsah = false;
        double m_dimscale = 1;
        bool m_dimsd1 = false;
        bool m_dimsd2 = false;
        bool m_dimse1 = false;
        bool m_dimse2 = false;
        bool m_dimsoxd = false;
        int m_dimtad = 0;
        int m_dimtdec = 4;
        double m_dimtfac = 1;
        bool m_dimtih = true;
        bool m_dimtix = false;
        double m_dimtm = 0;
        int m_dimtmove = 0;
        bool m_dimtofl = false;
        bool m_dimtoh = true;
        bool m_dimtol = false;
        int m_dimtolj = 1;
        double m_dimtp = 0;
        double m_dimtsz = 0;
        double m_dimtvp = 0;
        ObjectId m_dimtxsty;
        double m_dimtxt = 0.18;
        int m_dimtzin = 0;
        bool m_dimupt = false;
        int m_dimzin = 0;
        ObjectId m_dimensionStyle;
        string m_dimensionText = "";
        Point3d m_textPosition;
        bool m_usingDefaultTextPosition = true;
        Vector3d m_normal = Vector3d.ZAxis;
        ObjectId m_dimBlockId;

        protected Dimension() { }

        public int Dimadec { get { return m_dimadec; } set { m_dimadec = value; } }
        public bool Dimalt { get { return m_dimalt; } set { m_dimalt = value; } }
        public int Dimaltd { get { return m_dimaltd; } set { m_dimaltd = value; } }
        public double Dimaltf { get { return m_dimaltf; } set { m_dimaltf = value; } }
        public double Dimaltrnd { get { return m_dimaltrnd; } set { m_dimaltrnd = value; } }
        public int Dimalttd { get { return m_dimalttd; } set { m_dimalttd = value; } }
        public int Dimalttz { get { return m_dimalttz; } set { m_dimalttz = value; } }
        public int Dimaltu { get { return m_dimaltu; } set { m_dimaltu = value; } }
        public int Dimaltz { get { return m_dimaltz; } set { m_dimaltz = value; } }
        public string Dimapost { get { return m_dimapost; } set { m_dimapost = value; } }
        public double Dimasz { get { return m_dimasz; } set { m_dimasz = value; } }
        public int Dimatfit { get { return m_dimatfit; } set { m_dimatfit = value; } }
        public int Dimaunit { get { return m_dimaunit; } set { m_dimaunit = value; } }
        public int Dimazin { get { return m_dimazin; } set { m_dimazin = value; } }
        public ObjectId Dimblk { get { return m_dimblk; } set { m_dimblk = value; } }
        public ObjectId Dimblk1 { get { return m_dimblk1; } set { m_dimblk1 = value; } }
        public ObjectId Dimblk2 { get { return m_dimblk2; } set { m_dimblk2 = value; } }
        public double Dimcen { get { return m_dimcen; } set { m_dimcen = value; } }
        public Color Dimclrd { get { return m_dimclrd; } set { m_dimclrd = value; } }
        public Color Dimclre { get { return m_dimclre; } set { m_dimclre = value; } }
        public Color Dimclrt { get { return m_dimclrt; } set { m_dimclrt = value; } }
        public int Dimdec { get { return m_dimdec; } set { m_dimdec = value; } }
        public double Dimdle { get { return m_dimdle; } set { m_dimdle = value; } }
        public double Dimdli { get { return m_dimdli; } set { m_dimdli = value; } }
        public char Dimdsep { get { return m_dimdsep; } set { m_dimdsep = value; } }
        public double Dimexe { get { return m_dimexe; } set { m_dimexe = value; } }
        public double Dimexo { get { return m_dimexo; } set { m_dimexo = value; } }
        public int Dimfrac { get { return m_dimfrac; } set { m_dimfrac = value; } }
        public double Dimgap { get { return m_dimgap; } set { m_dimgap = value; } }
        public int Dimjust { get { return m_dimjust; } set { m_dimjust = value; } }
        public ObjectId Dimldrblk { get { return m_dimldrblk; } set { m_dimldrblk = value; } }
        public double Dimlfac { get { return m_dimlfac; } set { m_dimlfac = value; } }
        public bool Dimlim { get { return m_dimlim; } set { m_dimlim = value; } }
        public int Dimlunit { get { return m_dimlunit; } set { m_dimlunit = value; } }
        public LineWeight Dimlwd { get { return m_dimlwd; } set { m_dimlwd = value; } }
        public LineWeight Dimlwe { get { return m_dimlwe; } set { m_dimlwe = value; } }
        public string Dimpost { get { return m_dimpost; } set { m_dimpost = value; } }
        public double Dimrnd { get { return m_dimrnd; } set { m_dimrnd = value; } }
        public bool Dimsah { get { return m_dimsah; } set { m_dimsah = value; } }
        public double Dimscale { get { return m_dimscale; } set { m_dimscale = value; } }
        public bool Dimsd1 { get { return m_dimsd1; } set { m_dimsd1 = value; } }
        public bool Dimsd2 { get { return m_dimsd2; } set { m_dimsd2 = value; } }
        public bool Dimse1 { get { return m_dimse1; } set { m_dimse1 = value; } }
        public bool Dimse2 { get { return m_dimse2; } set { m_dimse2 = value; } }
        public bool Dimsoxd { get { return m_dimsoxd; } set { m_dimsoxd = value; } }
        public int Dimtad { get { return m_dimtad; } set { m_dimtad = value; } }
        public int Dimtdec { get { return m_dimtdec; } set { m_dimtdec = value; } }
        public double Dimtfac { get { return m_dimtfac; } set { m_dimtfac = value; } }
        public bool Dimtih { get { return m_dimtih; } set { m_dimtih = value; } }
        public bool Dimtix { get { return m_dimtix; } set { m_dimtix = value; } }
        public double Dimtm { get { return m_dimtm; } set { m_dimtm = value; } }
        public int Dimtmove { get { return m_dimtmove; } set { m_dimtmove = value; } }
        public bool Dimtofl { get { return m_dimtofl; } set { m_dimtofl = value; } }
        public bool Dimtoh { get { return m_dimtoh; } set { m_dimtoh = value; } }
        public bool Dimtol { get { return m_dimtol; } set { m_dimtol = value; } }
        public int Dimtolj { get { return m_dimtolj; } set { m_dimtolj = value; } }
        public double Dimtp { get { return m_dimtp; } set { m_dimtp = value; } }
        public double Dimtsz { get { return m_dimtsz; } set { m_dimtsz = value; } }
        public double Dimtvp { get { return m_dimtvp; } set { m_dimtvp = value; } }
        public ObjectId Dimtxsty { get { return m_dimtxsty; } set { m_dimtxsty = value; } }
        public double Dimtxt { get { return m_dimtxt; } set { m_dimtxt = value; } }
        public int Dimtzin { get { return m_dimtzin; } set { m_dimtzin = value; } }
        public bool Dimupt { get { return m_dimupt; } set { m_dimupt = value; } }
        public int Dimzin { get { return m_dimzin; } set { m_dimzin = value; } }

        public ObjectId DimensionStyle
        {
            get { return m_dimensionStyle; }
            set
            {
                m_dimensionStyle = value;
                DimStyleTableRecord style = value.Object as DimStyleTableRecord;
                if (style != null)
                    DimStyleTableRecord.CopyVariables(style, this);
            }
        }

        /// <summary>The text: empty is the measurement; "<>" in it stands for the measurement.</summary>
        public string DimensionText { get { return m_dimensionText; } set { m_dimensionText = value ?? ""; } }
        public Point3d TextPosition { get { return m_textPosition; } set { m_textPosition = value; m_usingDefaultTextPosition = false; } }
        public bool UsingDefaultTextPosition { get { return m_usingDefaultTextPosition; } set { m_usingDefaultTextPosition = value; } }
        public Vector3d Normal { get { return m_normal; } set { m_normal = value.GetNormal(); } }
        public double Elevation { get; set; }
        public double HorizontalRotation { get; set; }
        public double TextRotation { get; set; }
        public ObjectId TextStyleId { get { return m_dimtxsty; } set { m_dimtxsty = value; } }
        public AttachmentPoint TextAttachment { get; set; }
        public double TextLineSpacingFactor { get; set; }
        public LineSpacingStyle TextLineSpacingStyle { get; set; }
        public ObjectId DimBlockId { get { return m_dimBlockId; } set { m_dimBlockId = value; } }

        /// <summary>Whether the dimension is a dynamic one (AcDbDimension::isDynamicDimension).</summary>
        internal bool DynamicDimension { get; set; }
        public Point3d DimBlockPosition { get { return Point3d.Origin; } }

        /// <summary>The measured value: a distance, or an angle in radians.</summary>
        public abstract double Measurement { get; }

        /// <summary>The measurement as the dimension shows it: scaled by Dimlfac (distances), rounded by Dimrnd, with Dimdec decimals, put into the text.</summary>
        public string FormatMeasurement(double measurement, string dimensionText)
        {
            double v = measurement;
            if (!MeasuresAngle)
                v *= m_dimlfac;
            else
                v = v * 180 / Math.PI;
            if (m_dimrnd > 0)
                v = Math.Round(v / m_dimrnd) * m_dimrnd;
            // In this stub the number is always written as fixed decimals, and Dimlunit, Dimaunit,
            // Dimzin, Dimfrac and Dimalt are ignored, unlike the CAD system, which formats the
            // measurement by these variables (unit type, zero suppression, alternate units).
            string number = v.ToString("F" + (MeasuresAngle ? m_dimadec : m_dimdec), CultureInfo.InvariantCulture).Replace('.', m_dimdsep);
            string text = string.IsNullOrEmpty(dimensionText) ? "<>" : dimensionText;
            return m_dimpost.Length > 0 && text == "<>" ? m_dimpost.Replace("<>", number) : text.Replace("<>", number);
        }

        public DimStyleTableRecord GetDimstyleData()
        {
            DimStyleTableRecord data = new DimStyleTableRecord();
            DimStyleTableRecord.CopyVariables(this, data);
            return data;
        }

        public void SetDimstyleData(DimStyleTableRecord value)
        {
            DimStyleTableRecord.CopyVariables(value, this);
        }

        /// <summary>Puts the measured text into the multiline text.</summary>
        public void FieldToMText(MText dimMText)
        {
            dimMText.Contents = FormatMeasurement(Measurement, m_dimensionText);
        }

        /// <summary>Takes the dimension text from the multiline text.</summary>
        public void FieldFromMText(MText dimMText)
        {
            m_dimensionText = dimMText.Contents;
        }

        /// <summary>The text stops being a field: it keeps what it shows now.</summary>
        public void RemoveTextField()
        {
            m_dimensionText = FormatMeasurement(Measurement, m_dimensionText);
        }

        /// <summary>The stand-in draws no dimension blocks: the text position follows the measurement.</summary>
        public void RecomputeDimensionBlock(bool forceUpdate)
        {
            if (m_usingDefaultTextPosition)
                m_textPosition = DefaultTextPosition;
        }

        public void GenerateLayout()
        {
            RecomputeDimensionBlock(true);
        }

        /// <summary>True for dimensions that measure an angle (shown in degrees).</summary>
        protected virtual bool MeasuresAngle { get { return false; } }

        /// <summary>Where the text goes by default: each kind of dimension gives its own.</summary>
        protected abstract Point3d DefaultTextPosition { get; }
    }
}
