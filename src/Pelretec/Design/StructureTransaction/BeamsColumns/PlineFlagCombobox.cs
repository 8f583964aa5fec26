using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.CommonTransaction;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Graphics.GeometricModel;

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

        /// <summary>
        /// 列出型材的线(PLINE)名: the keys of the profile's point set, "NA" selected when the profile
        /// has it, else the first. A fitting (bFitting) has no profile lines: the list stays empty.
        /// </summary>
        public void InitPline(Spco spco, bool bFitting)
        {
            Items.Clear();
            if (spco == null || bFitting)
            {
                return;
            }
            StruProfile profile = spco.CatalogueComponent as StruProfile;
            if (profile == null)
            {
                return;
            }
            IList<GmPPoint> plines = profile.GetPlines();
            foreach (GmPPoint pline in plines)
            {
                if (!string.IsNullOrEmpty(pline.Description) && FindStringExact(pline.Description) < 0)
                {
                    Items.Add(pline.Description);
                }
            }
            if (Items.Count > 0)
            {
                int index = FindStringExact("NA");
                SelectedIndex = index < 0 ? 0 : index;
            }
        }
    }
}
