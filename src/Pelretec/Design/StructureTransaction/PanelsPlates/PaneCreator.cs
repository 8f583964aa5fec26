/*
 * Builds a flat polygon pane from points entered one at a time. One Pane holds one Ploo, and the
 * Ploo's StructVertex children are the polygon's corners in input order. AddPoint and
 * RemoveLastPoint change that list. Once three vertices exist, a Transform built from them becomes
 * a local frame, stored positions are kept in that frame, and the Get*Point methods convert them
 * back to drawing coordinates. From three vertices on, the pane is shown highlighted in red; Save
 * places it under an owner node, and Dispose erases the preview while the pane has no Accessor.
 * DrawPoint, DrawLine and ErasePointAndLine manage separate red markers keyed by index.
 */
using Pelretec.Graphics;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.EditorInput;

using System;
using System.Windows.Forms;
using Pelretec.Design.StructDomain;

namespace Pelretec.Design.StructureTransaction.PanelsPlates
{
    //多边形板交用的PANE类
    class PaneCreator : IDisposable
    {
        /// <summary>
        /// Root object that is shown, highlighted, transformed and saved; the only child the
        /// constructor adds is m_ploo.
        /// </summary>
        private Pane m_pane;
        /// <summary>
        /// Holds the vertices as StructVertex children in input order; PointCount and the index
        /// getters read its SubObjects.
        /// </summary>
        private Ploo m_ploo;
        private IGraphicSpace m_graphicSpace;
        readonly IEditor Editor;
        /// <summary>
        /// Default-constructed until the third vertex arrives, then replaced by a frame built from
        /// the first three vertices; reset to default when the count drops back to two.
        /// </summary>
        private Transform m_trans = new Transform();

        /// <summary>
        /// Links the ploo under the pane, binds to the current document's editor and graphic space,
        /// and sets the pdmode system variable before any point marker is drawn.
        /// </summary>
        public PaneCreator()
        {
            m_pane = new Pane();
            m_ploo = new Ploo();
            m_pane.AddSub(m_ploo);

            Editor = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor;
            m_graphicSpace = Editor.Document.GraphicSpace;

            Pelretec.Graphics.Interface.ApplicationServices.Application.Instance.SetSystemVariable("pdmode", 34);
        }
        /// <summary>
        /// Erases the preview only while the pane's Accessor is null; once Accessor is set, the
        /// drawn pane is left in place.
        /// </summary>
        public void Dispose()
        {
            if (m_pane.Accessor == null)
            {
                m_pane.Erase(m_graphicSpace);
            }
        }
        public double Height
        {
            get
            {
                return m_ploo.Height;
            }
            set
            {
                m_ploo.Height = value;
            }
        }

        public int PointCount
        {
            get
            {
                return m_ploo.SubObjects.Count;
            }
        }

        /// <summary>
        /// Returns the newest vertex in drawing coordinates, or a default-constructed point when
        /// there are none; stored positions are frame-local from the third vertex on, so they go
        /// through PelretecPointToCad.
        /// </summary>
        public GePoint3d GetLastPoint()
        {
            if (m_ploo.SubObjects.Count > 0)
            {
                StructVertex v = m_ploo.SubObjects[m_ploo.SubObjects.Count - 1] as StructVertex;
                return m_trans.PelretecPointToCad(v.Pos);
            }
            return new GePoint3d();
        }
        /// <summary>
        /// Same conversion for the second-to-last vertex; with fewer than two vertices it returns a
        /// default point.
        /// </summary>
        public GePoint3d GetLastLastPoint()
        {
            if (m_ploo.SubObjects.Count > 1)
            {
                StructVertex v = m_ploo.SubObjects[m_ploo.SubObjects.Count - 2] as StructVertex;
                return m_trans.PelretecPointToCad(v.Pos);
            }
            return new GePoint3d();
        }

        /// <summary>
        /// An index that is negative or at or beyond PointCount gives a default point instead of
        /// throwing.
        /// </summary>
        public GePoint3d GetIndexPoint(int index)
        {
            if (index < m_ploo.SubObjects.Count && index >= 0)
            {
                StructVertex v = m_ploo.SubObjects[index] as StructVertex;
                return m_trans.PelretecPointToCad(v.Pos);
            }
            return new GePoint3d();
        }

        /// <summary>
        /// Shows a red point marker whose Id and XData are i*333 as text, e.g. i = 2 gives "666";
        /// ErasePointAndLine rebuilds these ids from vertex indexes, so i is expected to be a
        /// vertex index.
        /// </summary>
        public void DrawPoint(GePoint3d ptLocation, int i)
        {
            GmEntity ge = new GmPoint()
            {
                Location = ptLocation
            };
            GraphicParam gp = new GraphicParam();
            {
                gp.XData = (i * 333).ToString();
                gp.Id = (i * 333).ToString();
                gp.Color = new Color(255, 0, 0);
            };
            m_graphicSpace.Show(ge, gp);
        }
        /// <summary>
        /// Line counterpart of DrawPoint, keyed by i*444, so i = 2 gives "888".
        /// </summary>
        public void DrawLine(GePoint3d ptFirst, GePoint3d ptSecond, int i)
        {
            GmLine gl = new GmLine(ptFirst, ptSecond);
            GmEntity ge = gl;
            GraphicParam gp = new GraphicParam();
            {
                gp.XData = (i * 444).ToString();
                gp.Id = (i * 444).ToString();
                gp.Color = new Color(255, 0, 0);
            }
            m_graphicSpace.Show(ge, gp);
        }
        //清除点和线
        public void ErasePointAndLine()
        {
            // Clears marker ids for each index from 0 to PointCount-1, so it has to run while
            // PointCount still covers the indexes that were drawn.
            for (int i = 0; i <= this.PointCount - 1; i++)
            {
                this.m_graphicSpace.Erase((i * 333).ToString());
                this.m_graphicSpace.Erase((i * 444).ToString());
            }

        }
        /// <summary>
        /// Projects pt1 and pt2 onto the line through the two end points and compares the
        /// directions from each point to its foot; equal directions mean the same side. Example: a
        /// line along X with pt1 (0,1,0) and pt2 (5,2,0) gives feet (0,0,0) and (5,0,0), both
        /// directions are -Y, so it returns true; pt2 at (5,-2,0) gives +Y and false.
        /// </summary>
        public bool IsTwoPtSameSideOfLine(GePoint3d ptFrist, GePoint3d ptLast, GePoint3d pt1, GePoint3d pt2)
        {
            GeLine3d FirstToLastLine = new GeLine3d(ptLast, ptFrist);
            GePoint3d ptFirstOnLine = FirstToLastLine.GetOrthogonalProjection(pt1);
            GePoint3d ptLastOnLine = FirstToLastLine.GetOrthogonalProjection(pt2);
            GeDirection3d Dir1 = new GeDirection3d(ptFirstOnLine - pt1);
            GeDirection3d Dir2 = new GeDirection3d(ptLastOnLine - pt2);
            if (Dir1 == Dir2)
            {
                return true;
            }
            return false;
        }

        //增加一个点
        public virtual void AddPoint(GePoint3d point)
        {
            try
            {
                StructVertex v = new StructVertex();//定义顶点
                v.Type = PdmsTypeManager.PAVE;//赋顶点的类型

                // From the fourth vertex on, the point goes through the frame's PointOnPlane
                // before it is stored; the first three are stored as given, in drawing
                // coordinates.
                if (m_ploo.SubObjects.Count >= 3)
                {
                    v.Pos = m_trans.PointOnPlane(point);
                }
                else
                {
                    v.Pos = point;
                }

                m_ploo.AddSub(v);
                // On the third vertex the frame is built from those three points and all three are
                // rewritten into it, so every stored Pos is frame-local from here on.
                if (m_ploo.SubObjects.Count == 3)
                {
                    GePoint3d p0 = (m_ploo.SubObjects[0] as StructVertex).Pos;
                    GePoint3d p1 = (m_ploo.SubObjects[1] as StructVertex).Pos;
                    GePoint3d p2 = (m_ploo.SubObjects[2] as StructVertex).Pos;
                    m_trans = new Transform(m_pane, p0, p1, p2);
                    (m_ploo.SubObjects[0] as StructVertex).Pos = m_trans.CadPointToPelretec(p0);
                    (m_ploo.SubObjects[1] as StructVertex).Pos = m_trans.CadPointToPelretec(p1);
                    (m_ploo.SubObjects[2] as StructVertex).Pos = m_trans.CadPointToPelretec(p2);
                }
                // The pane is shown only once there are at least three vertices.
                if (m_ploo.SubObjects.Count >= 3)
                {
                    m_pane.Show(m_graphicSpace);
                    m_pane.Highlight(m_graphicSpace, Color.FromRGB("255,0,0"));
                }
            }
            catch
            {
                // A failure while adding is undone by dropping the last vertex, which also
                // refreshes or erases the preview.
                RemoveLastPoint();
            }
        }
        //删除上一个点
        public virtual void RemoveLastPoint()
        {
            if (m_ploo.SubObjects.Count > 0)
            {
                m_ploo.RemoveAt(m_ploo.SubObjects.Count - 1);
                // Dropping below three vertices discards the local frame, so the remaining
                // vertices and the pane go back to drawing coordinates.
                if (m_ploo.SubObjects.Count == 2)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        StructVertex sv = m_ploo.SubObjects[i] as StructVertex;
                        sv.Pos = m_trans.PelretecPointToCad(sv.Pos);
                    }
                    m_pane.TransformBy(m_trans.Trans);
                    m_trans = new Transform();
                }
            }
            // Runs even when there was nothing to remove, so the preview matches the current
            // count.
            if (m_ploo.SubObjects.Count < 3)
            {
                m_pane.Erase(m_graphicSpace);
            }
            else
            {
                m_pane.Show(m_graphicSpace);
                m_pane.Highlight(m_graphicSpace, Color.FromRGB("255,0,0"));
            }
        }
        //保存土建
        public virtual void Save(NodeObject owner)
        {
            // Adjusts the frame against the owner node, and erases the preview so that only the
            // created node remains.
            m_trans.TransformNodeFromOwner(owner as DesignNodeObject);

            m_pane.Erase(m_graphicSpace);

            //赋值属性
            m_pane.PaneAlignment = PanelCreateTrans.Just;
            // Alignment and height come from PanelCreateTrans' static settings, not from this
            // class's Height property, which sets the ploo's height.
            m_pane.Height = PanelCreateTrans.Height;
            // A false result from node creation is raised as an exception for the caller.
            if (!CommonTransaction.CommonTransInterface.CreateNodeToParent(m_pane, owner, true))
            {
                throw (new Exception("创建失败"));
            }
        }

        /// <summary>
        /// Coordinate system of the current frame; it reflects the first three vertices only once
        /// they exist.
        /// </summary>
        public GeCoordinateSystem3d UCS
        {
            get
            {
                return m_trans.UCS;
            }
        }
    }
}
