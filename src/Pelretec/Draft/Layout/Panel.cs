/*
 * Container element that holds child elements and passes Show and Translation to each child in
 * list order. Its own measure and arrange return the size they receive unchanged.
 */
using Pelretec.Graphics.GeometricModel;

using Pelretec.Draft.DraftCommon;

namespace Pelretec.Draft.Layout
{
    public class Panel : Element
    {
        /// <summary>
        /// Created once per panel; Children has only a getter, so callers add and remove children
        /// through this list.
        /// </summary>
        private Elements m_Children = new Elements();

        public Elements Children
        {
            get { return m_Children; }
        }

        protected override Size MeasureOverride(Size constraint)
        {
            return constraint;
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            return arrangeSize;
        }

        public override void Translation(Vector vec)
        {
            foreach (Element child in this.Children)
            {
                child.Translation(vec);
            }
        }

        public override void Show(IGraphicSpace space)
        {
            foreach (Element child in this.Children)
            {
                child.Show(space);
            }
        }
    }
}
