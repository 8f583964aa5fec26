/*
 * Base for editors whose model is an ElementAndChildren. Each NodeObject constructor wraps the
 * source element, and the parent if given, in an ElementAndChildren and passes it up. ElementModel
 * re-exposes the inherited model under that type.
 */
using System;
using System.Windows.Forms;
using Pelretec.FrameWork;

namespace Pelretec.Forms
{
    /// <summary>
    /// 容器专用基类
    /// </summary>
    public class Form_ChildElementsEditor : Form_ElementEditor
    {
        protected Form_ChildElementsEditor()
        {
        }

        protected Form_ChildElementsEditor(NodeObject theSourceOperatingElement)
            : base(new ElementAndChildren(theSourceOperatingElement))
        {
        }

        protected Form_ChildElementsEditor(NodeObject theSourceOperatingElement, NodeObject theParentElement)
            : base(new ElementAndChildren(theSourceOperatingElement, theParentElement))
        {
        }

        protected Form_ChildElementsEditor(Object theElementModel)
            : base(theElementModel)
        {

        }

        /// <summary>
        /// Yields null instead of throwing when the inherited model is not an ElementAndChildren,
        /// because the cast uses as.
        /// </summary>
        protected new ElementAndChildren ElementModel
        {
            get { return base.ElementModel as ElementAndChildren; }
        }
    }
}
