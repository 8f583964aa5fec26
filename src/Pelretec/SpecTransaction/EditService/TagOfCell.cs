/*
 * Records a grid cell's value and background color when constructed, so later code can restore the
 * color and check whether the cell's current value differs from the recorded one.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Pelretec.SpecTransaction.EditService
{
    /// <summary>
    /// 单元格标签
    /// </summary>
    public class TagOfCell
    {
        /// <summary>
        /// 单元格对象
        /// </summary>
        public DataGridViewCell Cell;
        /// <summary>
        /// 单元格修改前的背景色
        /// </summary>
        public Color ColorBeforModified;
        /// <summary>
        /// 单元格修改之前的值
        /// </summary>
        public object Value;
        public object Tag;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="cell"></param>
        public TagOfCell(DataGridViewCell cell)
        {
            Cell = cell;
            Value = cell.Value;
            ColorBeforModified = cell.Style.BackColor;
        }

        /// <summary>
        /// 判断修改后值是否发生变化
        /// </summary>
        /// <returns></returns>
        public bool IsCellValueChanged()
        {
            // Both sides are turned from DBNull into null first, so a database null and an empty
            // cell count as equal; this also writes null back into the cell itself.
            if (Cell.Value is DBNull) Cell.Value = null;
            if (Value is DBNull) Value = null;

            if (Cell.Value == null && Value == null) return false;
            if(Cell.Value==null||Value==null) return true;

            return !(Cell.Value.Equals(Value));
        }

        public override string ToString()
        {
            // Shows the recorded value, or a placeholder text when none was recorded.
            return (Value == null ? "(无)" : Value).ToString();
        }
    }
}
