/*
 * Keeps one AssistantContext per AutoCAD document, created on the first GetInstance call for that
 * document and reused afterwards. Each context owns a locator handle and two filter objects, one
 * for object selection and one for input points, and each filter is built with a reference back to
 * its context. The Activity property switches both filters together. The callback overrides in
 * both filter classes have empty bodies, and PointAcquiredEventArgs only carries prompt, point and
 * sampler fields.
 */
using System;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
    public class PointAcquiredEventArgs : EventArgs
    {
        public PromptPointResult PromptResult;
        public GePoint3d AcquiredPoint;
        public GePoint3d Value;
        public SamplerStatus SamplerStatus;
        public bool BreakSampling;
    }

    /// <summary>
    /// Per-document context; instances come only from GetInstance or the private constructors.
    /// </summary>
    public class AssistantContext : object
    {

        private Document m_ResidentDocument;
        private ObjectSelectionFilterForLocatorHandle ObjectSelectionFilter;
        private InputPointFilterForLocatorHandle InputPointFilter;

        /// <summary>
        /// Initializes a new instance of the AssistantContext class.
        /// </summary>
        private AssistantContext() : this(Application.DocumentManager.MdiActiveDocument) { }

        /// <summary>
        /// A field initializer runs before any constructor body, so every context gets its own
        /// locator handle before Initialize runs.
        /// </summary>
        private BRefVALocatorHandle m_LocatorHandle = new BRefVALocatorHandle();

        private AssistantContext(Document aDocument)
        {
            m_ResidentDocument = aDocument;
            Initialize();
        }

        /// <summary>
        /// Both filters must exist before Activity is read or set, so the constructor calls this
        /// straight after storing the document.
        /// </summary>
        private void Initialize()
        {
            this.ObjectSelectionFilter = new ObjectSelectionFilterForLocatorHandle(this);
            this.InputPointFilter = new InputPointFilterForLocatorHandle(this);
        }


        /// <summary>
        /// Registry shared by all contexts; the shown code only adds entries, so a context stays
        /// listed for the life of the process.
        /// </summary>
        private static List<AssistantContext> AllInstances = new List<AssistantContext>();


        /// <summary>
        /// Compares documents by reference in a linear scan; an unknown document gets a new context
        /// that is added to the list, so later calls with the same document return that same
        /// object.
        /// </summary>
        public static AssistantContext GetInstance(Document aDocument)
        {
            foreach (AssistantContext instance in AllInstances)
            {
                if (instance.ResidentDocument == aDocument)
                {
                    return instance;
                }
            }
            AssistantContext anInstance = new AssistantContext(aDocument);
            AllInstances.Add(anInstance);
            return anInstance;
        }


        /// <summary>
        /// The getter reads only the selection filter, while the setter writes both filters, so the
        /// two stay in step only if they are changed through this setter.
        /// </summary>
        public bool Activity
        {
            get { return this.ObjectSelectionFilter.Activity; }
            set
            {
                this.ObjectSelectionFilter.Activity = value;
                this.InputPointFilter.Activity = value;
            }
        }

        /// <summary>
        /// Editor object of the AutoCAD document this object belongs to.
        /// </summary>
        public Editor ResidentEditor
        {
            // Read through ResidentDocument on every access, not cached.
            get { return this.ResidentDocument.Editor; }
        }

        /// <summary>
        /// Document object this object belongs to.
        /// </summary>
        public Document ResidentDocument
        {
            get { return m_ResidentDocument; }
        }

        public BRefVALocatorHandle LocatorHandle
        {
            get { return m_LocatorHandle; }
        }

    }// end of class


    /// <summary>
    /// Selection filter whose callbacks all have empty bodies; it only keeps a reference back to
    /// its owning context.
    /// </summary>
    public class ObjectSelectionFilterForLocatorHandle : ObjectSelectionFilter
    {
        private AssistantContext LocatorHandle;

        public ObjectSelectionFilterForLocatorHandle(AssistantContext theLocatorHandle)
        {
            this.LocatorHandle = theLocatorHandle;
        }

        // ObjectSelectionFilter Callback Methods
        protected override void OnPromptingForEntity(Object sender, PromptEntityOptionsEventArgs e) { }
        protected override void OnPromptingForNestedEntity(Object sender, PromptNestedEntityOptionsEventArgs e) { }
        protected override void OnPromptingForSelection(Object sender, PromptSelectionOptionsEventArgs e) { }
        protected override void OnPromptForEntityEnding(Object sender, PromptForEntityEndingEventArgs e) { }
        protected override void OnPromptForSelectionEnding(Object sender, PromptForSelectionEndingEventArgs e) { }
        protected override void OnPromptedForEntity(Object sender, PromptEntityResultEventArgs e) { }
        protected override void OnPromptedForNestedEntity(Object sender, PromptNestedEntityResultEventArgs e) { }
        protected override void OnPromptedForSelection(Object sender, PromptSelectionResultEventArgs e) { }
        protected override void OnSelectionAdded(Object sender, SelectionAddedEventArgs e) { }
        protected override void OnSelectionRemoved(Object sender, SelectionRemovedEventArgs e) { }

    }// end of class


    /// <summary>
    /// Point filter whose point filter and point monitor overrides have empty bodies; it keeps a
    /// reference back to its owning context.
    /// </summary>
    public class InputPointFilterForLocatorHandle : GeneralInputPointFilter
    {
        private AssistantContext LocatorHandle;

        public InputPointFilterForLocatorHandle(AssistantContext theLocatorHandle)
        {
            this.LocatorHandle = theLocatorHandle;
        }

        protected override void OnPointFilter(Object sender, PointFilterEventArgs e) { }

        protected override void OnPointMonitor(Object sender, PointMonitorEventArgs e) { }
    }// end of class
}//end of namespace
