/*
 * ElementModelChangeMonitor subscribes to the active project's node change event while Activity is
 * true. It filters each create, modify or delete notification against its ChangeMonitoredElements
 * and collects the matches in a new ElementsChangedEventArg. ElementsChanged is raised only when
 * at least one reported node matched. Models replace MonitoredElements in place, so the
 * subscription belongs to the monitor object and not to any particular watch set.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using NodeChangeEvent = Pelretec.FrameWork.NodeChangeEvent;

namespace Pelretec.Forms
{
    public class ElementsChangedEventArg
    {
        public ChangeMonitoredElements MonitoredElements;
        /// <summary>
        /// Starts empty and is filled by the monitor with the matching nodes before the event is
        /// raised.
        /// </summary>
        public ElementModelChangeDetails ChangedResult;
        public ElementsChangedEventArg(ChangeMonitoredElements theMonitoredElements)
        {
            this.MonitoredElements = theMonitoredElements;
            this.ChangedResult = new ElementModelChangeDetails();
        }
    }

    public class ElementModelChangeMonitor : NodeChangeEvent.IScoutNodeChangedForm
    {
        /// <summary>
        /// Starts false, so the constructor's assignment of true really attaches.
        /// </summary>
        private bool m_Activity;
        public ChangeMonitoredElements MonitoredElements;
        public event ElementsChangedEventHandler ElementsChanged;

        public ElementModelChangeMonitor(ChangeMonitoredElements theMonitoredElements)
        {
            this.MonitoredElements = theMonitoredElements;
            this.Activity = true;
        }
        #region Implementation of IScoutNodeChangedForm

        void NodeChangeEvent.IScoutNodeChangedForm.AttachNodeChangedEvent()
        {
            Application theApp = Application.Instance();
            // With no application, project or event there is nothing to attach to, but Activity
            // still becomes true.
            if (theApp != null && theApp.ActiveProject != null && theApp.ActiveProject.ChangedEvent != null)
            {
                theApp.ActiveProject.ChangedEvent.Attach(new NodeChangeEvent.NotifyNodeChanged(((NodeChangeEvent.IScoutNodeChangedForm)this).OnPropertyChanged));
            }
        }

        void NodeChangeEvent.IScoutNodeChangedForm.DettachNodeChangedEvent()
        {
            Application theApp = Application.Instance();
            if (theApp != null && theApp.ActiveProject != null && theApp.ActiveProject.ChangedEvent != null)
            {
                theApp.ActiveProject.ChangedEvent.Dettach(new NodeChangeEvent.NotifyNodeChanged(((NodeChangeEvent.IScoutNodeChangedForm)this).OnPropertyChanged));
            }
        }

        void NodeChangeEvent.IScoutNodeChangedForm.OnPropertyChanged(NodeChangeEvent.NodeChangedEventType eventType, IList<NodeObject> list)
        {
            try
            {
                // Returns early when there is nothing to match against or no subscriber to tell.
                if (this.MonitoredElements == null || this.ElementsChanged == null || (!this.MonitoredElements.IsSomethingMonitored))
                {
                    return;
                }
                ElementsChangedEventArg eventArg = new ElementsChangedEventArg(this.MonitoredElements);
                NodeObject monitoredElement = null;
                if (eventType == NodeChangeEvent.NodeChangedEventType.Create)
                {
                    foreach (NodeObject node in list)
                    {
                        // A created node matches when its owner is registered for child creation,
                        // so new children of a watched parent are caught.
                        monitoredElement = this.MonitoredElements.GetChildrenCreationMonitoredElement(node.OwnerId);
                        if (monitoredElement != null)
                        {
                            eventArg.ChangedResult.AddCreatedElement(node);
                        }
                    }
                }
                else if (eventType == NodeChangeEvent.NodeChangedEventType.Modify)
                {
                    foreach (NodeObject node in list)
                    {
                        monitoredElement = this.MonitoredElements.GetModificationMonitoredElement(node.Id);
                        if (monitoredElement != null)
                        {
                            // Both the watched entry and the node reported by the event are
                            // recorded.
                            eventArg.ChangedResult.AddModifiedElement(monitoredElement, node);
                        }
                    }

                }
                else if (eventType == NodeChangeEvent.NodeChangedEventType.Delete)
                {
                    foreach (NodeObject node in list)
                    {
                        monitoredElement = this.MonitoredElements.GetDeletionMonitoredElement(node.Id);
                        if (monitoredElement != null)
                        {
                            eventArg.ChangedResult.AddDeletedElement(monitoredElement);
                        }
                    }
                }

                // Raised only if something matched; an exception is passed to ErrorManager.Error
                // and no event is raised.
                OnElementsChanged(eventArg);
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }
        #endregion

        private void OnElementsChanged(ElementsChangedEventArg e)
        {
            if (this.ElementsChanged != null && e.ChangedResult.IsSomethingChanged)
            {
                this.ElementsChanged(this, e);
            }
        }


        #region Public Properties

        public bool Activity
        {
            get { return m_Activity; }
            set
            {
                // Setting the current value again does nothing, which prevents attaching the
                // handler twice.
                if (value == m_Activity) return;

                if (value)
                {
                    ((NodeChangeEvent.IScoutNodeChangedForm)this).AttachNodeChangedEvent();
                }
                else
                {
                    ((NodeChangeEvent.IScoutNodeChangedForm)this).DettachNodeChangedEvent();
                }

                m_Activity = value;
            }
        }

        #endregion

    }
}
