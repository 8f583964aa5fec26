/*
 * A Windows Forms base class that holds an owner node and offers virtual hooks for moving data to
 * and from the UI, clearing fields, validating and reacting to close. When the user closes a
 * modeless form, the form is hidden rather than disposed, so it can be shown again, and then
 * OnClosing runs. CheckExist asks the owner's Accessor for a node by name.
 */
using System;
using System.Windows.Forms;

using Pelretec.FrameWork;

namespace Pelretec.Catalogue.Transaction.UI
{
    public class FormBase : Form
    {
        protected NodeObject m_theOwner;
        public NodeObject TheOwner
        {
            get
            { return m_theOwner; }
            set
            {
                m_theOwner = value;
            }
        }

        protected virtual void UpdateData(Boolean toUI)
        {
        }

        protected virtual void ClearUI()
        {
        }

        /// <summary>
        /// Reports invalid unless a subclass overrides it.
        /// </summary>
        protected virtual Boolean IsValid()
        {
            return false;
        }

        public FormBase()
        {
            this.FormClosing += new FormClosingEventHandler(OnFromClosing);
        }

        protected void OnFromClosing(object sender, FormClosingEventArgs e)
        {
            // Only modeless forms closed by the user are kept alive; modal dialogs and closes from
            // code or shutdown go ahead normally.
            if (!(this.Modal) && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();

                OnClosing();
            }
        }
        protected virtual void OnClosing()
        {
        }

        protected Boolean CheckExist(String strNodeName)
        {
            // TheOwner must be set first, since a null owner throws here.
            NodeObject node = m_theOwner.Accessor.Get(strNodeName);
            if (node == null)
                return false;
            else
                return true;
        }
    }
}
