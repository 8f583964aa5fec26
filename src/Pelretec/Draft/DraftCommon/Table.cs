/*
 * Turns an Excel.Table into drawing primitives for a layout cell. Show calls CreateGM. CreateGM
 * first runs Pretreatment once to grow row heights when wrapping is chosen. It then places the
 * table at the cell's Point and converts each visible cell's edges from table units to drawing
 * units by multiplying by Scale. It can also mirror the cells so the header sits at the bottom,
 * and for each cell it adds text or a block reference plus border lines to one GmSet. SetWidth,
 * SetHeight and MeasureOverride convert in the other direction or report the scaled size, so Scale
 * links the two unit systems.
 */
using System;
using System.Windows;
using Pelretec.Excel;
using System.IO;
using Pelretec.Draft.Specification;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Draft.DraftCommon
{
    /// <summary>
    /// 材料表
    /// </summary>
    public class Table : Layout.Cell
    {
        /// <summary>
        /// Multiplying a table unit by this value gives a drawing unit, and dividing converts back.
        /// Every conversion in this class uses this one field, which the Scale property exposes.
        /// </summary>
        private double m_dbScale = 0.352777778; //Excel转换图纸输出的比例,这两个是个比例倒数的关系
         /// <summary>
        /// 单元格对线宽的转换常量.
        /// </summary>
        static LineWeight[] m_LineWeigthTrans = {LineWeight.LineWeight000,LineWeight.LineWeight005,LineWeight.LineWeight009,
                                         LineWeight.LineWeight015,LineWeight.LineWeight020,LineWeight.LineWeight025,
                                         LineWeight.LineWeight030,LineWeight.LineWeight035,LineWeight.LineWeight040,
                                         LineWeight.LineWeight040,LineWeight.LineWeight050,LineWeight.LineWeight053,
                                         LineWeight.LineWeight060,LineWeight.LineWeight060,LineWeight.LineWeight070,
                                         LineWeight.LineWeight070,
                                          LineWeight.LineWeight080,LineWeight.LineWeight080,
                                         LineWeight.LineWeight090,LineWeight.LineWeight090,LineWeight.LineWeight100,
                                         LineWeight.LineWeight106,LineWeight.ByLayer};

        /// <summary>
        /// The source table. While it is null, Show, Pretreatment, SetWidth and SetHeight do
        /// nothing, and MeasureOverride returns an empty size.
        /// </summary>
        private Excel.Table m_tagTable;
        public Excel.Table ExcelTable
        {
            get
            {
                return m_tagTable;
            }
            set
            {
                m_tagTable = value;
            }
        }
        /// <summary>
        /// When true, CreateGM mirrors every cell vertically and CreateGmBorders swaps the top and
        /// bottom border lines to match.
        /// </summary>
        private bool m_bRevers = false;

        /// <summary>
        /// 逆向列表.表头在下方.这样的话生成的图才正确.
        /// </summary>
        public bool Revers
        {
            get
            {
                return m_bRevers;
            }
            set
            {
                m_bRevers = value;
            }
        }

        /// <summary>
        /// Leaves the table null, so nothing is drawn until ExcelTable is assigned.
        /// </summary>
        public Table()
        {
        }

        /// <summary>
        /// Chooses what CreateGmText does when text is wider than its cell, and whether
        /// Pretreatment grows rows at all.
        /// </summary>
        StringOverTableBorder m_StringOverTableBorder;
        public StringOverTableBorder StringOverTableBorder
        {
            get
            {
                return this.m_StringOverTableBorder;
            }
            set
            {
                this.m_StringOverTableBorder = value;
            }
        }
        /// <summary>
        /// 表格中数据的缩放比例.
        /// </summary>
        public double Scale
        {
            get
            {
                return m_dbScale;
            }
            set
            {
                m_dbScale = value;
            }
        }
        public Table(Excel.Table excelTable)
        {
            m_tagTable = excelTable;
        }

        /// <summary>
        /// Converts a drawing width to table units. For example, 100 becomes 100 / 0.352777778 ≈
        /// 283.46 with the default Scale. A non-positive width, a zero Scale or a missing table
        /// leaves the table unchanged.
        /// </summary>
        public void SetWidth(double dbNewWidth)
        {
            if ((dbNewWidth > 0) && (m_dbScale != 0) && (m_tagTable != null))
            {
                m_tagTable.Width = dbNewWidth / m_dbScale;
            }
        }

        /// <summary>
        /// Same conversion for height, except that a negative Scale is also rejected here.
        /// </summary>
        public void SetHeight(double dHeight)
        {
            if ((dHeight > 0) && (m_dbScale > 0) && (m_tagTable != null))
            {
                m_tagTable.Height = dHeight / m_dbScale;
            }
        }
        /// <summary>
        /// Set after the first pass so rows are grown only once. Assigning a new ExcelTable or
        /// changing StringOverTableBorder later does not clear it.
        /// </summary>
        bool m_bPretreaded = false;
        /// <summary>
        /// Only acts in OverWidthNewLine mode, and hidden rows keep their height.
        /// </summary>
        public void Pretreatment()//预处理，解决文字排不下问题
        {
            if ((m_tagTable != null) && !m_bPretreaded && this.StringOverTableBorder == StringOverTableBorder.OverWidthNewLine)
            {
                foreach (Excel.Row row in m_tagTable.Rows)
                {
                    if (!row.Hidden&&(this.StringOverTableBorder== StringOverTableBorder.OverWidthNewLine))
                    {
                        AjustRowHight(row);
                    }
                }
                this.m_bPretreaded = true;
            }
        }
      
		/// <summary>
		/// 显示表格.
		/// </summary>
		/// <param name="space"></param>
        public override void Show(IGraphicSpace space)
        {
            if (m_tagTable == null) //表格未创建或创建失败
            {
                return;
            }
            GmSet gmToShow = CreateGM();
            space.Show(gmToShow, null);
        }

        public GmSet CreateGM()
        {
            // Runs before any position is read, so rows grown for wrapping are already in place;
            // later calls return at once.
            Pretreatment();
            double scaleHeight = this.Point.Y + m_tagTable.Height * Scale / 2;//逆向列表时,高度,Y坐标的反转需要此值
            // Left and Bottom are written in table units. Bottom is negated to match the sign flip
            // applied to each cell's Top and Bottom below.
            m_tagTable.Bottom = -(this.Point.Y / m_dbScale);
            m_tagTable.Left = this.Point.X / m_dbScale;
            GmSet gmSetInTable= new GmSet();//这个集合包含了整个这个表格中所有的图元
            foreach (Excel.Row row in this.m_tagTable.Rows)
            {
                if (row.Hidden)
                {//隐藏的行和单元格跳过
                    continue;
                }
                foreach (Excel.Cell cell in row.Cells)
                {
                    //得到每个单元格的范围
                    double cellTop = -cell.Top * m_dbScale;
                    double cellLeft = cell.Left * m_dbScale;
                    // Top and Bottom are negated to become drawing Y values, while Left and Right
                    // keep their sign.
                    double cellBottom = -cell.Bottom * m_dbScale;
                    double cellRight = cell.Right * m_dbScale;
                    if (this.Revers)
                    {
                        // The mirror keeps the cell's height: the new top is 2·scaleHeight − old
                        // bottom, and the new bottom is 2·scaleHeight − old top. For example,
                        // scaleHeight 50 with top −10 and bottom −20 gives top 120 and bottom 110.
                        double cellHeight = cellTop - cellBottom;
                        cellTop += (2 * (scaleHeight - cellTop) + cellHeight);//用scaleHeight做对称轴对称
                        cellBottom += (2 * (scaleHeight - cellBottom) - cellHeight);
                    }
                    //表格中单元格文字
                    CreateGmText(gmSetInTable, cellTop, cellLeft, cellBottom, cellRight, cell);
                    //表格中单元格边框
                    CreateGmBorders(gmSetInTable, cellTop, cellLeft, cellBottom, cellRight, cell.Style.Borders);
                }
            }
            // Width and Height are refreshed from the table after drawing, so layout sees the
            // table's current size.
            this.Width = m_tagTable.Width * m_dbScale;
            this.Height = m_tagTable.Height * m_dbScale;
            return gmSetInTable;
        }

        #region 创建不同单元格上的图元

        /// <summary>
        /// 创建单元格边框,行边框,列边框,和四周边框.包括左上到右下的对角线和左下到右上的对角线
        /// </summary>
        /// <param name="borders"></param>
        protected void CreateGmBorders(GmSet gmSet, double dbTop, double dbLeft, double dbBottom, double dbRight, Borders borders)
        {
            // A cell without borders gets no lines.
            if (borders == null)
            {
                return;
            }
            GePoint3d pt1 = GePoint3d.Origin;
            GePoint3d pt2 = GePoint3d.Origin;
            // Each border becomes one GmLine. In Revers mode, Top and Bottom use the opposite
            // edges, because CreateGM has already mirrored the cell's top and bottom.
            foreach (Excel.Border border in borders)
            {
                switch (border.Position)
                {
                    case Excel.BorderPosition.Top:
                        if (Revers)
                        {
                            pt1 = new GePoint3d(dbLeft, dbBottom, 0);
                            pt2 = new GePoint3d(dbRight, dbBottom, 0);
                        }
                        else
                        {
                            pt1 = new GePoint3d(dbLeft, dbTop, 0);
                            pt2 = new GePoint3d(dbRight, dbTop, 0);
                        }
                        break;
                    case Excel.BorderPosition.Bottom:
                        if (Revers)
                        {
                            pt1 = new GePoint3d(dbLeft, dbTop, 0);
                            pt2 = new GePoint3d(dbRight, dbTop, 0);
                        }
                        else
                        {
                            pt1 = new GePoint3d(dbLeft, dbBottom, 0);
                            pt2 = new GePoint3d(dbRight, dbBottom, 0);
                        }
                        break;
                    case Excel.BorderPosition.Left:
                        pt1 = new GePoint3d(dbLeft, dbTop, 0);
                        pt2 = new GePoint3d(dbLeft, dbBottom, 0);
                        break;
                    case Excel.BorderPosition.Right:
                        pt1 = new GePoint3d(dbRight, dbTop, 0);
                        pt2 = new GePoint3d(dbRight, dbBottom, 0);
                        break;
                    case Excel.BorderPosition.DiagonalLeft:
                        pt1 = new GePoint3d(dbLeft, dbTop, 0);
                        pt2 = new GePoint3d(dbRight, dbBottom, 0);
                        break;
                    case Excel.BorderPosition.DiagonalRight:
                        pt1 = new GePoint3d(dbRight, dbTop, 0);
                        pt2 = new GePoint3d(dbLeft, dbBottom, 0);
                        break;
                    default:
                        break;
                }
                GmLine gmBorder = new GmLine(pt1, pt2);
                // The weight is multiplied by ten, and the first entry of m_LineWeigthTrans whose
                // integer value is greater is used, so the array works as an ordered list of upper
                // bounds. If no entry is greater, the line keeps its default weight.
                double weight = border.Weight * 10; //单位以1/10毫米计
                int i;
                for (i = 0; i < m_LineWeigthTrans.Length; i++)
                { //控制范围为0-100
                    if (weight < (int)m_LineWeigthTrans[i])
                    {
                        gmBorder.MyLineWeight = m_LineWeigthTrans[i];
                        break;
                    }
                }
                gmSet.Add(gmBorder);
            }

        }

        /// <summary>
        /// 创建单元格文字.块文件放字符串前，形式"file:xxxxx.dwg?1"
        /// </summary>
        protected void CreateGmText(GmSet cellGm, double dbTop, double dbLeft, double dbBottom, double dbRight, Excel.Cell cell)
        {
            string text = cell.Value;
            if ((text == string.Empty) || (text == null))
            {
                return;
            }
            // A "file:" marker anywhere in the text turns the cell into a block reference, and
            // anything before the marker is dropped. If CreateBlockRef fails, the remaining text
            // from "file:" onward is drawn as ordinary text instead.
            int pos = text.IndexOf("file:");//块引用
            if (pos >= 0)
            {
                text = text.Substring(pos);
                bool result = CreateBlockRef(cellGm, dbTop, dbLeft, dbBottom, dbRight, text);
                if (result) return;
            }
            // The text is added to the set before it is configured. Its starting placement is
            // bottom-left with a 0.5 inset, which stays when the cell has no alignment.
            GmText gmText = new GmText();
            cellGm.Add(gmText);
            gmText.Context = text;
            gmText.AttachmentType = AttachmentPoint.BottomLeft;
            gmText.Height = this.GetCellFontHeight(cell);
            gmText.Location = new GePoint3d(dbLeft + 0.5, dbBottom + 0.5, 0);
            gmText.Tag = new Rect(new Point(dbLeft, dbTop), new Size(dbRight - dbLeft, dbTop - dbBottom));
            // With CompressStringWidthScale, the text is squeezed horizontally; for example, 25
            // wide in a 20-wide cell gives an XScale of 0.8. With OverWidthNewLine, its Width is
            // set to the cell width less 1. Other modes leave it overflowing.
            if (gmText.ActualWidth > (dbRight - dbLeft))
            {
                switch (this.StringOverTableBorder)
                {
                    case StringOverTableBorder.CompressStringWidthScale:
                        gmText.XScale = (dbRight - dbLeft) / gmText.ActualWidth;
                        break;
                    case StringOverTableBorder.OverWidthNewLine:
                        gmText.Width = (dbRight - dbLeft)-1;
                        break;
                    default:
                        break;
                }
            }

            Excel.Style style = cell.Style;
            Excel.Alignment align = style.Alignment;//对齐设置
            // Horizontal Left and Center are matched explicitly, and anything else is
            // right-aligned. Vertically, Top and Bottom are matched, and anything else is centred.
            // Each placement keeps a 0.5 inset from the edges it is anchored to.
            if (align != null)
            {
                if (align.Horizontal == Excel.AlignType.Left)
                {
                    if (align.Vertical == Excel.AlignType.Top)
                    {
                        gmText.AttachmentType = AttachmentPoint.TopLeft;
                        gmText.Location = new GePoint3d(dbLeft + 0.5, dbTop - 0.5, 0);
                    }
                    else if (align.Vertical == Excel.AlignType.Bottom)
                    {
                        gmText.AttachmentType = AttachmentPoint.BottomLeft;
                        gmText.Location = new GePoint3d(dbLeft + 0.5, dbBottom + 0.5, 0);
                    }
                    else
                    {
                        gmText.AttachmentType = AttachmentPoint.MiddleLeft;
                        gmText.Location = new GePoint3d(dbLeft + 0.5, (dbTop + dbBottom) / 2, 0);
                    }
                }
                else if (align.Horizontal == Excel.AlignType.Center)
                {
                    if (align.Vertical == Excel.AlignType.Top)
                    {
                        gmText.AttachmentType = AttachmentPoint.TopCenter;
                        gmText.Location = new GePoint3d((dbLeft + dbRight) / 2, dbTop - 0.5, 0);
                    }
                    else if (align.Vertical == Excel.AlignType.Bottom)
                    {
                        gmText.AttachmentType = AttachmentPoint.BottomCenter;
                        gmText.Location = new GePoint3d((dbLeft + dbRight) / 2, dbBottom + 0.5, 0);
                    }
                    else
                    {
                        gmText.AttachmentType = AttachmentPoint.MiddleCenter;
                        gmText.Location = new GePoint3d((dbLeft + dbRight) / 2, (dbTop + dbBottom) / 2, 0);
                    }
                }
                else
                {
                    if (align.Vertical == Excel.AlignType.Top)
                    {
                        gmText.AttachmentType = AttachmentPoint.TopRight;
                        gmText.Location = new GePoint3d(dbRight - 0.5, dbTop - 0.5, 0);
                    }
                    else if (align.Vertical == Excel.AlignType.Bottom)
                    {
                        gmText.AttachmentType = AttachmentPoint.BottomRight;
                        gmText.Location = new GePoint3d(dbRight - 0.5, dbBottom + 0.5, 0);
                    }
                    else
                    {
                        gmText.AttachmentType = AttachmentPoint.MiddleRight;
                        gmText.Location = new GePoint3d(dbRight - 0.5, (dbBottom + dbTop) / 2, 0);
                    }
                }
                // A reading order other than Context or LeftToRight keeps the flow direction
                // unchanged.
                if (align.ReadingOrder == ReadOrder.Context)
                {
                    gmText.FlowDirection = Pelretec.Graphics.GeometricModel.FlowDirection.ByStyle;
                }
                else if (align.ReadingOrder == ReadOrder.LeftToRight)
                {
                    gmText.FlowDirection = Pelretec.Graphics.GeometricModel.FlowDirection.LefToRight;
                }
                // Vertical text overrides any reading order set above.
                if (align.VerticalText == true)
                {
                    gmText.FlowDirection = Pelretec.Graphics.GeometricModel.FlowDirection.TopToBottom;
                }
            }
        }

        /// <summary>
        /// 创建块引用
        /// </summary>
        protected bool CreateBlockRef(GmSet cellGm, double dbTop, double dbLeft, double dbBottom, double dbRight, string strText)
        {
            // Strings shorter than ten characters are rejected; for example, "file:a.dwg" has
            // exactly ten and passes. A rejection makes the caller draw the text instead.
            if (strText.Length < 10)
            {
                return false;
            }
            double scale = 1.0;//块插入的比例
            // A "?" after the first character splits off the insert scale, so "file:a.dwg?2" gives
            // scale 2 and the path text "file:a.dwg". double.TryParse uses the current culture and
            // sets scale to 0 when the suffix does not parse.
            int pos = strText.IndexOf("?");
            if (pos > 0)
            {
                string sScale = strText.Substring(pos + 1);
                double.TryParse(sScale, out scale);
                strText = strText.Substring(0, pos);//去掉后面的问号及比例数字

            }
            // Substring(5) drops the "file:" prefix before the path is converted.
            string path = FrameWork.PathConvert.GetFullpath(strText.Substring(5));
            // A missing file writes a message to the current document's editor and returns false,
            // so the cell falls back to text.
            if (!File.Exists(path))
            {
                FrameWork.Application.DocumentManager.CurrentDocument.Editor.WriteMessage(
                        "表格文件引用\"" + strText + "\"，路径指定的文件不存在！\n");
                return false;
            }
            // The block is sized to the whole cell and centred in it. Math.Abs keeps the sizes
            // positive whichever edge order is passed.
            GmBlockRef newGmBlockRef = new GmBlockRef();
            newGmBlockRef.DwgFilePath = path;
            newGmBlockRef.Scale = scale;
            newGmBlockRef.Width = Math.Abs(dbRight - dbLeft);
            newGmBlockRef.Height = Math.Abs(dbTop - dbBottom);
            newGmBlockRef.Pt3dCenterpos = new GePoint3d((dbLeft + dbRight) / 2, (dbTop + dbBottom) / 2, 0);
            cellGm.Add(newGmBlockRef);
            return true;
        }

        /// <summary>
        /// 增加自动换行
        /// </summary>
        /// <param name="row"></param>
        protected void AjustRowHight(Excel.Row row)
        {
            // A dMaxHeight of −1 means that no cell has been measured yet. The other starting
            // values are replaced once a non-empty cell is measured.
            double dTextHeight = 1;//文字高度
            double dTextwidth = 2.4;//文字单个宽度
            double dMaxHeight =-1;//需要超过的 高度
            double dSingleCellWidth = 1;//单个宽度
            // For each non-empty cell, the measured dTextHeight minus the cell's drawing width is
            // compared, and the largest difference is kept along with that cell's width.
            // dTextwidth ends up holding the value from the last non-empty cell measured.
            foreach (Excel.Cell cell in row.Cells)
            {
                string sText = cell.Value;
                if (sText != null && sText != string.Empty)
                {
                    TextWidthManager.GetTextSize(sText, GetCellFontHeight(cell), out dTextHeight, out dTextwidth);
                    double singleCellWidth = (cell.Right - cell.Left) * m_dbScale;
                    double height=dTextHeight - singleCellWidth;
                    if (height > dMaxHeight)
                    {
                        dMaxHeight = height;
                        dSingleCellWidth = singleCellWidth;
                    }
                }
            }
            if (dMaxHeight > -1)
            {
                // The line count is the difference divided by the cell width, truncated, plus 2.
                // For example, difference 5 and width 20 give 2 lines, so the row must reach 3 ×
                // dTextwidth. With dTextwidth 2.5 the target is 7.5, and a row 5 high grows in
                // steps of 1 to 8 before being stored back in table units.
                int lineNum = (int)(dMaxHeight / dSingleCellWidth)+2;
                double dbHeight = row.Height * m_dbScale;
                while (dbHeight < ((2 * lineNum - 1) * dTextwidth))
                {
                    dbHeight = dbHeight + 1;
                }
                row.Height = dbHeight / m_dbScale;
            }

        }
        /// <summary>
        /// 获取表格中文字的高度
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        protected double GetCellFontHeight(Excel.Cell cell)
        {
            // The font size is converted to drawing units and enlarged by 1.15; for example, size
            // 10 with the default Scale gives about 4.06. Without a font, the height is a fixed
            // 2.5.
            Pelretec.Excel.Font fnt = cell.Style.Font;
            if (fnt != null)
            {
                return fnt.Size * m_dbScale * 1.15;
            }
            else
            {
                return 2.5;
            }
        }
        #endregion

        /// <summary>
        /// Besides returning the scaled table size, this writes it to Width and Height and ignores
        /// the constraint. With no table it returns an empty size.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            if (m_tagTable == null)
            {
                return new Size();
            }
            Width = m_tagTable.Width * m_dbScale;
            Height = m_tagTable.Height * m_dbScale;
            return new Size(m_tagTable.Width * m_dbScale, m_tagTable.Height * m_dbScale);
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            return base.ArrangeOverride(arrangeSize);
        }
    }

}
