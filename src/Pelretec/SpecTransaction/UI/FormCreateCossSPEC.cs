/*
 * A modal dialog for entering a coating grade, made of a name, an inner material text with a layer
 * count and an outer material text with a layer count. Callers preset and read these through the
 * properties. The two "..." buttons open a material-text editor through SelectMText and copy the
 * chosen entry's Xtext into the matching box. The OK handler closes the dialog with OK only when
 * both material texts hold non-blank text. The designer makes the Cancel button the form's cancel
 * button.
 */
using System;
using System.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain;

namespace Pelretec.SpecTransaction.UI
{
    /// <summary>
    /// class of FormCreateCossSPEC.
    /// </summary>
    public partial class FormCreateCossSPEC : Form
    {
        /// <summary>
        /// constructor of FormCreateCossSPEC.
        /// </summary>
        public FormCreateCossSPEC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// SpecName property.
        /// </summary>
        public string SpecName
        {
            get { return m_tBoxName.Text; }
            set { m_tBoxName.Text = value; }
        }

        /// <summary>
        /// MTextInner property.
        /// </summary>
        public string MTextInner
        {
            get { return m_tBoxInnerMText.Text; }
            set { m_tBoxInnerMText.Text = value; }
        }

        /// <summary>
        /// MTextOutter property.
        /// </summary>
        public string MTextOutter
        {
            get { return m_tBoxOutterMText.Text; }
            set { m_tBoxOutterMText.Text = value; }
        }

        /// <summary>
        /// LayerInner property.
        /// </summary>
        public int LayerInner
        {
            // The decimal is cast to int; the spinner uses the default increment and no decimal
            // places, so the value is a whole number from 1 to 10.
            get { return (int)m_numInnerLayer.Value; }
            // NumericUpDown throws ArgumentOutOfRangeException for values outside its Minimum and
            // Maximum of 1 and 10, so setting 0 or 11 fails.
            set { m_numInnerLayer.Value = value; }
        }

        /// <summary>
        /// LayerOutter property.
        /// </summary>
        public int LayerOutter
        {
            get { return (int)m_numOutterLayer.Value; }
            set { m_numOutterLayer.Value = value; }
        }

        /// <summary>
        /// SelectMText method.
        /// </summary>
        /// <returns></returns>
        private MaterialText SelectMText()
        {
            try
            {
                // The editor is held as the base type, and its SelectedNode is cast with as, so a
                // selected node that is not a MaterialText gives null.
                FormNodeObjectEditor materialTextEdittor = new FormMTextSectionEditor();
                if (materialTextEdittor.ShowDialog(this) == DialogResult.OK)
                {
                    return materialTextEdittor.SelectedNode as MaterialText;
                }
            }
            catch (System.Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
            // Null is returned when the user cancels, when the node is not a MaterialText, or
            // after an exception has been logged.
            return null;
        }

        /// <summary>
        /// m_MTextSelectionInner_Click method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_MTextSelectionInner_Click( object sender, EventArgs e )
        {
            try
            {
                MaterialText mtext = SelectMText();
                // A null result leaves the current text untouched.
                if (mtext != null)
                {
                    m_tBoxInnerMText.Text = mtext.Xtext;
                }
            }
            catch (System.Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        /// <summary>
        /// m_MTextSelectionOutter_Click method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_MTextSelectionOutter_Click( object sender, EventArgs e )
        {
            try
            {
                MaterialText mtext = SelectMText();
                if (mtext != null)
                {
                    m_tBoxOutterMText.Text = mtext.Xtext;
                }
            }
            catch (System.Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        /// <summary>
        /// m_btnOK_Click method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnOK_Click( object sender, EventArgs e )
        {
            try
            {
                string msg = string.Empty;
                // Trim makes a whitespace-only box count as empty. The inner box is checked first,
                // so when both are blank only the inner message is shown and focus goes to the
                // inner box.
                if ( (m_tBoxInnerMText.Text == null) || (m_tBoxInnerMText.Text.Trim() == string.Empty) )
                {
                    msg = "请填写底漆材料文本！";
                    m_tBoxInnerMText.Focus();
                }
                else if ( (m_tBoxOutterMText.Text == null) || (m_tBoxOutterMText.Text.Trim() == string.Empty) )
                {
                    msg = "请填写面漆材料文本！";
                    m_tBoxOutterMText.Focus();
                }

                if ( msg != string.Empty )
                {
                    // The warning leaves the dialog open so the user can fill in the missing
                    // field.
                    MessageBox.Show(this, msg, "防腐等级", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // Setting DialogResult on a modal form closes it and returns OK to the caller.
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (System.Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }
    }
}
