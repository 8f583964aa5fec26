/*
 * Holds the table view's settings and builds its drawing geometry. Choosing a template path parses
 * the Excel XML file into a table object. UpdateGmOfTable then applies size and reverse order and
 * regenerates the entity set that ComponentViewOfTable paints. It either forces the stored width
 * and height onto the table or adopts the table's own size. GetTopLeft places a table of a given
 * size inside the control according to TableAgint, and AutoFitWidth ties the control width to the
 * table width by pinning its minimum and maximum sizes. Changes end by invalidating the control so
 * it repaints.
 */
using System.Windows.Forms;
using System.ComponentModel;
using Pelretec.Graphics.GeometricModel;
using System.Drawing.Design;
using Pelretec.Layout.Propertys.Converters;
using System.IO;
using Pelretec.Draft.DraftCommon;
using Pelretec.FrameWork;
using Pelretec.Excel;
using Table = Pelretec.Draft.DraftCommon.Table;
using Workbook=Pelretec.Excel.Workbook;
using Excel=Microsoft.Office.Interop.Excel;
using Size = System.Drawing.Size;
using Point = System.Drawing.Point;
using ContentAlignment = System.Drawing.ContentAlignment;

namespace Pelretec.Layout.Propertys
{
    /// <summary>
    /// 视图的属性
    /// </summary>
    [DefaultProperty("TableTemplete")]
    public class PropertyForViewOfTable : PropertyForModelContacted
    {
        /// <summary>
        /// 默认的表格宽度
        /// </summary>
        public const int DefaultTableWidth = 100;
        /// <summary>
        /// 默认的表格高度
        /// </summary>
        public const int DefaultTableHeight = 80;

        /// <summary>
        /// The size is kept in millimetres and drawn as pixels one to one. It starts at 100×80 and
        /// returns to that whenever no table is loaded.
        /// </summary>
        private Size    m_tableSize = new Size(DefaultTableWidth, DefaultTableHeight);
        private string  m_strTableTemplete = string.Empty;
        private Point   m_leftBottomOfTable = Point.Empty;
        private ContentAlignment    m_eTableAglignment = ContentAlignment.BottomRight;
        /// <summary>
        /// This is set to null when the template path is empty or the file does not exist.
        /// Otherwise it holds the first worksheet's table from the parsed template.
        /// </summary>
        private Table   m_tableGm = null;
        /// <summary>
        /// UpdateGmOfTable rebuilds this from the parsed table. It is null when no table is loaded,
        /// which makes the view draw a plain outline instead.
        /// </summary>
        private GmSet   m_gmSetOfTable = null;
        private bool    m_bAutoFitWidth = false;
        private bool    m_bShowTableRevers = false;

        /// <summary>
        /// 本表格控件中的模型
        /// </summary>
        [Browsable(false)]
        public GmSet GmOfTable { get { return m_gmSetOfTable; } }
        /// <summary>
        /// 表格的尺寸（毫米)
        /// </summary>
        [Browsable(false)]
        public Size TableSize { get { return m_tableSize; } set { m_tableSize = value; } }
        /// <summary>
        /// 此属性控制表格在图纸内最终的显示宽度，单位为毫米(mm)。
        /// </summary>
        [Attributes.NoSerialize]
        [Category("选项")]
        [DisplayName("表格宽度")]
        [Description("此属性控制表格在图纸内最终的显示宽度，单位为毫米(mm)。")]
        public uint TableWidth
        {
            get { return (uint)m_tableSize.Width; }
            set 
            { 
                // The table is rebuilt with both the stored width and height forced onto it. With
                // auto-fit on, the component size takes the new width, and the control is locked
                // to that width with any height from 1 to 10000.
                m_tableSize.Width = (int)value;
                UpdateGmOfTable(true);
                if (this.AutoFitWidth)
                {
                    this.Size = new Size(TableSize.Width, Size.Height);
                    this.Control.MinimumSize = new Size(TableSize.Width, 1);
                    this.Control.MaximumSize = new Size(TableSize.Width, 10000);
                    this.Control.Invalidate(false);
                }
            }
        }
        /// <summary>
        /// 此属性控制表格在图纸内最终的显示高度，单位为毫米(mm)。
        /// 注意：本属性设置的高度对记录型表格无效，该类型表格的高度总是以实际数据量为准。
        /// </summary>
        [Category("选项")]
        [Description("此属性控制表格在图纸内最终的显示高度，单位为毫米(mm)。\n注意：本属性设置的高度对记录型表格无效，该类型表格的高度总是以实际数据量为准。")]
        [DisplayName("表格高度")]
        [Attributes.NoSerialize]
        public uint TableHeight
        {
            get { return (uint)m_tableSize.Height; }
            set
            {
                // The stored width and height are applied to the table together, since
                // UpdateGmOfTable(true) pushes both TableWidth and TableHeight.
                m_tableSize.Height = (int)value;
                UpdateGmOfTable(true);
            }
        }
        /// <summary>
        /// 指定要在该视图位置生成的表格模板。
        /// “表格模板文件”是指Excel文件保存的*.xml类型并经过Pdmax数据映射的表格文件。
        /// </summary>
        [TypeConverter(typeof(TypeConverter))]
        [Editor(typeof(TableTemplateEditor), typeof(UITypeEditor))]
        [Description("指定要在该视图位置生成的表格模板。\n“表格模板文件”是指Excel文件保存的*.xml类型并经过Pdmax数据映射的表格文件。")]
        [Category("选项")]
        [DisplayName("表格模板")]
        [Attributes.PathProperty]
        public string TableTemplete
        {
            get { return m_strTableTemplete; }
            set
            {
                // A non-empty value is first turned into a full path and must exist. Otherwise
                // FileNotFoundException is thrown before anything is stored, so the old template
                // stays.
                if (value != null && value != string.Empty)
                {
                    value = PathConvert.GetFullpath(value);
                    if (!File.Exists(value))
                    {
                        FileNotFoundException ex = new FileNotFoundException();
                        throw ex;
                    }
                }
                // The template is parsed again only when the full path changes; setting the same
                // path leaves the geometry alone. Null and empty count as different values, so
                // switching between them still runs OnTempleteChanging.
                if (m_strTableTemplete != value)
                {
                    OnTempleteChanging(value);
                }
                m_strTableTemplete = value;
            }
        }
        /// <summary>
        /// 本视图位内的表格对齐方式
        /// </summary>
        [Category("选项")]
        [Description("表格在表格视图内的对齐方式")]
        [DisplayName("对齐方式")]
        public ContentAlignment TableAgint
        {
            get { return m_eTableAglignment; }
            set
            {
                m_eTableAglignment = value;
                // Only a repaint is needed, because GetTopLeft derives the position from the
                // alignment at paint time.
                Control.Invalidate();
            }
        }
        /// <summary>
        /// 是否让本表格视图自动适应表格模板的宽度。
        /// </summary>
        [DisplayName("自动适应宽度")]
        [Description("是否让本表格视图自动适应指定表格模板的宽度")]
        [DefaultValue(false)]
        [Category("选项")]
        public bool AutoFitWidth
        {
            get { return m_bAutoFitWidth; }
            set
            {
                // Turning auto-fit off releases the size limits to 1 to 10000. Turning it on pins
                // the control width to the table width. Setting the value it already has only
                // stores it again.
                if (m_bAutoFitWidth && !value)
                {
                    this.Control.MinimumSize = new Size(1, 1);
                    this.Control.MaximumSize = new Size(10000, 10000);
                    this.Control.Invalidate(false);
                }
                else if(!m_bAutoFitWidth)
                {
                    if (value)
                    {
                        this.Size = new Size(TableSize.Width, Size.Height);
                        this.Control.MinimumSize = new Size(TableSize.Width, 1);
                        this.Control.MaximumSize = new Size(TableSize.Width, 10000);
                        this.Control.Invalidate(false);
                    }
                }
                m_bAutoFitWidth = value;
            }
        }
        /// <summary>
        /// 是否逆向显示表格。
        /// 逆向显示表格时，表头在数据项的下方。
        /// </summary>
        [Description("是否逆向显示表格。\n逆向显示表格时，表头在数据项的下方。")]
        [DefaultValue(false)]
        [Category("选项")]
        [DisplayName("逆向显示")]
        public bool ShowTableRevers
        {
            get { return m_bShowTableRevers; }
            set
            {
                // Reverse order changes the table layout, so the geometry is rebuilt and TableSize
                // takes the table's own resulting size.
                m_bShowTableRevers = value;
                UpdateGmOfTable(false);
            }
        }
        /// <summary>
        /// 表格的左下标
        /// </summary>
        [Browsable(false)]
        public Point LeftBottomOfTable
        {
            get 
            {
                int nTop, nLeft;
                GetTopLeft(TableSize.Width, TableSize.Height, out nTop, out nLeft);
                // The aligned top is converted into a distance from the control bottom. For
                // example, a control height of 100, bottom alignment and a table height of 80 give
                // top 20 and Y 0.
                return new Point(nLeft, Control.Height - nTop - TableSize.Height);
            }
            // Assignments are ignored; the value is always derived from the alignment and the
            // sizes.
            set
            {
            }
        }
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="control"></param>
        public PropertyForViewOfTable(Control control) : base(control)
        {
        }
        /// <summary>
        /// 当新的表格模板被指定
        /// </summary>
        /// <param name="strNewTemplete"></param>
        private void OnTempleteChanging(string strNewTemplete)
        {
            // An empty path or a missing file clears the parsed table. Otherwise only the first
            // worksheet's table is used, and if parsing returns null the current table is kept.
            if (strNewTemplete == null || strNewTemplete == string.Empty || !File.Exists(strNewTemplete))
            {
                m_tableGm = null;
            }
            else
            {
                Workbook wb = Pelretec.Excel.ExcelXmlDocument.PraseExcel(strNewTemplete);
                if (wb != null)
                {
                    m_tableGm = new Table();
                    m_tableGm.ExcelTable = wb.Worksheets[0].Table;
                }
            }
            // The Updating value decides the sizing. While it is true, the stored width and height
            // are forced onto the new table; otherwise TableSize adopts the size the template
            // produces.
            UpdateGmOfTable(this.Updating);
        }
        /// <summary>
        /// 根据TableTemplete属性生成本表格相应的图传模型
        /// </summary>
        private void UpdateGmOfTable(bool bUpdateTableWidth)
        {
            if (m_tableGm != null)
            {
                // With true, TableWidth and TableHeight are applied before generating. With false,
                // the geometry is generated first and the table's width and height are copied back
                // into TableSize, truncated to whole millimetres.
                if (bUpdateTableWidth)
                {
                    m_tableGm.SetWidth(TableWidth);
                    m_tableGm.SetHeight(TableHeight);
                }
                m_tableGm.Revers = ShowTableRevers;
                m_gmSetOfTable = m_tableGm.CreateGM();
                if (!bUpdateTableWidth)
                {
                    TableSize = new Size((int)m_tableGm.Width, (int)m_tableGm.Height);
                }
            }
            else
            {
                m_gmSetOfTable = null;
                // With no table, the geometry is dropped and the size falls back to 100×80.
                TableSize = new Size(PropertyForViewOfTable.DefaultTableWidth, PropertyForViewOfTable.DefaultTableHeight);
            }
            Control.Invalidate(false);
        }
        /// <summary>
        /// 计算本表格控件内的顶点位置
        /// </summary>
        /// <param name="nTableWidth">表格的宽度</param>
        /// <param name="nTableHeight">表格的高度</param>
        /// <param name="nTop">返回的顶点位置</param>
        /// <param name="nLeft">返回的左侧位置</param>
        public void GetTopLeft(int nTableWidth, int nTableHeight, out int nTop, out int nLeft)
        {
            // Each alignment sets the table edge flush with the matching control edge or centres
            // it. For example, a 120×100 control with a 100×80 table and MiddleCenter gives top 10
            // and left 10. A table larger than the control gives negative offsets.
            switch (TableAgint)
            {
                case ContentAlignment.BottomCenter:
                    nTop = Control.Height - nTableHeight;
                    nLeft = (Control.Width - nTableWidth) / 2;
                    break;
                case ContentAlignment.BottomLeft:
                    nTop = Control.Height - nTableHeight;
                    nLeft = 0;
                    break;
                case ContentAlignment.BottomRight:
                    nTop = Control.Height - nTableHeight;
                    nLeft = Control.Width - nTableWidth;
                    break;
                case ContentAlignment.MiddleCenter:
                    nTop = (Control.Height - nTableHeight) / 2;
                    nLeft = (Control.Width - nTableWidth) / 2;
                    break;
                case ContentAlignment.MiddleLeft:
                    nTop = (Control.Height - nTableHeight) / 2; ;
                    nLeft = 0;
                    break;
                case ContentAlignment.MiddleRight:
                    nTop = (Control.Height - nTableHeight) / 2;
                    nLeft = Control.Width - nTableWidth;
                    break;
                case ContentAlignment.TopCenter:
                    nTop = 0;
                    nLeft = (Control.Width - nTableWidth) / 2;
                    break;
                case ContentAlignment.TopLeft:
                    nTop = 0;
                    nLeft = 0;
                    break;
                case ContentAlignment.TopRight:
                    nTop = 0;
                    nLeft = Control.Width - nTableWidth;
                    break;
                default:
                    nTop = 0;
                    nLeft = 0;
                    break;
            }
            if (AutoFitWidth)
            {
                // Under auto-fit the control is as wide as the table, so the table always starts
                // at the left edge whatever the alignment.
                nLeft = 0;
            }
        }
    }
}
