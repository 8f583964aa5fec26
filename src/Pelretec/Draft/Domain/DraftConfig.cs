/*
 * Holds the drafting configuration and stores it under the application's Config/PADD folder
 * through SerializerFactory. The configuration has default styles for reference and centre lines,
 * and a pen table of line-type patterns and indexed colours. Instance loads the configuration on
 * first access and keeps it for the rest of the process. Load returns the saved file when one
 * exists and otherwise builds built-in defaults, which stay in memory until Save is called.
 * PenConvert reads that shared instance to turn a packed integer pen number into a Pen, using
 * PenConfig's Find methods, which fall back to static defaults when nothing matches.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using System.IO;
using Pelretec.Graphics.GeometricModel;
namespace Pelretec.Draft.Domain
{
    /// <summary>
    /// Root object handed to SerializerFactory; both properties are null after plain construction,
    /// and only Load's fallback path fills both.
    /// </summary>
    [Serializable()]
    public class PelretecDratConfig
    {
        /// <summary>
        /// 缺省样式配置
        /// </summary>
        private DefaultStyleConfig m_DefaultStyleConfig;
        public DefaultStyleConfig DefaultStyleConfig
        {
            get { return m_DefaultStyleConfig; }
            set { m_DefaultStyleConfig = value; }
        }

        /// <summary>
        /// 线型配置
        /// </summary>
        private PenConfig m_PenConfig;
        public PenConfig PenConfig
        {
            get { return m_PenConfig; }
            set { m_PenConfig = value; }
        }

        #region 工厂方法
        /// <summary>
        /// Creates the PADD folder when absent, then writes DraftConfig.xml. A serialization
        /// failure goes to ErrorManager.Error and is not rethrown, so the caller gets no sign that
        /// nothing was written. Saving does not replace the cached Instance, so pass Instance
        /// itself if later readers in this process should see the change.
        /// </summary>
        public static void Save(PelretecDratConfig config)
        {
            string strPath = FrameWork.Application.Instance().PelretecPath + "//Config//PADD";
            if (!Directory.Exists(strPath))
            {
                Directory.CreateDirectory(strPath);
            }

            try
            {
                string strFilePath = strPath + "//DraftConfig.xml";
                FrameWork.SerializerFactory<PelretecDratConfig> factory = new FrameWork.SerializerFactory<PelretecDratConfig>();
                factory.Save(config, strFilePath);
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }
        /// <summary>
        /// Stays null until Instance is first read; once Load has returned a non-null object, Load
        /// is not called again through Instance.
        /// </summary>
        private static PelretecDratConfig m_Instance;
        public static PelretecDratConfig Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = Load();
                }

                return m_Instance;
            }
        }
        /// <summary>
        /// Returns the deserialized file when it exists. If the file is missing, or reading throws
        /// (the error goes to ErrorManager.Error), control falls through to build defaults: five
        /// line types, seventeen colours with indices 1 to 17, and a DefaultStyleConfig built from
        /// its field initializers.
        /// </summary>
        public static PelretecDratConfig Load()
        {
            try
            {
                string strPath = FrameWork.Application.Instance().PelretecPath + "//Config//PADD";
                string strFilePath = strPath + "//DraftConfig.xml";

                // The folder is created even on a read, so a first Load with no saved file still
                // leaves an empty PADD directory behind.
                if (!Directory.Exists(strPath))
                {
                    Directory.CreateDirectory(strPath);
                }
                if (File.Exists(strFilePath))
                {
                    FrameWork.SerializerFactory<PelretecDratConfig> factory = new FrameWork.SerializerFactory<PelretecDratConfig>();
                    return factory.Load(strFilePath);
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }

            PelretecDratConfig config = new PelretecDratConfig();
            #region default pen options
            PenConfig penConfig = new PenConfig();
            LineTypeConfig lineTypeConfig = null;
            // Pattern names become "Pelretec_" plus the enum name, e.g. "Pelretec_Dashed".
            string fs = "Pelretec_";
            LineType lineType = LineType.Solid;
            lineTypeConfig = new LineTypeConfig();
            lineTypeConfig.LineType = lineType;
            lineTypeConfig.Name = fs + lineType.ToString();
            // GetDoubleArray skips the first comma-separated token and parses the rest, so this
            // pattern yields the single value 20.
            lineTypeConfig.CadLineType = "A,20";
            penConfig.LineTypes.Add(lineTypeConfig);

            lineType = LineType.Dashed;
            lineTypeConfig = new LineTypeConfig();
            lineTypeConfig.LineType = lineType;
            lineTypeConfig.Name = fs + lineType.ToString();
            lineTypeConfig.CadLineType = "A,4,-2,4,-2";
            penConfig.LineTypes.Add(lineTypeConfig);

            lineType = LineType.Dotted;
            lineTypeConfig = new LineTypeConfig();
            lineTypeConfig.LineType = lineType;
            lineTypeConfig.Name = fs + lineType.ToString();
            lineTypeConfig.CadLineType = "A,0,-3 ";
            penConfig.LineTypes.Add(lineTypeConfig);

            lineType = LineType.Chained;
            lineTypeConfig = new LineTypeConfig();
            lineTypeConfig.LineType = lineType;
            lineTypeConfig.Name = fs + lineType.ToString();
            lineTypeConfig.CadLineType = "A,12,-3,0,-3";
            penConfig.LineTypes.Add(lineTypeConfig);

            lineType = LineType.LDashed;
            lineTypeConfig = new LineTypeConfig();
            lineTypeConfig.LineType = lineType;
            lineTypeConfig.Name = fs + lineType.ToString();
            lineTypeConfig.CadLineType = "A,24,-6";
            penConfig.LineTypes.Add(lineTypeConfig);

            // Each entry pairs a name, an RGB colour and the index that Find(int) matches on.
            // PenConvert derives the index as tens digit plus one, so pen numbers 0 to 9 resolve
            // to index 1 and 160 to 169 resolve to index 17.
            penConfig.ColorConfigs.Add(new ColorConfig("灰色", new Color(192, 192, 192), 1));
            penConfig.ColorConfigs.Add(new ColorConfig("红色", new Color(255, 0, 0), 2));
            penConfig.ColorConfigs.Add(new ColorConfig("橙色", new Color(255, 127, 0), 3));
            penConfig.ColorConfigs.Add(new ColorConfig("黄色", new Color(255, 255, 0), 4));
            penConfig.ColorConfigs.Add(new ColorConfig("绿色", new Color(0, 255, 0), 5));
            penConfig.ColorConfigs.Add(new ColorConfig("青色", new Color(0, 255, 255), 6));
            penConfig.ColorConfigs.Add(new ColorConfig("蓝色", new Color(0, 0, 255), 7));
            penConfig.ColorConfigs.Add(new ColorConfig("紫色", new Color(79, 47, 79), 8));
            penConfig.ColorConfigs.Add(new ColorConfig("棕色", new Color(166, 125, 61), 9));
            penConfig.ColorConfigs.Add(new ColorConfig("白色", new Color(255, 255, 255), 10));
            penConfig.ColorConfigs.Add(new ColorConfig("粉红色", new Color(188, 143, 143), 11));
            penConfig.ColorConfigs.Add(new ColorConfig("淡紫色", new Color(219, 112, 219), 12));
            penConfig.ColorConfigs.Add(new ColorConfig("青绿色", new Color(0, 255, 127), 13));
            // Index 14 uses the same colour as index 9.
            penConfig.ColorConfigs.Add(new ColorConfig("靛蓝色", new Color(166, 125, 61), 14));
            penConfig.ColorConfigs.Add(new ColorConfig("黑色", new Color(0, 0, 0), 15));
            penConfig.ColorConfigs.Add(new ColorConfig("品红色", new Color(255, 0, 255), 16));
            // Indices 15 and 17 carry the same name and colour; lookups go by index, so both still
            // resolve.
            penConfig.ColorConfigs.Add(new ColorConfig("黑色", new Color(0, 0, 0), 17));
            #endregion

            #region 

            // Field initializers supply the values: both flags true, white pens of width 0.0 with
            // Solid and Dashed line types, and level 6.
            DefaultStyleConfig styleConfig = new DefaultStyleConfig();

            #endregion


            config.DefaultStyleConfig = styleConfig;
            config.PenConfig = penConfig;
            return config;
        }



        #endregion
    }

    /// <summary>
    /// 默认样式
    /// </summary>
    public class DefaultStyleConfig
    {
        /// <summary>
        /// Each display flag pairs with a pen: Solid with SolidPen, CenterLine with CenterLinePen.
        /// </summary>
        private bool m_bSolid = true;
        /// <summary>
        /// 工程参考线是否显示
        /// </summary>
        public bool Solid
        {
            get { return m_bSolid; }
            set { m_bSolid = value; }
        }

        /// <summary>
        /// 工程参考线颜色
        /// </summary>
        private Pen m_SolidPen = new Pen(new Color(255, 255, 255, ColorMethod.ByColor), 0.0, LineType.Solid);

        public Pen SolidPen
        {
            get { return m_SolidPen; }
            set { m_SolidPen = value; }
        }
        private bool m_bCenterLine = true;
        /// <summary>
        /// 中心线是否显示
        /// </summary>
        public bool CenterLine
        {
            get { return m_bCenterLine; }
            set { m_bCenterLine = value; }
        }
        /// <summary>
        /// 中心线颜色
        /// </summary>
        private Pen m_CenterLinePen = new Pen(new Color(255, 255, 255, ColorMethod.ByColor), 0.0, LineType.Dashed);
        public Pen CenterLinePen
        {
            get { return m_CenterLinePen; }
            set { m_CenterLinePen = value; }
        }

        private int m_dLevel = 6;
        /// <summary>
        /// 模型等级
        /// </summary>
        public int Level
        {
            get { return m_dLevel; }
            set { m_dLevel = value; }
        }
    }

    /// <summary>
    /// 线型配置
    /// </summary>
    public class PenConfig
    {
        /// <summary>
        /// Kept in insertion order; Find(LineType) returns the first entry whose LineType matches,
        /// so a later entry with the same LineType is never returned.
        /// </summary>
        private List<LineTypeConfig> m_LineTypes = new List<LineTypeConfig>();
        /// <summary>
        /// 通过线型查找
        /// </summary>
        /// <param name="lineType"></param>
        /// <returns></returns>
        public LineTypeConfig Find(LineType lineType)
        {
            foreach (LineTypeConfig config in m_LineTypes)
            {
                if (config.LineType == lineType)
                {
                    return config;
                }
            }

            // The fallback is one shared static object, so changing its properties changes what
            // every unmatched lookup returns.
            return LineTypeConfig.DefaultLineTypeConfig;
        }
        public List<LineTypeConfig> LineTypes
        {
            get { return m_LineTypes; }
            set { m_LineTypes = value; }
        }

        /// <summary>
        /// Has no initializer, so it reads 0.0 unless set or loaded. PenConvert uses it when the
        /// pen number's units digit is below 5.
        /// </summary>
        private double m_ThinLineWeight;
        /// <summary>
        /// 线宽
        /// </summary>
        public double ThinLineWeight
        {
            get { return m_ThinLineWeight; }
            set { m_ThinLineWeight = value; }
        }

        /// <summary>
        /// PenConvert uses this for units digits 5 to 9.
        /// </summary>
        private double m_ThicknessLineWeight = 0.3;
        public double ThicknessLineWeight
        {
            get { return m_ThicknessLineWeight; }
            set { m_ThicknessLineWeight = value; }
        }

        private List<ColorConfig> m_ColorConfigs = new List<ColorConfig>();

        public List<ColorConfig> ColorConfigs
        {
            get { return m_ColorConfigs; }
            set { m_ColorConfigs = value; }
        }
        /// <summary>
        /// Linear search on ColorIndex where the first match wins. Against the default table an
        /// index of 0 or 18 misses and yields DefaultColorConfig: white with ColorMethod.ByColor.
        /// </summary>
        public ColorConfig Find(int nColorIndex)
        {
            foreach (ColorConfig config in m_ColorConfigs)
            {
                if (config.ColorIndex == nColorIndex)
                {
                    return config;
                }
            }
            return ColorConfig.DefaultColorConfig;
        }
    }

    public class ColorConfig
    {
        private Color m_Color;
        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
        private int m_nColorIndex;
        public int ColorIndex
        {
            get { return m_nColorIndex; }
            set { m_nColorIndex = value; }
        }
        private string m_strColorName;

        public string Name
        {
            get { return m_strColorName; }
            set { m_strColorName = value; }
        }
        public ColorConfig()
        {

        }
        public ColorConfig(string strName, Color color, int nColorIndex)
        {
            m_strColorName = strName;
            m_Color = color;
            m_nColorIndex = nColorIndex;
        }
        /// <summary>
        /// Shared static fallback for Find(int); modifying it alters the result of every later
        /// miss.
        /// </summary>
        public static ColorConfig DefaultColorConfig = new ColorConfig("默认颜色", new Color(255, 255, 255, ColorMethod.ByColor), 1);
    }

    public class LineTypeConfig
    {
        private LineType m_LineType = LineType.Solid;
        /// <summary>
        /// Empty by default, which makes GetDoubleArray return an empty list.
        /// </summary>
        private string m_strCadLineType = "";
        private string m_strName = "Continue";

        public LineTypeConfig()
        {

        }
        public LineTypeConfig(LineType lineType, string strName, string strCadLineType)
        {
            m_LineType = lineType;
            m_strName = strName;
            m_strCadLineType = strCadLineType;
        }
        public LineType LineType
        {
            get { return m_LineType; }
            set { m_LineType = value; }
        }

        /// <summary>
        /// CAD线型
        /// </summary>
        public string CadLineType
        {
            get { return m_strCadLineType; }
            set { m_strCadLineType = value; }
        }
        /// <summary>
        /// Splits CadLineType on commas, dropping empty pieces, and skips the first token. It keeps
        /// each later token that double.TryParse accepts under the current culture and drops the
        /// others without error. For example, "A,12,-3,0,-3" gives 12, -3, 0, -3, and "A,x,5" gives
        /// just 5.
        /// </summary>
        public List<double> GetDoubleArray()
        {
            List<double> lstDouble = new List<double>();
            if (!string.IsNullOrEmpty(CadLineType))
            {
                string[] str = CadLineType.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 1; i < str.Length; i++)
                {
                    string strTemp = str[i];
                    double dTemp;
                    if (double.TryParse(strTemp, out dTemp))
                    {
                        lstDouble.Add(dTemp);
                    }
                }
            }
            return lstDouble;
        }
        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }
        public static LineTypeConfig DefaultLineTypeConfig = new LineTypeConfig(LineType.Solid, "SOLID", "");
    }

    public class PenConvert
    {
        /// <summary>
        /// Unpacks the number by decimal digits: colour index = value / 10 + 1; with units digit u,
        /// u &lt; 5 is thin and otherwise thick, and the line type is (u - 1) % 5 + 1. For 37 that
        /// gives colour 4, u = 7, thick, type 2. For u = 0 the C# remainder keeps its sign, so -1 %
        /// 5 + 1 = 0 and LineType value 0 is cast. Width and colour come from
        /// PelretecDratConfig.Instance, so the first call may run Load.
        /// </summary>
        public static Pen ConvertFrom(int nPdmsIndex)
        {
            Pen pen = new Pen();
            int nIndex = nPdmsIndex;
            int nColorIndex = nIndex / 10 + 1;
            nIndex = nIndex % 10;
            int nLineWeight = nIndex / 5;
            int nLineType = (nIndex - 1) % 5 + 1;
            pen.LineType = (LineType)nLineType;

            PenConfig penConfig = PelretecDratConfig.Instance.PenConfig;
            pen.Width = (nLineWeight == 0 ? penConfig.ThinLineWeight : penConfig.ThicknessLineWeight);
            pen.Color = penConfig.Find(nColorIndex).Color;

            return pen;
        }
        public static int ConvertTo(Pen pen)
        {
            return 1;
        }
    }

    /// <summary>
    /// Holds colour, width and line type; the parameterless constructor leaves Color unassigned,
    /// Width at 0.0 and LineType at Solid.
    /// </summary>
    public class Pen
    {
        private int m_nPenIndex;
        public int GetPenIndex()
        {
            if (m_nPenIndex == 0)
            {
                return 0;
            }
            return 0;
        }

        private Color m_Color;
        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        private double m_dWidth;
        public double Width
        {
            get { return m_dWidth; }
            set { m_dWidth = value; }
        }
        private LineType m_LineType = LineType.Solid;
        public LineType LineType
        {
            get { return m_LineType; }
            set { m_LineType = value; }
        }
        public Pen()
        {
        }
        public Pen(Color color, double dWidth, LineType type)
        {
            m_Color = color;
            m_dWidth = dWidth;
            m_LineType = type;
        }
    }
}
