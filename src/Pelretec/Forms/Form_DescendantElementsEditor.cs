/*
 * Derives element editors whose model is an ElementAndDescendants built from a source element and,
 * optionally, a parent element; the object overload instead passes any ready-made model straight
 * to the base editor.
 */
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using System.Windows.Forms;
using System.Drawing.Design;

namespace Pelretec.Forms
{
    public class Form_DescendantElementsEditor : Form_ElementEditor
    {
        protected Form_DescendantElementsEditor() { }

        protected Form_DescendantElementsEditor(NodeObject theSourceOperatingElement)
            : base(new ElementAndDescendants(theSourceOperatingElement))
        {
        }

        protected Form_DescendantElementsEditor(NodeObject theSourceOperatingElement, NodeObject theParentElement)
            : base(new ElementAndDescendants(theSourceOperatingElement, theParentElement))
        {
        }

        protected Form_DescendantElementsEditor(object theElementModel) : base(theElementModel) { }
    }
}
