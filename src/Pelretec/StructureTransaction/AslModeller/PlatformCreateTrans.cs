/*
 * Runs an interactive platform command under an owner node, driven by editor prompts. Start checks
 * the owner, and when the check passes it asks m_platformCreator to save a platform under that
 * owner before any geometry is entered. DoIt then reads a start point or a type keyword and hands
 * control to one builder: an outline entered vertex by vertex with rails and kick plates per
 * segment, a circular or sector platform, or a regular polygon. Each builder feeds its answers
 * into the shared m_platformCreator, which holds defaults and does the geometry; most cancel paths
 * call DeleteStruct on the owner. Exceptions raised inside are shown in a message box.
 */
using Pelretec.Graphics;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.EditorInput;

using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace Pelretec.StructureTransaction.AslModeller
{
    class PlatformCreateTrans
    {
        readonly IEditor Editor;
        readonly IGraphicSpace graphicSpace;
        private NodeObject m_owner;
        /// <summary>
        /// Single creator shared by every prompt step; its properties carry inputs such as side
        /// length, corner angle, radii and cap flags from the prompts to its build calls, and
        /// supply prompt defaults.
        /// </summary>
        private PlatformCreator m_platformCreator;
        private Pelretec.Design.StructDomain.Struct m_stru = new Pelretec.Design.StructDomain.Struct();

        /// <summary>
        /// Binds to the current document's editor; nothing is prompted until Start.
        /// </summary>
        public PlatformCreateTrans(NodeObject owner)
        {
            m_owner = owner;
            m_platformCreator = new PlatformCreator();

            Editor = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor;
            graphicSpace = Editor.Document.GraphicSpace;
        }
        /// <summary>
        /// IsCheck runs first and may already save a platform under the owner; DoIt runs only if
        /// the check passes.
        /// </summary>
        public void Start()
        {
            try
            {
                if (!IsCheck())
                {
                    return;
                }
                DoIt();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// A null owner stops the command. Otherwise the owner must pass the STRU parent or sibling
        /// test of the class relation manager; on failure the manager's hint on where STRU can be
        /// created is shown.
        /// </summary>
        private bool IsCheck()
        {
            if (m_owner == null)
            {
                MessageBox.Show("当前节点为空,请指定当前节点");
                return false;
            }
            ClassRelationManager classManager = ClassRelationManager.Instance;
            if (classManager.IsParent(PdmsTypeManager.STRU, m_owner) || classManager.IsBrother(PdmsTypeManager.STRU, m_owner))
            {
                // The platform is saved under the owner here, before any point is entered; the
                // cancel paths below remove it again with DeleteStruct.
                m_platformCreator.SavePlatform(m_owner);
                return true;
            }
            else
            {
                string info = classManager.GetParentNodeInfoForCreateNode(PdmsTypeManager.STRU);
                MessageBox.Show(info);
                return false;
            }
        }
        private void DoIt()
        {
            Editor.SetFocusToCad();
            PromptPointOptions ppo = new PromptPointOptions("\n输入起点(请逆时针建造)或选择平台类型[矩形(R)/圆形(C)/多边形(P)]:");
            ppo.Keywords.Add("R");
            ppo.Keywords.Add("C");
            ppo.Keywords.Add("P");

            // Loops until a builder runs or the prompt is cancelled; any other status asks again.
            while (true)
            {
                PromptPointResult ppr = Editor.GetPoint(ppo);
                if (ppr.Status == PromptStatus.Keyword)
                {
                    string keyword = ppr.StringResult.ToUpper();
                    if (keyword == "R")//矩形平台
                    {
                        // R asks for a separate start point; cancelling it removes the platform
                        // saved in IsCheck.
                        PromptPointResult pprStart = Editor.GetPoint(new PromptPointOptions("\n请输入起点:"));
                        if (pprStart.Status != PromptStatus.OK)
                        {
                            m_platformCreator.DeleteStruct(m_owner);
                            return;
                        }
                        CreatRecPlatform(pprStart.Value);
                        Editor.SetFocusToCad();
                        return;
                    }
                    if (keyword == "C")//圆形平台
                    {
                        // C and P hand over to builders that prompt for their own center; the
                        // keyword result's Value is passed on as it is.
                        CreatCirclePlatform(ppr.Value);
                        Editor.SetFocusToCad();
                        return;
                    }
                    if (keyword == "P")//多边形
                    {
                        CreatMultiSidePlatform(ppr.Value);
                        Editor.SetFocusToCad();
                        return;
                    }
                }
                else if (ppr.Status == PromptStatus.OK)//三点及以上矩形平台
                {
                    // A picked point goes straight to the outline builder as its first vertex.
                    CreatRecPlatform(ppr.Value);
                    Editor.SetFocusToCad();
                    return;
                }
                else if (ppr.Status == PromptStatus.Cancel)//按下"回车键"取消
                {
                    // Cancel removes the platform saved in IsCheck and leaves the loop.
                    m_platformCreator.DeleteStruct(m_owner);
                    break;
                }
            }
        }
        //矩形平台
        private void CreatRecPlatform(GePoint3d firstPoint)
        {
            // Builds an outline one vertex at a time; each accepted segment gets a rail and kick
            // plate, and from the third vertex on each corner gets a connector. PointList mirrors
            // the creator's vertices so closing and the final save can count and read them.
            List<GePoint3d> PointList = new List<GePoint3d>();
            // Switches for the next segment: Y clears IsNeedHandAndKick, and IsNeedConn decides
            // whether the next corner gets a connector.
            bool IsNeedHandAndKick = true;
            bool IsNeedConn = true;

            m_platformCreator.AddPoint(firstPoint);
            PointList.Add(firstPoint);

            PromptPointOptions ppo = new PromptPointOptions(string.Empty);
            ppo.Keywords.Add("Z");
            ppo.Keywords.Add("C");
            ppo.Keywords.Add("Y");
            ppo.Keywords.Add("E");
            ppo.Keywords.Add("B");
            ppo.UseDashedLine = true;

            PromptPointResult ppr = null;
            while (true)
            {
                // The last vertex becomes the base of the dashed rubber band; with no vertices the
                // base point is set but not used.
                ppo.UseBasePoint = m_platformCreator.PointCount > 0;
                ppo.BasePoint = m_platformCreator.GetLastPoint();
                ppo.AllowArbitraryInput = true;
                // Close (C) is offered only once three vertices exist.
                if (m_platformCreator.PointCount >= 3)
                {
                    ppo.Message = "\n请输入下一点或[闭合(C)/删除前一个顶点(Z)/删除下段栏杆和踢板(Y)/" + "下一段末端栏杆封口(E)/下一段起始端栏杆封口(B)]<F>";
                }
                else if (m_platformCreator.PointCount > 0)
                {
                    ppo.Message = "\n请输入下一点或[删除前一个顶点(Z)/删除下段栏杆和踢板(Y)/" + "下一段末端栏杆封口(E)/下一段起始端栏杆封口(B)]";
                }
                else
                {
                    ppo.Message = "\n请输入起点:";
                }

                ppr = Editor.GetPoint(ppo);

                GePoint3d ptCurrent = ppr.Value;
                GePoint3d ptLastPoint = ppo.BasePoint;
                GePoint3d ptLastLastPoint = GePoint3d.Origin;
                GeDirection3d dir1 = GeDirection3d.DOrigin;
                GeDirection3d dir2 = GeDirection3d.DOrigin;

                // Segment data is computed from the answer before its status is checked: the
                // length, the midpoint and the direction from the last vertex to the new point.
                // Example: last (0,0,0) and current (4,0,0) give length 4, midpoint (2,0,0) and
                // direction +X.
                double HandAndKickLength = ptCurrent.DistanceTo(ptLastPoint);
                double midX = (ptCurrent.X + ptLastPoint.X) / 2.0;
                double midY = (ptCurrent.Y + ptLastPoint.Y) / 2.0;
                double midZ = (ptCurrent.Z + ptLastPoint.Z) / 2.0;
                GePoint3d ptHandAndKickStart = new GePoint3d(midX, midY, midZ);

                GeDirection3d dirHandandKickOrtho = new GeDirection3d(ptCurrent - ptLastPoint);

                // The side length is handed to the creator on every pass, ahead of the rail call
                // on the OK branch.
                m_platformCreator.FloorplateSide_len = HandAndKickLength;
                // With two earlier vertices the corner at the last vertex is measured: v1 runs to
                // the new point, v2 back to the vertex before, dir1 is the normal from v2 × v1 and
                // dir2 the new segment's direction. Example: previous (0,0,0), last (10,0,0) and
                // current (10,5,0) give v1 (0,5,0), v2 (-10,0,0), dir1 along -Z and a right angle
                // for BeginCrossAngle.
                if (m_platformCreator.PointCount > 1)
                {
                    ptLastLastPoint = m_platformCreator.GetLastLastPoint();
                    GeVector3d v1 = new GeVector3d((GeXYZ)(ptCurrent - ptLastPoint));
                    GeVector3d v2 = new GeVector3d((GeXYZ)(ptLastLastPoint - ptLastPoint));

                    dir1 = new GeDirection3d(v2.Crossed(v1));
                    dir2 = new GeDirection3d(v1);
                    m_platformCreator.BeginCrossAngle = v1.AngleTo(v2);
                }
                if (ppr.Status == PromptStatus.OK)
                {
                    PointList.Add(ptCurrent);
                    m_platformCreator.AddPoint(ptCurrent);

                    if (IsNeedHandAndKick)
                    {
                        // The rail and kick plate are centred on the segment midpoint along the
                        // segment direction, with end caps taken from the E and B flags.
                        m_platformCreator.CreatHandAndKick(ptHandAndKickStart, dirHandandKickOrtho, m_platformCreator.isNeedEnd, m_platformCreator.isNeedBegin);

                        // No connector is built at a corner where the new segment starts with a
                        // cap (B), before the third vertex, or after a segment whose connector was
                        // switched off.
                        if (!m_platformCreator.isNeedBegin)
                        {
                            if (IsNeedConn && m_platformCreator.PointCount > 2)
                            {
                                m_platformCreator.CreatRectConnCtor(dir2, dir1);
                            }
                        }
                        // A segment capped at both ends leaves the next corner without a
                        // connector; a segment skipped with Y does the same through the else
                        // branch.
                        IsNeedConn = true;
                        if (m_platformCreator.isNeedBegin && m_platformCreator.isNeedEnd)
                        {
                            IsNeedConn = false;
                        }
                    }
                    else
                    {
                        IsNeedConn = false;
                    }
                    // Y, B and E each apply to one segment only, so they are cleared after every
                    // accepted point.
                    IsNeedHandAndKick = true;
                    m_platformCreator.isNeedBegin = false;
                    m_platformCreator.isNeedEnd = false;
                }
                else if (ppr.Status == PromptStatus.Keyword)
                {
                    if (ppr.StringResult.ToUpper() == "Z")
                    {
                        // Z undoes the last vertex together with the last rail and kick plate, and
                        // drops the matching PointList entry when there is one.
                        m_platformCreator.RemoveLastPoint();
                        m_platformCreator.RemoveLastHandAndKick();
                        if (PointList.Count > 0)
                        {
                            PointList.RemoveAt(PointList.Count - 1);
                        }
                    }
                    else if (ppr.StringResult.ToUpper() == "Y")
                    {
                        IsNeedHandAndKick = false;
                    }
                    else if (ppr.StringResult.ToUpper() == "B")
                    {
                        m_platformCreator.isNeedBegin = true;
                    }
                    else if (ppr.StringResult.ToUpper() == "E")
                    {
                        m_platformCreator.isNeedEnd = true;
                    }
                    else if (ppr.StringResult.ToUpper() == "C")
                    {
                        // With more than two vertices, closing adds the last-to-first segment: its
                        // midpoint averages the first and last points and its direction runs from
                        // last to first, e.g. first (0,0,0) and last (0,6,0) give midpoint
                        // (0,3,0), direction -Y and side length 6. Head and tail are joined before
                        // the uncapped rail is built, and the platform is saved whether or not
                        // this segment was added.
                        if (PointList.Count > 2)
                        {
                            GePoint3d HandAndKickInsertPoint = new GePoint3d((GeXYZ)((PointList[0] + PointList[PointList.Count - 1].ToVector()) / 2));
                            GeDirection3d HandAndKickOrtho1 = new GeDirection3d(PointList[0] - PointList[PointList.Count - 1]);
                            m_platformCreator.FloorplateSide_len = PointList[0].DistanceTo(PointList[PointList.Count - 1]);
                            m_platformCreator.AutoConnHeadTail();
                            m_platformCreator.CreatHandAndKick(HandAndKickInsertPoint, HandAndKickOrtho1, false, false);
                        }
                        m_platformCreator.Save(m_owner);
                        return;
                    }
                    else if (ppr.StringResult.ToUpper() == "")
                    {
                        break;
                    }
                }
                else
                {
                    // Any other status, including cancel, leaves the loop for the handling below.
                    break;
                }
            }
            // After the loop, a keyword exit saves only with three or more points; a cancel
            // deletes the platform when there are two or fewer points and saves it otherwise.
            // Other statuses return without either.
            if (ppr.Status == PromptStatus.Keyword)
            {
                if (PointList.Count > 2)
                {
                    m_platformCreator.Save(m_owner);
                }
                return;
            }
            else if (ppr.Status == PromptStatus.Cancel)
            {
                //没创建平台
                if (PointList.Count <= 2)
                {
                    m_platformCreator.DeleteStruct(m_owner);
                }
                //已创建平台
                if (PointList.Count > 2)
                {
                    m_platformCreator.Save(m_owner);
                    return;
                }
            }

        }
        //圆形平台
        private void CreatCirclePlatform(GePoint3d firstPoint)
        {
            // Builds a full or partial ring from a center, a start direction that may not be
            // exactly +Z, inner and outer radii and a sweep angle, then rail options. All three
            // rails start enabled, and the keyword loop can switch them off.
            bool IsNeedInsideHandRail = true;
            bool IsNeedLeftHandRail = true;
            bool IsNeedRightHandRail = true;
            PromptPointOptions PtPo1 = new PromptPointOptions("\n请输入圆心坐标:");
            PromptPointResult PtPr1 = null;
            PtPo1.UseDashedLine = true;
            PtPr1 = Editor.GetPoint(PtPo1);
            if (PtPr1.Status == PromptStatus.Cancel)
            {
                m_platformCreator.DeleteStruct(m_owner);
                return;
            }
            GePoint3d CirclePlateCenter = PtPr1.Value;

            PromptDirectionOptions PtDo2;
            PromptDirectionResult PtDr2;
            // Asks again while the answer equals DZ; any non-OK status leaves the loop, and a
            // cancel is handled right after it.
            while (true)
            {
                PtDo2 = new PromptDirectionOptions("\n请输入平台非Z轴方向(圆心至起点的连线):");
                PtDo2.BasePoint = PtPr1.Value;
                PtDr2 = null;
                PtDr2 = Editor.GetDirection(PtDo2);
                if (PtDr2.Status != PromptStatus.OK)
                    break;
                if (PtDr2.Value != GeDirection3d.DZ)
                {
                    break;
                }
                MessageBox.Show("平台不能为Z方向！");
                PtDr2 = null;
            }

            if (PtDr2.Status == PromptStatus.Cancel)
            {
                m_platformCreator.DeleteStruct(m_owner);
                return;
            }
            GeDirection3d CirclePlatOrthoDir = PtDr2.Value;

            PromptDistanceOptions PtDo3 = new PromptDistanceOptions("\n请输入内半径:");
            PromptDoubleResult PtDr3 = null;
            // The radius and angle prompts default to the creator's current values, and each
            // answer is stored back on the creator.
            PtDo3.DefaultValue = m_platformCreator.CirclePlatRinside;
            PtDo3.AllowArbitraryInput = true;
            PtDr3 = Editor.GetDistance(PtDo3);
            if (PtDr3.Status == PromptStatus.Cancel)
            {
                m_platformCreator.DeleteStruct(m_owner);
                return;
            }
            m_platformCreator.CirclePlatRinside = PtDr3.Value;

            PromptDistanceOptions PtDo4 = new PromptDistanceOptions("\n请输入外半径:");
            PtDo4.DefaultValue = m_platformCreator.CirclePlatRoutside;
            PromptDoubleResult PtDr4 = null;
            PtDo4.AllowArbitraryInput = true;
            PtDr4 = Editor.GetDistance(PtDo4);
            if (PtDr4.Status == PromptStatus.Cancel)
            {
                m_platformCreator.DeleteStruct(m_owner);
                return;
            }
            m_platformCreator.CirclePlatRoutside = PtDr4.Value;

            PromptDoubleOptions PtDo5 = new PromptDoubleOptions("\n请输入角度:");
            PtDo5.DefaultValue = m_platformCreator.CirclePlatAngle;
            PromptDoubleResult PtDr5 = null;
            PtDo5.AllowArbitraryInput = true;
            PtDr5 = Editor.GetDouble(PtDo5);
            // The angle answer is stored on the creator before its status is checked.
            m_platformCreator.CirclePlatAngle = PtDr5.Value;
            if (PtDr5.Status == PromptStatus.Cancel)
            {
                m_platformCreator.DeleteStruct(m_owner);
                return;
            }
            PromptKeywordOptions PtKo1 = new PromptKeywordOptions(string.Empty);
            PtKo1.AllowArbitraryInput = true;
            PtKo1.Keywords.Add("Y");
            PtKo1.Keywords.Add("U");
            PtKo1.Keywords.Add("D");

            PromptResult PtKr = null;
            string keyword;

            // Repeats until an empty keyword. Only an angle exactly equal to 360 counts as a full
            // ring: both side rails are turned off and only Y is offered, while 359.9 keeps the U
            // and D options.
            do
            {
                if (m_platformCreator.CirclePlatAngle == 360)
                {
                    IsNeedRightHandRail = false;
                    IsNeedLeftHandRail = false;
                    PtKo1.Message = "\n增加内圈栏杆(Y)";
                }
                else
                {
                    PtKo1.Message = "\n[增加内圈栏杆(Y)/去除左侧栏杆(U)/去除右侧栏杆(D)]:";
                }
                PtKr = Editor.GetKeywords(PtKo1);
                if (PtKr.Status == PromptStatus.Cancel)
                {
                    m_platformCreator.DeleteStruct(m_owner);
                    return;
                }
                keyword = PtKr.StringResult.ToUpper();

                if (keyword == "Y")
                {
                    // Y switches the inner ring rail flag off, unlike the option text; for a full
                    // ring it builds at once and returns.
                    IsNeedInsideHandRail = false;
                    if (m_platformCreator.CirclePlatAngle == 360)
                    {
                        m_platformCreator.CreatCirclePlat(CirclePlateCenter, CirclePlatOrthoDir, IsNeedInsideHandRail, IsNeedLeftHandRail, IsNeedRightHandRail); ;
                        m_platformCreator.Dispose();
                        return;
                    }
                    // For a partial ring, continue re-tests the loop condition with "Y", so the
                    // prompt appears again.
                    continue;
                }
                else if (m_platformCreator.CirclePlatAngle != 360)
                {
                    // U and D are acted on only for a partial ring; on a full ring they change
                    // nothing and the prompt repeats.
                    if (keyword == "U")
                    {
                        IsNeedLeftHandRail = false;
                    }
                    else if (keyword == "D")
                    {
                        IsNeedRightHandRail = false;
                    }
                }
            } while (keyword != "");
            // Reached on an empty keyword; builds with the collected flags and disposes the
            // creator.
            m_platformCreator.CreatCirclePlat(CirclePlateCenter, CirclePlatOrthoDir, IsNeedInsideHandRail, IsNeedLeftHandRail, IsNeedRightHandRail);
            m_platformCreator.Dispose();
        }
        //多边形平台
        private void CreatMultiSidePlatform(GePoint3d firstPoint)
        {
            // Builds a regular polygon platform from a side count, a center, a direction and inner
            // and outer radii; unlike the circle builder it asks for no rail options and does not
            // reject a Z direction.
            GePoint3d Center = GePoint3d.Origin;
            GeDirection3d Dir = GeDirection3d.DOrigin;
            PromptDoubleOptions PdoEdge = new PromptDoubleOptions("\n请输入平台边数:");
            // The side count is read as a double and stored as it is, with the creator's current
            // value as the default.
            PdoEdge.DefaultValue = m_platformCreator.SideNumber;
            PromptDoubleResult PdrEdge = null;
            PdoEdge.AllowArbitraryInput = true;
            PdrEdge = Editor.GetDouble(PdoEdge);
            if (PdrEdge.Status == PromptStatus.Cancel)
            {
                m_platformCreator.DeleteStruct(m_owner);
                return;
            }
            m_platformCreator.SideNumber = PdrEdge.Value;

            PromptPointOptions PtPo1 = new PromptPointOptions("\n请输入圆心坐标:");
            PromptPointResult PtPr1 = null;
            PtPo1.UseDashedLine = true;
            PtPr1 = Editor.GetPoint(PtPo1);

            if (PtPr1.Status == PromptStatus.Cancel)
            {
                m_platformCreator.DeleteStruct(m_owner);
                return;
            }
            Center = PtPr1.Value;
            PromptDirectionOptions PtDo2 = new PromptDirectionOptions("\n请输入平台方向:");
            PtDo2.BasePoint = PtPr1.Value;
            PromptDirectionResult PdrDir = null;
            PdrDir = Editor.GetDirection(PtDo2);
            if (PdrDir.Status == PromptStatus.Cancel)
            {
                m_platformCreator.DeleteStruct(m_owner);
                return;
            }
            Dir = PdrDir.Value;

            PromptDistanceOptions PtDo3 = new PromptDistanceOptions("\n请输入内半径:");
            // The radii reuse CirclePlatRinside and CirclePlatRoutside, the same creator
            // properties the circle builder uses.
            PtDo3.DefaultValue = m_platformCreator.CirclePlatRinside;
            PromptDoubleResult PdrDistIn = null;
            PtDo3.AllowArbitraryInput = true;
            PdrDistIn = Editor.GetDistance(PtDo3);
            if (PdrDistIn.Status == PromptStatus.Cancel)
            {
                m_platformCreator.DeleteStruct(m_owner);
                return;
            }
            m_platformCreator.CirclePlatRinside = PdrDistIn.Value;
            PromptDistanceOptions PtDo4 = new PromptDistanceOptions("\n请输入外半径:");
            PtDo4.DefaultValue = m_platformCreator.CirclePlatRoutside;
            PromptDoubleResult PdrDistOut = null;
            PtDo4.AllowArbitraryInput = true;
            PdrDistOut = Editor.GetDistance(PtDo4);
            if (PdrDistOut.Status == PromptStatus.Cancel)
            {
                m_platformCreator.DeleteStruct(m_owner);
                return;
            }
            m_platformCreator.CirclePlatRoutside = PdrDistOut.Value;

            // Reached only when none of the prompts was cancelled.
            m_platformCreator.CreatMultiSidePlat(Center, Dir);
        }
    }
}
