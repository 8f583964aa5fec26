/*
 * Collects the pipes and branches picked from a design node tree and works out the 2D bounding box
 * of everything they hold after projection. The instance CreateFrom puts one node into the Pipes
 * or Branchs list. A Site is expanded through its Zones, and a Zone through its children, down to
 * Pipes only. The static CreateFrom gathers every node of a view model into one new model, keeping
 * earlier additions. ObtainArea turns both lists into a single list of branches, transforms every
 * branch and component point, and grows left/right/top/bottom through the private helper. ToString
 * names the model after the first branch's owner, or else after the first pipe.
 */
using System;
using System.Collections.Generic;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Design;
using Pelretec.Draft.Specification;
using Pelretec.Draft.DraftCommon;

namespace Pelretec.Draft.Transaction
{
    /// <summary>
    /// 图纸模型（图纸功能中用来做图数据源的模型的集合实例，即一条管符(单管符或含有多条管路钩挂在上面的管符)）
    /// </summary>
    public class DraftModel
    {
        #region-- 属性 ⇒

        /// <summary>
        /// 是否显示管道的尺寸标注
        /// </summary>
        public bool ShowDim
        {
            get
            {
                return m_bShowDim;
            }
            set
            {
                m_bShowDim = value;
            }
        }
        /// <summary>
        /// Defaults to true; nothing in this class reads it.
        /// </summary>
        private bool m_bShowDim = true;
        #endregion ⇐



        #region -- 物 ⇒

        /// <summary>
        /// 获取模型区域
        /// </summary>
        /// <param name="trans">投影矩阵</param>
        /// <param name="leftBottom">左下角</param>
        /// <param name="rightTop">右上角</param>
        public void ObtainArea(
          ref GeTransformation3d trans,
          out GePoint3d leftBottom,
          out GePoint3d rightTop
        )
        {

            // The four extents start at zero. If no branch yields a point, they stay zero and the
            // returned box is the degenerate box (0,0)-(0,0).
            double left = default(double);
            double right = default(double);
            double top = default(double);
            double bottom = default(double);

            // Only a branch point can seed the extents; component points are always merged through
            // the helper.
            bool first = false;

            // The branches of each Pipe are gathered first, then the directly held Branchs. A
            // branch present in both is visited twice, which leaves the extents unchanged.
            List<Branch> listBranches = new List<Branch>();

            foreach (Pipe pipe in m_Pipes)
            {
                // The typed foreach casts each child, so a Pipe child that is not a Branch throws
                // InvalidCastException.
                foreach (Branch branch in pipe.SubObjects)
                {
                    listBranches.Add(branch);
                }
            }
            foreach (Branch branch2 in m_Branchs)
            {
                listBranches.Add(branch2);
            }


            foreach (Branch branch3 in listBranches)
            {

                IList<Pelretec.Graphics.GeometricModel.GmPPoint> points = branch3.GetPointSet();
                foreach (Pelretec.Graphics.GeometricModel.GmPPoint p in points)
                {
                    if (!first)
                    {
                        first = true;
                        // The point is projected by trans and only X and Y feed the box. For
                        // example, a first point projecting to (5,3) sets left=right=5 and
                        // top=bottom=3.
                        left = right = p.Axis.Location.Transformed(trans).X;
                        top = bottom = p.Axis.Location.Transformed(trans).Y;

                    }
                    else
                    {
                        ObtainArea(p.Axis.Location.Transformed(trans), ref left, ref right, ref top, ref bottom);
                    }
                }
                // The same cast rule applies here: every child of a branch must be a
                // PipeComponent. Null component points are skipped.
                foreach (PipeComponent comp in branch3.SubObjects)
                {
                    IList<Pelretec.Graphics.GeometricModel.GmPPoint> list = comp.GetPointSet();
                    foreach (Pelretec.Graphics.GeometricModel.GmPPoint p in list)
                    {
                        if (p != null)
                        {
                            ObtainArea(p.Axis.Location.Transformed(trans), ref left, ref right, ref top, ref bottom);
                        }
                    }
                }
            }
            // Both corners lie in the z=0 plane whatever the projected depths were.
            leftBottom = new GePoint3d(left, bottom, 0);
            rightTop = new GePoint3d(right, top, 0);
        }


        /// <summary>
        /// Grows the running extents to cover one point; top holds the larger Y and bottom the
        /// smaller. Example: with left=0, right=5, bottom=0, top=3, the point (7,-2) gives right=7
        /// and bottom=-2, and the other two stay as they were.
        /// </summary>
        void ObtainArea(
            GePoint3d point,
            ref double dLeft,
            ref double dRight,
            ref double dTop,
            ref double dBottom
        )
        {
            double d = point.X;
            double r = point.Y;

            if (d < dLeft)
            {
                dLeft = d;
            }
            if (d > dRight)
            {
                dRight = d;
            }

            if (r < dBottom)
            {
                dBottom = r;
            }
            if (r > dTop)
            {
                dTop = r;
            }
        }
        #endregion



        /// <summary>
        /// 管子集合（默认初始化为空）
        /// </summary>
        public List<Pipe> Pipes
        {
            get
            {
                return m_Pipes;
            }
            set
            {
                m_Pipes = value;
            }
        }
        /// <summary>
        /// The setter accepts null. CreateFrom and ObtainArea would then throw, while ToString
        /// checks for null.
        /// </summary>
        List<Pipe> m_Pipes = new List<Pipe>();

        /// <summary>
        /// 支管集合（默认初始化为空）
        /// </summary>
        public List<Branch> Branchs
        {
            get
            {
                return m_Branchs;
            }
            set
            {
                m_Branchs = value;
            }
        }
        List<Branch> m_Branchs = new List<Branch>();

        #region -- 方法 ⇒

        /// <summary>
        /// 创建专用图纸模型
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="bAdd">累加</param>
        public void CreateFrom(NodeObject node, bool bAdd)
        {
            // A null node leaves the lists untouched, even when bAdd is false.
            if (node == null)
            {
                return;
            }

            // Clearing happens before the type tests, so a non-accumulating call with an
            // unsupported node type leaves the model empty.
            if(!bAdd )
            {
                //  清除原有的
                Pipes.Clear();
                Branchs.Clear();
            }

            // Pipe and Branch are tested before Site and Zone. A matching node is added whole and
            // its children are not walked.
            if (node is Pipe)
            {
                Pipes.Add(node as Pipe);
                return;
            }

            if (node is Branch)
            {
                Branchs.Add(node as Branch);
                return;
            }

            // A Site is expanded two levels: only its Zone children, and within them only Pipe
            // children. Other nodes at either level are skipped, so branches held directly under
            // zones are never collected.
            if (node is Site)
            {
                foreach (NodeObject zone in node.SubObjects)
                {
                    if (!(zone is Zone))
                    {
                        continue;
                    }

                    foreach (NodeObject pipe in zone.SubObjects)
                    {

                        if (!(pipe is Pipe))
                        {
                            continue;
                        }

                        Pipes.Add(pipe as Pipe);

                    }
                }
            }
            else if (node is Zone)
            {
                foreach (NodeObject pipe in node.SubObjects)
                {

                    if (!(pipe is Pipe))
                    {
                        continue;
                    }

                    Pipes.Add(pipe as Pipe);

                }
            }
        }

        /// <summary>
        /// 从专用视图模型创建对象
        /// </summary>
        /// <param name="viewModel">专用视图模型</param>
        /// <returns>图纸模型（图纸功能中用来做图数据源的模型的集合实例）</returns>
        public static DraftModel CreateFrom(PropertyForViewOfModel viewModel)
        {
            if (viewModel == null)
            {
                throw new ArgumentNullException();
            }
            DraftModel model = new DraftModel();

            // Every node is added with accumulation on, so the model ends up with the union of all
            // draft nodes in order.
            foreach (NodeObject node in viewModel.DraftNodes)
            {
                model.CreateFrom(node, true);
            }
            return model;
        }

        /// <summary>
        /// 字符串表示
        /// </summary>
        /// <returns>字符串</returns>
        public override string ToString()
        {
            // Branches take priority over pipes for the name. For a branch, its Owner's navigation
            // name and Id are used.
            if (Branchs != null && Branchs.Count > 0)
            {
                NodeObject node = Branchs[0].Owner;
                return node.GetNavigationName() + "(ID" + node.Id + ")";
            }
            else if (Pipes != null && Pipes.Count > 0)
            {
                NodeObject node = Pipes[0];
                return node.GetNavigationName() + "(ID" + node.Id + ")";
            }
            // Returned when both lists are empty or null.
            return string.Empty;
        }
        #endregion
    }
}
