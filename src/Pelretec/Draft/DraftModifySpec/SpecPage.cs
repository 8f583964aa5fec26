/*
 * Hosts a list of SpecForm pages inside one tab page and moves back and forth through them one at
 * a time. Add turns each form into a borderless child that fills the page and hands it the page's
 * spec. PrevPage and NextPage check the bounds, move the index and call ReplacePage to swap in the
 * selected form. UpdateSpec sends the update request to every form that has been created, not only
 * the one currently shown.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.Draft.Specification;

namespace Pelretec.Draft.DraftModifySpec
{
    class SpecPage : TabPage
    {
        #region 域

        DraftSpec m_Spec;

        /// <summary>
        /// Index into m_FormList of the form that is shown; it starts at 0 and only PrevPage and
        /// NextPage change it.
        /// </summary>
        int m_nSelectd = 0;
        IList<Form> m_FormList = new List<Form>();
        #endregion

        #region 构造函数

        public SpecPage(DraftSpec spec)
        {
            m_Spec = spec;
        }
        #endregion

        #region 属性

        public DraftSpec Spec
        {
            get { return m_Spec; }
            set { m_Spec = value; }
        }
        #endregion

        #region 方法

        public bool HasPrevPage()
        {
            return m_nSelectd > 0;
        }

        public bool HasNextPage()
        {
            // With an empty list Count - 1 is -1, so this is false; with three forms it is true
            // only while the index is 0 or 1.
            return m_nSelectd < m_FormList.Count - 1;
        }

        public void PrevPage()
        {
            if (!HasPrevPage())
            {
                return;
            }
            m_nSelectd--;
            ReplacePage();
        }

        public void NextPage()
        {
            if (!HasNextPage())
            {
                return;
            }
            m_nSelectd++;
            ReplacePage();
        }

        private void ReplacePage()
        {
            // Removing the current child first leaves exactly one form in the page after the swap.
            Controls.Clear();
            Controls.Add(m_FormList[m_nSelectd]);
        }

        public void Add(SpecForm form)
        {
            // The spec is handed over once, when the form is added; setting Spec on the page later
            // does not reach forms that were already added.
            form.Spec = m_Spec;

            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;
            // WinForms will not add a top-level form to another control, so this must be false
            // before Parent is set below.
            form.TopLevel = false;
            form.Visible = true;
            form.Parent = this;

            m_FormList.Add(form);
        }

        public void UpdateSpec()
        {

            // Asks every added form that was shown to update the spec, not only the one currently
            // shown. A form never shown has not loaded the spec into its controls (UpdatePage).
            foreach (SpecForm form in m_FormList)
            {
                if (!form.Created)
                    continue;
                form.UpdateSpec();
            }
        }
        #endregion
    }
}
