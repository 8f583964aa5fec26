/*
 * Offers two grouped drop-down lists, one of material texts and one of detail texts. The material
 * list is filled by FormEventHandler.FillMaterialComboBox, and the detail list is built here with
 * one group per detail section that holds at least one DetailText. Each item's Tag is the text
 * node itself, and the Selected properties read and set the choice through that Tag. UpdateControl
 * refills both lists and then restores the earlier choices by reference. The boxes widen and
 * narrow with the control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;

namespace Pelretec.SpecTransaction.UI
{
    /// <summary>
    /// Picks a material text (SMTE) and a detail text (SDTE) from the current catalogue's material
    /// and detail sections, one grouped list each. Used by the dialogs that add components to a
    /// spec.
    /// </summary>
    public class ControlMDTextList : UserControl
    {
        private Label m_labelMText;
        private Label m_labelDText;
        private ControlGroupComboBox m_cBoxMText;
        private ControlGroupComboBox m_cBoxDText;

        /// <summary>
        /// Stored for the dialogs; this control does not read it.
        /// </summary>
        private DataGridView m_dataGridView;
        private Category m_cate;

        public ControlMDTextList()
        {
            m_labelMText = new Label();
            m_labelMText.AutoSize = true;
            m_labelMText.Location = new System.Drawing.Point(0, 4);
            m_labelMText.Text = "材料文本:";

            m_cBoxMText = new ControlGroupComboBox();
            m_cBoxMText.Name = "m_cBoxMText";
            m_cBoxMText.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cBoxMText.Location = new System.Drawing.Point(70, 0);
            m_cBoxMText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            m_labelDText = new Label();
            m_labelDText.AutoSize = true;
            m_labelDText.Location = new System.Drawing.Point(0, 30);
            m_labelDText.Text = "详细文本:";

            m_cBoxDText = new ControlGroupComboBox();
            m_cBoxDText.Name = "m_cBoxDText";
            m_cBoxDText.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cBoxDText.Location = new System.Drawing.Point(70, 26);
            m_cBoxDText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            this.Controls.Add(m_labelMText);
            this.Controls.Add(m_cBoxMText);
            this.Controls.Add(m_labelDText);
            this.Controls.Add(m_cBoxDText);
            this.SizeChanged += new EventHandler(ControlMDTextList_SizeChanged);
        }

        /// <summary>
        /// The grid of the components being added.
        /// </summary>
        public DataGridView DataGridView
        {
            get { return m_dataGridView; }
            set { m_dataGridView = value; }
        }

        /// <summary>
        /// The category of the components being added.
        /// </summary>
        public Category Cate
        {
            get { return m_cate; }
            set { m_cate = value; }
        }

        /// <summary>
        /// 选定的材料文本; null when none is chosen.
        /// </summary>
        public MaterialText SelectedMText
        {
            get { return GetSelected(m_cBoxMText) as MaterialText; }
            set { Select(m_cBoxMText, value); }
        }

        /// <summary>
        /// 选定的详细文本; null when none is chosen.
        /// </summary>
        public DetailText SelectedDText
        {
            get { return GetSelected(m_cBoxDText) as DetailText; }
            set { Select(m_cBoxDText, value); }
        }

        /// <summary>
        /// Lists the material and detail texts of the current catalogue again; a text chosen
        /// before stays chosen when it is still listed.
        /// </summary>
        public void UpdateControl()
        {
            // The current choices are taken before the lists are cleared, so they can be put back
            // below.
            MaterialText mText = SelectedMText;
            DetailText dText = SelectedDText;

            FormEventHandler.FillMaterialComboBox(m_cBoxMText);

            // The detail list is cleared before it is regrouped, so repeated calls do not add the
            // groups twice.
            m_cBoxDText.ClearAll();
            foreach (NodeObject sect in ApplicationService.ConfigService.GetDetailSections())
            {
                List<ComboBoxItem> boxItemLst = new List<ComboBoxItem>();
                foreach (NodeObject node in sect.SubObjects)
                {
                    DetailText text = node as DetailText;
                    if (text != null)
                    {
                        // Shows name, then Skey, Rtext, Stext and Ttext separated by semicolons,
                        // for example "D1: K;R;S;T".
                        boxItemLst.Add(new ComboBoxItem(string.Format("{0}: {1};{2};{3};{4}", text.Name, text.Skey, text.Rtext, text.Stext, text.Ttext), text));
                    }
                }
                // A section with no detail texts gets no group.
                if (boxItemLst.Count > 0)
                {
                    m_cBoxDText.AddGroup(sect.GetNavigationName(), boxItemLst.ToArray());
                }
            }

            // Matched by reference; a text that is no longer listed leaves the box as the refill
            // left it.
            SelectedMText = mText;
            SelectedDText = dText;
        }

        private static object GetSelected(ComboBox comboBox)
        {
            // Null when nothing is chosen or when the chosen entry is not a ComboBoxItem.
            ComboBoxItem item = comboBox.SelectedItem as ComboBoxItem;
            return item == null ? null : item.Tag;
        }

        /// <summary>
        /// Null clears the choice; otherwise the first item whose Tag is this same object is
        /// chosen, and when none matches, nothing changes.
        /// </summary>
        private static void Select(ComboBox comboBox, NodeObject text)
        {
            if (text == null)
            {
                comboBox.SelectedIndex = -1;
                return;
            }
            foreach (object obj in comboBox.Items)
            {
                ComboBoxItem item = obj as ComboBoxItem;
                if (item != null && item.Tag == text)
                {
                    comboBox.SelectedItem = item;
                    return;
                }
            }
        }

        private void ControlMDTextList_SizeChanged(object sender, EventArgs e)
        {
            // The box reaches the control's right edge: a control 433 wide with the box at 70
            // gives 363; Math.Max keeps the width at 0 when the control is narrower than the box's
            // left edge.
            m_cBoxMText.Width = Math.Max(this.Width - m_cBoxMText.Left, 0);
            m_cBoxDText.Width = Math.Max(this.Width - m_cBoxDText.Left, 0);
        }
    }
}
