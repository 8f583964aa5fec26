/*
 * Holds six cell background colours as public fields. Five have fixed RGB or named-colour
 * defaults, and ColorCellDefault follows the system window colour; the class is marked
 * [Serializable].
 */
using System;
using Pelretec.FrameWork;
using System.Drawing;
using Pelretec.CommonTransaction;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Windows.Forms;
using Pelretec.Windows.Forms;
using Pelretec.SpecTransaction.UI;

namespace Pelretec.SpecTransaction
{
    [Serializable]
    public class Config
    {
        public Color ColorCellNotNull = Color.FromArgb(156, 217, 250);
        public Color ColorCellValueChanged = Color.FromArgb(172, 253, 243);
        public Color ColorScomInSpec = Color.FromArgb(218, 233, 156);
        public Color ColorScomToDelete = Color.Red;
        public Color ColorCellValueInvalid = Color.FromArgb(255, 128, 0);
        public Color ColorCellDefault = SystemColors.Window;
    }
}
