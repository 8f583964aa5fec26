/*
 * Lets a user control hand input over to the CAD editor. SelectStart focuses the CAD view, walks
 * Parent links up to the nearest enclosing Form, records that form's visibility and hides it.
 * SelectEnd finds the same form and restores the recorded value.
 */
using System.Windows.Forms;
using Pelretec.FrameWork;

namespace Pelretec.CommandUI
{
    public class SelectFromCadControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Starts as true, so SelectEnd without an earlier SelectStart leaves the form visible.
        /// </summary>
        private bool m_bVisible = true;

        protected void SelectStart()
        {
            Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor.SetFocusToCad();
            Control control = this;
            while (control != null && !(control is Form))
            {
                control = control.Parent;
            }
            if (control != null)
            {
                m_bVisible = control.Visible;
                control.Hide();
            }
        }

        protected void SelectEnd()
        {
            Control control = this;
            while (control != null && !(control is Form))
            {
                control = control.Parent;
            }
            if (control != null)
            {
                control.Visible = m_bVisible;
            }
        }
    }
}
