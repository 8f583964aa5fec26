namespace Pelretec.Draft.Transaction
{
    /// <summary>
    /// 方格的位置: a cell of Graphic2dAssigner's grid, given as (column, row). A value: corners
    /// handed to Conver are rebased there without moving the caller's.
    /// </summary>
    public struct Position
    {
        private int m_nCol;
        private int m_nRow;

        public Position(int nCol, int nRow)
        {
            m_nCol = nCol;
            m_nRow = nRow;
        }

        public int Col
        {
            get { return m_nCol; }
            set { m_nCol = value; }
        }

        public int Row
        {
            get { return m_nRow; }
            set { m_nRow = value; }
        }
    }
}
