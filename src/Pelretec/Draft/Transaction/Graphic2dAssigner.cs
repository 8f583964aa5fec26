/*
 * Keeps a grid of equal-sized cells anchored at an origin point and records which cells are
 * occupied, so that rectangles can be placed without overlapping earlier ones. Find turns a world
 * rectangle into an inclusive range of cell indices. HasConverd tests that range against the grid,
 * and Conver marks it taken, growing the grid on whichever side the range spills over. AssignRect
 * and AssignRectAndConverd step a rectangle cell by cell through one quadrant, chosen by a desired
 * direction, until a free spot appears; only the latter also claims the cells. List2d<T> is the
 * resizable table of rows that holds the occupancy flags.
 */
using System;
using System.Collections.Generic;
using Pelretec.Draft.DraftCommon;
using DPoint = Pelretec.Draft.DraftCommon.Point;
using PVector = Pelretec.Draft.DraftCommon.Vector;
using PSize = Pelretec.Draft.DraftCommon.Size;

namespace Pelretec.Draft.Transaction
{
    /// <summary>
    /// 用于搜索出每个词去制定好安置矩形
    /// </summary>
    public class Graphic2dAssigner
    {
        #region [    成员变量   ]

        /// <summary>
        /// 成员变量：原点坐标
        /// </summary>
        private Pelretec.Draft.DraftCommon.Point m_OrginPoint;
        /// <summary>
        /// 成员变量： 方格的宽度
        /// </summary>
        private double m_dMinWidth = 20;
        /// <summary>
        /// 成员变量： 方格的高度
        /// </summary>
        private double m_dMinHeight = 20;
        private int m_nSearchLength = 10;
        /// <summary>
        /// 成员变量：标识一个2维平面，用‘0’为没有覆盖， ‘1’为 已经覆盖。
        /// </summary>
        private List2d<bool> m_GraphicArea = new List2d<bool>();
        
        #endregion
        
        #region [    构造函数   ]

        /// <summary>
        /// 以定义的基点坐标为原点定义一个矩形区域。
        /// </summary>
        /// <param name="origin">基点坐标。</param>
        /// <param name="dWidth">矩形的宽。</param>
        /// <param name="dHeight">矩形的高。</param>
        /// <param name="dMinWidth">小方格的宽</param>
        /// <param name="dMinHeight">小方格的高</param>
        public Graphic2dAssigner(DPoint origin, double dWidth, double dHeight, double dMinWidth, double dMinHeight)
        {
            // Cell sizes below 0.1 are raised to 0.1, so the divisions by cell size here and in
            // Find never use zero or a near-zero divisor.
            if (dMinHeight < .1)
            {
                dMinHeight = .1;
            }
            if (dMinWidth < .1)
            {
                dMinWidth = .1;
            }
            m_OrginPoint = origin;
            m_dMinWidth = dMinWidth;
            m_dMinHeight = dMinHeight;
            // Counts are truncated: a 100 by 100 area with 20-unit cells gives 5 columns and 5
            // rows, and a width of 110 still gives 5 columns; further cells are added by Conver
            // when a covered range needs them.
            int nCol = (int)(dWidth / dMinWidth);
            int nRow = (int)(dHeight / dMinHeight);            
            // Capacity only grows the table, so on the empty list this sets the initial size.
            m_GraphicArea.Capacity(nRow, nCol);
        }

        /// <summary>
        /// 以定义的基点坐标为原点定义一个矩形区域。
        /// </summary>
        /// <param name="origin">基点坐标。</param>
        /// <param name="dWidth">矩形的宽。</param>
        /// <param name="dHeight">矩形的高。</param>
        public Graphic2dAssigner(DPoint origin, double dWidth, double dHeight)
            :this(origin, dWidth, dHeight, 20, 20)
        {
        }

        /// <summary>
        /// 以定义的基点坐标为原点定义一个矩形区域。
        /// </summary>
        /// <param name="origin">基点坐标。</param>
        public Graphic2dAssigner(DPoint origin)
            : this(origin, 100, 100)
        {
        }

        /// <summary>
        /// 以（0，0）为原点，100 * 100 的矩形定义一个矩形区域。
        /// </summary>
        public Graphic2dAssigner()
            : this(new DPoint(), 100, 100)
        {
        }

        #endregion

        #region  [   公共属性   ]

        /// <summary>
        /// 属性：原点坐标
        /// </summary>
        public DPoint OriginPoint
        {
            get { return m_OrginPoint; }
            // Replacing the origin moves the whole grid in world space; the flags keep their
            // indices, so already covered areas move with it.
            set { m_OrginPoint = value; }
        }

        /// <summary>
        ///  属性： 方格的宽度
        /// </summary>
        public double MinWidth
        {
            get { return m_dMinWidth; }
            // Changing the cell size after construction rescales every cell without resizing the
            // table, so existing flags then stand for different world areas.
            set { m_dMinWidth = value; }
        }

        /// <summary>
        ///  属性： 方格的高度
        /// </summary>
        public double MinHeight
        {
            get { return m_dMinHeight; }
            set { m_dMinHeight = value; }
        }

        /// <summary>
        /// 搜索的长度。
        /// </summary>
        public int SearchLength
        {
            get { return m_nSearchLength; }
            set { m_nSearchLength = value; }
        }

        #endregion
        
        /// <summary>
        /// 覆盖指定的矩形。表示这一块区域已经有图片占用。
        /// </summary>
        /// <param name="rect">矩形</param>
        public void CoverRect(Pelretec.Draft.DraftCommon.Rect rect)
        {            
            Position lb, rt;
            Find(rect, out lb, out rt);
            // Conver may grow the grid on the low side and move the origin, so a later Find on the
            // same world rect gives shifted indices that still denote the same cells.
            Conver(lb, rt);
        }

        /// <summary>
        /// 覆盖指定坐标范围。
        /// </summary>
        /// <param name="lb">左下角坐标</param>
        /// <param name="rt">右上角坐标</param>
        protected void Conver(Position lb, Position rt)
        {
            // Indices are inclusive, so a range ending at row rt.Row needs RowCount of at least
            // rt.Row + 1; for example rt.Row = 6 on a 5-row grid appends 2 rows, while the column
            // count, if large enough, is clamped to an increase of 0. This growth uses the
            // unshifted indices, before the low-side growth below.
            if (rt.Row + 1 > m_GraphicArea.RowCount
                || rt.Col + 1 > m_GraphicArea.ColCount)
            {
                int nAddRow = rt.Row + 1 - m_GraphicArea.RowCount;
                if (nAddRow < 0)
                {
                    nAddRow = 0;
                }
                int nAddCol = rt.Col + 1 - m_GraphicArea.ColCount;
                if (nAddCol < 0)
                {
                    nAddCol = 0;
                }
                m_GraphicArea.IncreateCapcity(nAddRow, nAddCol);
            }
            // Negative indices lie below or left of the origin. A negative count makes
            // IncreateCapcity insert that many rows or columns at the start, the origin moves back
            // by as many cells, and all indices shift so that lb lands on 0. For lb.Row = -2 with
            // 20-unit cells, two rows are inserted, the origin's Y drops by 40, lb.Row becomes 0
            // and rt.Row rises by 2.
            if (lb.Row < 0 || lb.Col < 0)
            {
                int nAddRow = lb.Row < 0 ? lb.Row : 0;
                int nAddCol = lb.Col < 0 ? lb.Col : 0;
                m_GraphicArea.IncreateCapcity(nAddRow, nAddCol);
                m_OrginPoint += new Vector(nAddCol * m_dMinWidth, nAddRow * m_dMinHeight);
                lb.Row -= nAddRow;
                lb.Col -= nAddCol;
                rt.Row -= nAddRow;
                rt.Col -= nAddCol;
            }
            // SetValue takes exclusive upper bounds, hence the + 1 on the inclusive top-right
            // indices.
            m_GraphicArea.SetValue(true, lb.Row, lb.Col, rt.Row + 1, rt.Col + 1);
        }

        /// <summary>
        /// 为指定矩形找到一个合适的位置。
        /// </summary>
        /// <param name="rect"></param>
        /// <returns>新的坐标为需要的矩形。</returns>
        public Pelretec.Draft.DraftCommon.Rect AssignRect(Pelretec.Draft.DraftCommon.Rect rect)
        {
            // The default direction (1, 1) searches only offsets with non-negative column and row
            // steps.
            return AssignRect(rect, new Vector(1, 1));
        }

        /// <summary>
        /// 为指定矩形找到一个合适的位置。
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="desireVec">期望进移动的方向, 不一定会根据这个方向进行移动。</param>
        /// <returns>新的坐标为需要的矩形。</returns>
        public Pelretec.Draft.DraftCommon.Rect AssignRect(Pelretec.Draft.DraftCommon.Rect rect, Vector desireVec)
        {
            Position vecLB, vecRT;
            Find(rect, out vecLB, out vecRT);

            // Cells outside the grid count as free. A rect that is not on any covered cell is
            // returned unchanged, and this method never marks cells as covered.
            if (!HasConverd(vecLB, vecRT))
            {
                return rect;
            }
            // 在圆形区域进行搜索。
            for (int nRadius = 1; nRadius <= 25; nRadius++)
            {
                // Each pass visits the offsets whose column and row steps add up to nRadius in
                // absolute value, within the quadrant picked by the signs of desireVec. With (1,
                // 1) and nRadius 2 it tries (0, 2), (1, 1), then (2, 0). The first free position
                // wins, so nearer offsets are preferred.
                for (int x = 0; x <= nRadius; x++)
                {
                    int nX = desireVec.X >= 0 ? x : -x;
                    int nY = desireVec.Y >= 0 ? nRadius - x : -nRadius + x;
                    Position posLB = new Position(vecLB.Col + nX, vecLB.Row + nY);
                    Position posRT = new Position(vecRT.Col + nX, vecRT.Row + nY);

                    if (!HasConverd(posLB, posRT))
                    {
                        // The offset is counted in cells and is scaled by the cell sizes to move
                        // the rect's corner in world units.
                        rect.Point += new Vector(nX * m_dMinWidth, nY * m_dMinHeight);
                        return rect;
                    }
                }
            }

            // If every offset up to 25 cells away is occupied, the rect comes back at its input
            // position.
            return rect;
        }

        /// <summary>
        /// 为指定矩形调整一次位置
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="desireVec">期望移动的方向</param>
        /// <returns>调整后的矩形</returns>
        private Pelretec.Draft.DraftCommon.Rect AdjustRect(Pelretec.Draft.DraftCommon.Rect rect, Vector desireVec)
        {
            return new Rect();
        }


        protected bool CanJionConverd(Vector v1, Vector v2, double dCoef)
        {
            // Computes the cosine of the angle between v1 and v2 as the dot product over the
            // product of the lengths; for v1 = (1, 1) and v2 = (1, 0) this is 1/√2 ≈ 0.707. If
            // either vector has zero length the division gives NaN, which fails the comparison.
            double dDis = Math.Sqrt((v1.X * v1.X + v1.Y * v1.Y) * (v2.X * v2.X + v2.Y * v2.Y));
            double dRet = (v1.X * v2.X + v1.Y * v2.Y) / dDis;
            // With the 0.8 passed by AssignRectAndConverd, this is true only for angles under
            // about 36.9 degrees.
            return dRet > dCoef ? true : false;
        }

        /// <summary>
        /// 调整矩形并且占用小方格子。
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="desireVec">期望移动的方向。</param>
        /// <returns>调整后的记录。</returns>
        public Rect AssignRectAndConverd(Rect rect, Vector desireVec)
        {
            Position nMinVecLB, nMinVecRT;
            Find(rect, out nMinVecLB, out nMinVecRT);            
            // Snaps the rect's corner to the lower-left corner of the cell it starts in, so the
            // placed rect lines up with the grid.
            rect.Point = new DPoint(m_OrginPoint.X + m_dMinWidth * nMinVecLB.Col, 
                m_OrginPoint.Y + m_dMinHeight * nMinVecLB.Row);
            // Recomputes the cell range for the snapped position, because snapping can change
            // which cell the top-right corner falls in.
            Find(rect, out nMinVecLB, out nMinVecRT);

            Position nMinVecLBFinded = nMinVecLB;
            Position nMinVecRTFinded = nMinVecRT;
            try
            {
                // A free snapped position is returned at once, and the finally block still covers
                // its cells.
                if (!HasConverd(nMinVecLB, nMinVecRT))
                {
                    return rect;
                }
                // 在圆形区域进行搜索。
                for (int nRadius = 1; nRadius <= 10; nRadius++)
                {
                    for (int x = 0; x <= nRadius; x++)
                    {
                        int nX = desireVec.X >= 0 ? x : -x;
                        int nY = desireVec.Y >= 0 ? nRadius - x : -nRadius + x;
                        if (CanJionConverd(new Vector(nX, nY), desireVec, 0.8))
                        {
                            nMinVecLBFinded = new Position(nMinVecLB.Col + nX, 
                                nMinVecLB.Row + nY);
                            nMinVecRTFinded = new Position(nMinVecRT.Col + nX, 
                                nMinVecRT.Row + nY);

                            if (!HasConverd(nMinVecLBFinded, nMinVecRTFinded))
                            {
                                // The Finded positions now hold the chosen cells, which the
                                // finally block marks as covered.
                                rect.Point += new Vector(nX * m_dMinWidth, nY * m_dMinHeight);
                                return rect;
                            }
                        }
                    }
                }
                // Resetting is needed because the loop leaves the last tried, occupied offset in
                // these variables.
                nMinVecLBFinded = nMinVecLB;
                nMinVecRTFinded = nMinVecRT;
                return rect;
            }
            finally
            {
                // Runs on every exit: the returned position, or the unmoved cells if nothing
                // was free, is marked as taken, growing the grid if needed.
                Conver(nMinVecLBFinded, nMinVecRTFinded);
            }
            
        }

        /// <summary>
        /// 指定的矩形是否已经包含某一个方格？
        /// </summary>
        /// <param name="rect">矩形</param>
        /// <returns>如果包含某一个方格，就返回true。</returns>
        public bool HasConverd(Pelretec.Draft.DraftCommon.Rect rect)
        {
            Position lb, rt;
            Find(rect, out lb, out rt);
            return HasConverd(lb, rt);
        }

        /// <summary>
        /// 从制定的左下角坐标和右上角坐标的矩形判断是否包含某个方格。
        /// </summary>
        /// <param name="lb">左下角坐标</param>
        /// <param name="rt">右上角坐标</param>
        protected bool HasConverd(Position lb, Position rt)
        {
            IList<IList<bool>> rows = m_GraphicArea.Container;
            // 最大的行，超出，Count = RowCount，小于0，等于0；
            int nMax = lb.Row < 0 ? 0 : lb.Row;
            // Upper bounds are exclusive, one past the inclusive rt indices and capped at the row
            // and column counts, while lower bounds are raised to 0. Any part of the range outside
            // the table is therefore treated as unoccupied and is never read.
            int nMin = rt.Row + 1 < m_GraphicArea.RowCount ? rt.Row + 1 : m_GraphicArea.RowCount;

            int nLeft = lb.Col < 0 ? 0 : lb.Col;
            int nRight = rt.Col + 1 < m_GraphicArea.ColCount ? rt.Col + 1 : m_GraphicArea.ColCount;

            // Stops at the first occupied cell; an empty range, or one clamped down to nothing,
            // returns false.
            for (int nRow = nMax; nRow < nMin; nRow++)
            {
                IList<bool> cols = rows[nRow];
                for (int nCol = nLeft; nCol < nRight; nCol++)
                {
                    if (cols[nCol])
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 指定点属于哪个方格。
        /// </summary>
        /// <param name="point">需要判断的点。</param>
        /// <param name="bIncludeBoundaryPoint">是否判断落在边界上的点。</param>
        /// <returns>落在的方格位置</returns>
        public Position Find(DPoint point, bool bIncludeBoundaryPoint)
        {
            // Cells are counted from the origin in whole cell sizes: with origin (0, 0) and
            // 20-unit cells, the point (45, 10) gives column 2, row 0.
            PVector vec = point - m_OrginPoint;
            double dRow = vec.Y / m_dMinHeight;
            // Flooring rounds toward negative infinity, so points slightly left of or below the
            // origin map to cell -1 instead of 0.
            int nRow = (int)Math.Floor(dRow);            
            double dCol = vec.X / m_dMinWidth;
            int nCol = (int)Math.Floor(dCol);
            // With bIncludeBoundaryPoint false, a coordinate less than a tenth of a cell past a
            // boundary goes to the cell below or to the left; this is used for a rect's top-right
            // corner. A width of 40 with 20-unit cells ends at 2.0 and gives column 1, so the rect
            // covers columns 0 and 1 and does not reach column 2.
            if (!bIncludeBoundaryPoint && Math.Abs(dRow - nRow) < 0.1)
            {
                nRow -= 1;                
            }
            if (!bIncludeBoundaryPoint && Math.Abs(dCol - nCol) < 0.1)
            {
                nCol -= 1;
            }
            return new Position(nCol, nRow);
        }

        /// <summary>
        /// 指定点属于哪个方格。
        /// </summary>
        /// <param name="point">需要判断的点。</param>
        /// <returns>落在的方格位置</returns>
        public Position Find(DPoint point)
        {
            // A point exactly on a boundary belongs to the cell above or to the right of it.
            return Find(point, true);
        }

        /// <summary>
        /// 指定矩形占用了哪些方格。
        /// </summary>        
        /// <param name="rect">需要判断的矩形。</param>
        /// <param name="lb">左下角方格位置</param>
        /// <param name="rt">右上角方格位置</param>
        public void Find(Pelretec.Draft.DraftCommon.Rect rect, out Position lb, out Position rt)
        {
            // The bottom-left corner uses the inclusive form and the top-right corner the
            // exclusive form, so the two positions bound an inclusive cell range. A rect narrower
            // than a tenth of a cell that starts on a boundary gets rt below lb, an empty range
            // that neither tests as covered nor marks any cell.
            lb = Find(rect.Point);
            rt = Find(rect.Point + rect.Size, false);
        }
    }

    /// <summary>
    /// 一个泛型二维数组。
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class List2d<T>
    {
        #region  [    成员变量    ]

        /// <summary>
        /// 成员变量： 行数
        /// </summary>
        private int m_nRows;
        /// <summary>
        /// 成员变量：列数
        /// </summary>
        private int m_nCols;
        /// <summary>
        /// 成员变量：记录二维数组的数组。
        /// </summary>
        private IList<IList<T>> m_Rows = new List<IList<T>>();

        #endregion

        #region  [     构造函数      ]

        /// <summary>
        /// 默认构造函数。
        /// </summary>
        public List2d()
        {
        }

        /// <summary>
        /// 指定行列的构造函数。
        /// </summary>
        /// <param name="nRow">行的个数。</param>
        /// <param name="nCol">列的个数。</param>
        public List2d(int nRow, int nCol)
        {
            // Delegates to Capacity, which grows the empty table to the requested size.
            Capacity(nRow, nCol);
        }

        #endregion

        #region  [     公共方法    ]

        #region indexer

        /// <summary>
        /// 从指定的行和列提取数据。
        /// </summary>
        /// <param name="nRow">行。</param>
        /// <param name="nCol">列。</param>
        /// <returns>当前行上的数据。</returns>
        public T this[int nRow, int nCol]
        {
            // The row index comes first; an index outside the current size throws from the
            // underlying list.
            get { return m_Rows[nRow][nCol]; }
            set { m_Rows[nRow][nCol] = value; }
        }

        #endregion

        /// <summary>
        /// 将行列的个数增大制定的个数。原数据部分至原位，
        /// 行列的个数大小必须为正。
        /// </summary>
        /// <param name="nAddRow">增加的行数目。</param>
        /// <param name="nAddCol">增加的列的数目。</param>
        public void IncreateCapcity(int nAddRow, int nAddCol)
        {
            // The sign of each count picks the side: positive counts append rows at the end and
            // columns at the right, while negative counts insert them at index 0, which raises
            // every existing index by the count. After this the counts are used only as
            // magnitudes.
            bool bRowPositive = nAddRow > 0;
            bool bColPostive = nAddCol > 0;
            nAddRow = Math.Abs(nAddRow);
            nAddCol = Math.Abs(nAddCol);
            for (int nRow = 0; nRow < nAddRow; nRow++)
            {
                IList<T> cols = new List<T>();
                if (bRowPositive)
                {
                    m_Rows.Add(cols);
                }
                else
                {
                    m_Rows.Insert(0, cols);
                }
                // New rows are filled to the old column count first; the column loop below then
                // widens every row, new ones included, so all rows end up m_nCols wide.
                for (int nCol = 0; nCol < m_nCols; nCol++)
                {
                    cols.Add(default(T));
                }
            }
            m_nRows += nAddRow;
            foreach (IList<T> cols in m_Rows)
            {
                for (int nCol = 0; nCol < nAddCol; nCol++)
                {
                    if (bColPostive)
                    {
                        cols.Add(default(T));
                    }
                    else
                    {
                        cols.Insert(0, default(T));
                    }
                }
            }
            m_nCols += nAddCol;
        }

        /// <summary>
        /// 指定行列的容量。
        /// </summary>
        /// <param name="nRow">行数。</param>
        /// <param name="nCol">列数。</param>
        public void Capacity(int nRow, int nCol)
        {
            // The table only grows: when a requested size is below the current one the loops do
            // not run, and the counts change only for positive differences.
            int nDiffRow = nRow - m_nRows;
            int nDiffCol = nCol - m_nCols;
            for (int n1 = 0; n1 < nDiffRow; n1++)
            {
                IList<T> rowCols = new List<T>();
                m_Rows.Add(rowCols);
                for (int n2 = 0; n2 < m_nCols; n2++)
                {
                    rowCols.Add(default(T));
                }
            }
            foreach (IList<T> rowCols in m_Rows)
            {
                for (int n2 = 0; n2 < nDiffCol; n2++)
                {
                    rowCols.Add(default(T));
                }
            }
            if (nDiffRow > 0)
            {
                m_nRows = nRow;
            }
            if (nDiffCol > 0)
            {
                m_nCols = nCol;
            }
        }

        /// <summary>
        /// 给每个成员赋值。
        /// </summary>
        /// <param name="value">需赋值内容。</param>
        public void SetValue(T value)
        {
            SetValue(value, 0, 0, m_nRows, m_nCols);
        }

        /// <summary>
        /// 指定范围进行赋值。
        /// </summary>
        /// <param name="value"></param>
        /// <param name="nMinRow"></param>
        /// <param name="nMinCol"></param>
        /// <param name="nMaxRow"></param>
        /// <param name="nMaxCol"></param>
        public void SetValue(T value, int nMinRow, int nMinCol, int nMaxRow, int nMaxCol)
        {
            // Bounds are half-open, from the min index up to but not including the max, and they
            // must already lie inside the table.
            for (int nRow = nMinRow; nRow < nMaxRow; nRow++)
            {
                IList<T> cols = m_Rows[nRow];
                for (int nCol = nMinCol; nCol < nMaxCol; nCol++)
                {
                    cols[nCol] = value;
                }
            }
        }

        #endregion

        #region [   公共属性   ]
        /// <summary>
        /// 该二维数组实际容器。
        /// </summary>
        public IList<IList<T>> Container
        {
            // Returns the live row lists themselves, through which HasConverd reads the flags
            // directly.
            get { return m_Rows; }
        }

        /// <summary>
        /// 行数。
        /// </summary>
        public int RowCount
        {
            get { return m_nRows; }
        }
        
        /// <summary>
        /// 列数。
        /// </summary>
        public int ColCount
        {
            get { return m_nCols; }
        }

        #endregion        
    }    

}
