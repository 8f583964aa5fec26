/*
 * Gives editor-bound helpers an on/off switch. Setting Activity to a new value calls the
 * overridable Start or End hook. Dispose turns it off, so End runs if the filter was on.
 * Exceptions from either hook are printed on the command line instead of reaching the caller.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;
using Pelretec.Graphics;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricTranslator;
using Autodesk.AutoCAD.EditorInput;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
    public class EditorInputFilter : IDisposable
    {
        /// <summary>
        /// Uses the editor of the document that is active when the filter is created; with no
        /// active document, the .Editor access throws.
        /// </summary>
        public EditorInputFilter()
            : this(Application.DocumentManager.MdiActiveDocument.Editor)
        {
        }

        public EditorInputFilter(Editor aAcadEditor)
        {
            m_ResidentEditor = aAcadEditor;
        }

        public virtual void Dispose()
        {
            Activity = false;
        }

        protected virtual void Start()
        {
        }

        protected virtual void End()
        {
        }

        public bool Activity
        {
            get
            {
                return m_Activity;
            }
            set
            {
                // Assigning the current value again does nothing, so Start and End run only on a
                // real change.
                if (this.m_Activity == value)
                    return;
                try
                {
                    // The flag is stored before the hook runs, so if Start throws, Activity still
                    // reads true and a later false calls End.
                    this.m_Activity = value;
                    if (m_Activity)
                    {
                        Start();
                    }
                    else
                    {
                        End();
                    }
                }
                catch (System.Exception e)
                {
                    // The error is written on a fresh command-line line and then swallowed.
                    this.ResidentEditor.WriteMessage("\n" + e.Message);
                }
            }
        }

        protected Editor ResidentEditor
        {
            get { return m_ResidentEditor; }
        }

        private bool m_Activity = false;
        private Editor m_ResidentEditor;
    }
}
