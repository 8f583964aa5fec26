/*
 * A base Windows Forms window that keeps a static registry holding one live instance per derived
 * form type and remembers each type's last screen position. It also relays project node-change
 * notifications to derived forms. When a derived form loads, it closes any earlier instance of its
 * type, registers itself, and either restores the saved location or centers itself. Loading also
 * subscribes the form to the active project's change event and to ProjectClosed, and closing the
 * form undoes all three. Incoming notifications are matched by Id against the scouted nodes and
 * passed to a virtual per-node hook. CreateWindow and IsWindowExist let callers bring an existing
 * window forward instead of opening a duplicate.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Pelretec.FrameWork;
using Pelretec.FrameWork.NodeChangeEvent;
using Application = Pelretec.FrameWork.Application;

namespace Pelretec.CommandUI
{
    public class PelretecBaseForm : Form, IScoutNodeChangedForm
    {
        /// <summary>
        /// Shared by all instances: maps each derived form type to its most recently loaded
        /// instance. Load fills it and FormClosed removes the entry for the closing form's type.
        /// </summary>
        static Dictionary<Type, Form> m_PelretecForms = new Dictionary<Type, Form>();
        /// <summary>
        /// Kept after a form closes, so a reopened window of the same type appears where the last
        /// one was.
        /// </summary>
        static Dictionary<Type, System.Drawing.Point> m_formsPosition = 
            new Dictionary<Type, System.Drawing.Point>();

        /// <summary>
        /// Prevents attaching the change handler twice, or detaching one that was never attached.
        /// </summary>
        protected bool m_bAttached = false;

        /// <summary>
        /// Nodes this form reacts to; incoming nodes are compared with these by Id only.
        /// </summary>
        protected IList<NodeObject> m_objectScoutedList = new List<NodeObject>();
        public PelretecBaseForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PelretecBaseForm));
            this.SuspendLayout();
            // 
            // PelretecBaseForm
            // 
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PelretecBaseForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PelretecBaseForm_FormClosed);
            this.MouseEnter += new System.EventHandler(this.PelretecBaseForm_MouseEnter);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PelretecBaseForm_KeyPress);
            this.LocationChanged += new System.EventHandler(this.PelretecBaseForm_LocationChanged);
            this.Load += new System.EventHandler(this.PelretecBaseForm_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Hides Form.Show, so it runs only through a PelretecBaseForm-typed reference. On a
        /// visible form it only restores a minimized window, and a hidden form is shown with the
        /// main CAD window as owner.
        /// </summary>
        public new void Show() 
        {
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;

            if (!Visible)
                base.Show(GetCadHandle());
        }

        /// <summary>
        /// Yields null when the message's first return value is not an IWin32Window.
        /// </summary>
        public static System.Windows.Forms.IWin32Window GetCadHandle()
        {
            Pelretec.Msg.Message msg = new Pelretec.Msg.Message
            (               
                "GetAutoCADMainWindow"
            ).Invoke();
            return msg.Returns[0] as IWin32Window;
        }

        /// <summary>
        /// Reaches registered derived forms only, because Load never registers the base type
        /// itself.
        /// </summary>
        public static void EnableForms(bool isTrue)
        {
            foreach (System.Windows.Forms.Form form in m_PelretecForms.Values)
            {
                form.Enabled = isTrue;
            }
        }

        /// <summary>
        /// Detaching first and reattaching after the list is reset leaves one subscription and
        /// exactly one scouted node.
        /// </summary>
        public void SetScoutObject(NodeObject srcNode)
        {
            this.DettachNodeChangedEvent();
            m_objectScoutedList.Clear();
            m_objectScoutedList.Add(srcNode);
            this.AttachNodeChangedEvent();
        }
        
        /// <summary>
        /// Appends without clearing, walking the Owner chain up to the first World, which is not
        /// added. For example, a node owned by X, which is owned by a World, adds the node and X.
        /// </summary>
        protected virtual void AttachOwnerEvent(NodeObject currentNode)
        {
            NodeObject parent = currentNode;
            while ((parent is World) == false)
            {
                m_objectScoutedList.Add(parent);
                parent = parent.Owner;
            }
            AttachNodeChangedEvent();
        }

        protected virtual void DettachOwnerEvent()
        {
            m_objectScoutedList.Clear();
            DettachNodeChangedEvent();
        }

        /// <summary>
        /// The flag is set even when no project is active, so a later call attaches nothing until
        /// the handler is detached again.
        /// </summary>
        public void AttachNodeChangedEvent()
        {
            if (!m_bAttached)
            {
                m_bAttached = true;
                Project currentProject = Application.Instance().ActiveProject;
                if (currentProject != null)
                {
                    currentProject.ChangedEvent.Attach
                    (
                        new NotifyNodeChanged(OnPropertyChanged)
                    );
                }
            }
        }

        public void DettachNodeChangedEvent()
        {
            if (m_bAttached)
            {
                m_bAttached = false;
                Project currentProject = Application.Instance().ActiveProject;
                if (currentProject != null)
                {
                    currentProject.ChangedEvent.Dettach
                    (
                        new NotifyNodeChanged(OnPropertyChanged)
                    );
                }
            }
        }

        protected virtual void OnPropertyChanged(NodeObject srcNode)
        {

        }

        #region IScoutNodeChangedForm Members
        /// <summary>
        /// The hook runs at most once per notification: for the first listed node that matches any
        /// scouted node, after which the method returns.
        /// </summary>
        public virtual void OnPropertyChanged(NodeChangedEventType eventType, IList<NodeObject> list)
        {
            foreach (NodeObject node in list)
            {
                foreach (NodeObject targetObject in this.m_objectScoutedList)
                {
                    if (node.Id == targetObject.Id)
                    {
                        OnPropertyChanged(node);
                        return;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns false for a registered form whose handle no longer exists. As a side effect on
        /// success, the form is made visible, un-minimized and activated.
        /// </summary>
        public static bool IsWindowExist(Type type)
        {
            Form outputForm = null;
            bool isCreated = m_PelretecForms.TryGetValue(type, out outputForm);
            if (isCreated && outputForm.IsHandleCreated)
            {
                if (!outputForm.Visible)
                {
                    outputForm.Visible = true;
                }
                if (outputForm.WindowState == FormWindowState.Minimized)
                {
                    outputForm.WindowState = FormWindowState.Normal;
                }
                outputForm.Activate();
                return true;
            }
            else
            {
                return false;
            }
        }

        public static Form FindWindowCreated(Type type)
        {
            Form frm = null;
            if (m_PelretecForms.TryGetValue(type, out frm))
            {
                return frm;
            }
            return null;
        }

        /// <summary>
        /// Returns false with frm set to the existing window, or true with a new instance that is
        /// not yet shown. frm is null when the type is not a Form, and Activator throws if the type
        /// has no public parameterless constructor.
        /// </summary>
        public static bool CreateWindow(Type type, out Form frm)
        {
            if (IsWindowExist(type))
            {
                frm = FindWindowCreated(type);
                frm.Visible = true;
                frm.Activate();
                return false;
            }
            else
            {
                frm = System.Activator.CreateInstance(type) as Form;
                return true;
            }
        }

        /// <summary>
        /// Also runs for an older instance that a new one of the same type closes during its Load.
        /// </summary>
        private void PelretecBaseForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_PelretecForms.Remove( this.GetType() );
            this.DettachNodeChangedEvent();
            Form parentFrm = this.Parent as Form;
            if (parentFrm != null)
                parentFrm.Activate();
            Application.Instance().ProjectClosed -= new EventHandler(PelretecBaseForm_ProjectClosed);
        }

        private void PelretecBaseForm_MouseEnter(object sender, EventArgs e)
        {
            Activate();
        }

        /// <summary>
        /// Subscribed in Load and unsubscribed in FormClosed.
        /// </summary>
        private void PelretecBaseForm_ProjectClosed(object sender, EventArgs e)
        {
            if (IsHandleCreated)
                Close();
        }

        private void PelretecBaseForm_Load(object sender, EventArgs e)
        {
            KeyPreview = true;
            AttachNodeChangedEvent();

            Type t = this.GetType();
            // The base type itself is neither registered nor positioned.
            if( t != typeof(PelretecBaseForm) )
            {
                Form formOld;
                if( m_PelretecForms.TryGetValue(t, out formOld) )
                {
                    try
                    {
                        formOld.Close();
                    }
                    catch
                    {
                    }
                }                
                // Assigned only after the old instance is closed, because that form's FormClosed
                // removes this type's entry; an earlier assignment would be removed along with it.
                m_PelretecForms[t] = this;

                System.Drawing.Point loc;
                if (m_formsPosition.TryGetValue(t, out loc))
                {
                    this.StartPosition = FormStartPosition.Manual;
                    this.Location = loc;
                }
                else
                {
                    this.StartPosition = FormStartPosition.CenterScreen;
                }
            }
            Application.Instance().ProjectClosed += new EventHandler(PelretecBaseForm_ProjectClosed);
            Icon = Application.Icon;
        }

        /// <summary>
        /// KeyPreview, set in Load, lets the form see keys before its controls, unless a control
        /// has already marked them handled.
        /// </summary>
        private void PelretecBaseForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            if (e.KeyChar == '\r')
            {
                if (AcceptButton != null)
                {
                    AcceptButton.PerformClick();
                    return;
                }
            }
            else if (e.KeyChar == (char)Keys.Escape)
            {
                if (CancelButton != null)
                {
                    CancelButton.PerformClick();
                    return;
                }
            }
            else if (e.KeyChar == (char)Keys.Tab)
            {                
                // Returns null past the last control in tab order. The fallback then wraps to a
                // direct child with TabIndex 0, and nested controls are not searched.
                Control nextTabCtr = GetNextControl(this.ActiveControl, true);
                if (nextTabCtr == null)
                {
                    foreach (Control ctr in Controls)
                    {
                        if (ctr.TabIndex == 0)
                        {
                            nextTabCtr = ctr;
                            break;
                        }
                    }
                }
                if (nextTabCtr != null)
                    nextTabCtr.Focus();
            }
        }

        private void PelretecBaseForm_LocationChanged(object sender, EventArgs e)
        {
            if( Visible )
            {
                // While minimized, Location does not hold the window's normal place, so
                // RestoreBounds supplies the position to remember.
                m_formsPosition[GetType()] = (WindowState == FormWindowState.Minimized) ? RestoreBounds.Location : Location;
            }
        }
    }
}
