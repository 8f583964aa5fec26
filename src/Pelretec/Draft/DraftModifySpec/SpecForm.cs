using System;
namespace Pelretec.Draft.DraftModifySpec
{
	/// <summary>
	/// 选项界面的基类
	/// </summary>
	public class SpecForm : System.Windows.Forms.Form
    {
        private Pelretec.Draft.Specification.DraftSpec m_Spec;
        public SpecForm()
		{
            // Controls are filled from Spec on first show, so Spec must be set before the form is
            // shown.
            this.Load += new EventHandler(SpecForm_Load);
        }
        public Pelretec.Draft.Specification.DraftSpec Spec
        {
            get { return m_Spec; }
            set { m_Spec = value; }
        }
        private void SpecForm_Load(object sender, EventArgs e)
        {
            // A page is part of the dialog that shows it. (Mono's ShowDialog disables every other
            // open form, the pages embedded in the dialog too.)
            this.Enabled = true;
            UpdatePage();
        }
        /// <summary>
        /// Subclasses copy Spec into their controls here.
        /// </summary>
        public virtual void UpdatePage() { }
        /// <summary>
        /// Subclasses copy control values back into Spec here.
        /// </summary>
        public virtual void UpdateSpec() { }
        protected void SetSelectItem(System.Windows.Forms.ComboBox box, object item)
        {
            foreach (System.Windows.Forms.ComboBoxItem i in box.Items)
            {
                // Every item needs a non-null Tag, or this throws.
                if (i.Tag.Equals(item))
                {
                    box.SelectedItem = i;
                    return;
                }
            }
            // When no tag matches, the first entry is selected and an empty list is left
            // unselected.
            if (box.Items.Count > 0)
            {
                box.SelectedIndex = 0;
            }
        }
    }
}
