using System.Windows.Forms;
using Pelretec.CommonTransaction;

namespace Pelretec.Design.StructureTransaction.BeamsColumns
{
    /// <summary>
    /// 线类型下拉列表,选项卡item的
    /// </summary>
    internal class PlineFlagCombobox : ComboBox
    {
        public PlineFlagCombobox()
        {
            // DropDownList lets the user only pick an existing item and not type free text, so the
            // selected line type is always one of the listed options.
            DropDownStyle = ComboBoxStyle.DropDownList;
        }
    }
}
