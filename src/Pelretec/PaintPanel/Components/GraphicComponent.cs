/*
 * Defines the base for drawable shapes that form a tree: each node holds its own border points and
 * a linked list of child components. Drawing recurses through every level of children, while
 * cancelling and flattening points reach only direct children. Subclasses supply rubber-band and
 * commit handling from a start point and an end point.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Pelretec.PaintPanel.Components
{
    public abstract class GraphicComponent
    {
        /// <summary>
        /// The operations that cancel or commit the shape default to left-button up and left-button
        /// double click, and both can be replaced through the properties below.
        /// </summary>
        private DrawingOperation m_operationCancel = DrawingOperation.LButtonUp;
        private DrawingOperation m_operationCommit = DrawingOperation.LButtonDbClick;

        #region IDrawingComponent 成员

        /// <summary>
        /// The property returns this same list by reference, so callers add and remove children on
        /// it directly.
        /// </summary>
        private LinkedList<GraphicComponent> m_listSubComponents = new LinkedList<GraphicComponent>();
        public LinkedList<GraphicComponent> SubComponents
        {
            get
            {
                return m_listSubComponents;
            }
        }

        /// <summary>
        /// This list is also exposed by reference, and OnCancel, ToArray and the owning component
        /// all work on the same instance.
        /// </summary>
        private List<PointF> m_listBorderPointFs = new List<PointF>();
        public List<PointF> BorderPointFs
        {
            get
            {
                return m_listBorderPointFs;
            }
        }

        private string m_strName = "";
        public string Name
        {
            get
            {
                return m_strName;
            }
            set
            {
                m_strName = value;
            }
        }

        private object m_tag;
        public object Tag
        {
            get
            {
                return m_tag;
            }
            set
            {
                m_tag = value;
            }
        }

        public DrawingOperation OperationCancel
        {
            get
            {
                return m_operationCancel;
            }
            set
            {
                m_operationCancel = value;
            }
        }

        public DrawingOperation OperationCommit
        {
            get
            {
                return m_operationCommit;
            }
            set
            {
                m_operationCommit = value;
            }
        }

        public virtual void OnDraw(PanelPaintGraphics gs)
        {            
            // The base draws nothing of its own, so an override that skips this call leaves its
            // children undrawn.
            foreach (GraphicComponent em in m_listSubComponents)
            {
                em.OnDraw(gs);
            }
        }

        public abstract void OnRubberStrip(PointF start, PointF end);

        public abstract void OnCommitted( PointF start, PointF end );

        public virtual void OnCancel()
        {
            //当取消时
            m_listBorderPointFs.Clear();
            // Only direct children have their points cleared here; grandchildren keep theirs, and
            // the child objects stay in the list.
            foreach (GraphicComponent em in m_listSubComponents)
            {
                em.BorderPointFs.Clear();
            }
        }

        public virtual PointF[] ToArray()
        {
            List<PointF> list = new List<PointF>();
            // Own points come first, then each direct child's points in list order, so 2 own
            // points and a child with 3 give a 5-element array; deeper descendants are left out.
            list.AddRange(this.BorderPointFs);

            foreach (GraphicComponent em in m_listSubComponents)
            {
                list.AddRange(em.BorderPointFs);
            }

            return list.ToArray();
        }
        #endregion
    }
}
