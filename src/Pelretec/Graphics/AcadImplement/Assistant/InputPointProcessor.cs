/*
 * Forwards AutoCAD editor point events to every InputPointFilter held as a dictionary value; the
 * keys only identify filters for adding and removing. The TurnedOn setter attaches or detaches two
 * private handlers on the editor's PointFilter and PointMonitor events, and the flag stops a
 * handler from being attached twice. A new instance turns itself on and Dispose turns it off. Each
 * handler skips events whose point is not yet computed.
 */
using System;
using System.Collections.Generic;
using AcadApp= Autodesk.AutoCAD.ApplicationServices.Application;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
    using EditorInput= Autodesk.AutoCAD.EditorInput;
    public sealed class InputPointProcessor : Dictionary<object, InputPointFilter>, IDisposable
    {

        /// <summary>
        /// Runs before either constructor and reads the active document's editor; the constructor
        /// then replaces it with the editor it is given.
        /// </summary>
        private EditorInput.Editor AcadEditor = AcadApp.DocumentManager.MdiActiveDocument.Editor;
        public static readonly InputPointProcessor Instance = new InputPointProcessor();

        private bool m_TurnedOn = false;

        public InputPointProcessor()
            : this(AcadApp.DocumentManager.MdiActiveDocument.Editor)
        {
             
        }
        public InputPointProcessor(EditorInput.Editor aAcadEditor)
        {
            this.AcadEditor = aAcadEditor;
            // Subscribes immediately, so events arrive even while the dictionary is still empty.
            this.TurnedOn = true;
        }

        #region IDisposable Members

        public void Dispose()
        {
            this.TurnedOn = false;
        }

        #endregion

        public bool TurnedOn
        {
            get
            {
                return m_TurnedOn;
            }
            set
            {
                if (value)
                {
                    if (!m_TurnedOn)
                    {
                        AcadEditor.PointFilter += new EditorInput.PointFilterEventHandler(InputPointProcessor_Filter);
                        AcadEditor.PointMonitor += new EditorInput.PointMonitorEventHandler(InputPointProcessor_Monitor);
                        m_TurnedOn = true;
                    }
                }
                else
                {
                    if (m_TurnedOn)
                    {
                        AcadEditor.PointFilter -= new EditorInput.PointFilterEventHandler(InputPointProcessor_Filter);
                        AcadEditor.PointMonitor -= new EditorInput.PointMonitorEventHandler(InputPointProcessor_Monitor);
                        m_TurnedOn = false;
                    }
                }
            }
        }

        private void InputPointProcessor_Filter(object sender, EditorInput.PointFilterEventArgs e)
        {
            if (!e.Context.PointComputed)
                return;

            // Adding or removing entries from inside a filter call would break this enumeration.
            foreach (KeyValuePair<object, InputPointFilter> KVPair in this)
            {
                KVPair.Value.Filter(sender, e);
            }
        }

        private void InputPointProcessor_Monitor(object sender, EditorInput.PointMonitorEventArgs e)
        {
            if (!e.Context.PointComputed)
                return;

            foreach (KeyValuePair<object, InputPointFilter> KVPair in this)
            {
                KVPair.Value.Monitor(sender, e);
            }
        }

    }
}
