/*
 * Interactive editing of platform structures: Start repeatedly asks for a node object, and
 * ModifyPlat then reads a keyword that opens a gap in a straight or curved handrail, removes the
 * handrail's sub-structure, or cuts a hole in the floor. ModifyPlat stores the pick and its typed
 * cast in fields (m_obj, m_Cyl, m_Ctor) before calling an operation, and the operation methods
 * read those fields, so that order must be kept. The opening operations take two picked points,
 * derive their midpoint and distance, attach new GTNDesCylinder nodes under matching rail and kick
 * plate primitives through CommonTransInterface, and redraw. iCommandCount counts completed
 * operations for Undo.
 */
using System;
using System.Windows.Forms;

using Pelretec.Design.Primitives;
using Pelretec.Design.StructDomain;
using Pelretec.Design.StructureTransaction.PanelsPlates;

using Pelretec.FrameWork;

using Pelretec.CommonTransaction;

using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;


namespace Pelretec.StructureTransaction.AslModeller
{
    class PlatModifyTransaction
    {
        /// <summary>
        /// Editor used for every prompt in the session.
        /// </summary>
        private readonly IEditor Editor;
        /// <summary>
        /// Target for Show after each change, so edits appear on screen.
        /// </summary>
        private readonly IGraphicSpace graphicSpace;

        /// <summary>
        /// Incremented by the operation methods and decremented by Undo, which does nothing while
        /// it is zero.
        /// </summary>
        private int iCommandCount;

        // 各个实例化构件
        private GTDesCircularTorus m_Ctor;
        /// <summary>
        /// Set by ModifyPlat just before OpenRectHandrail, which reads its Owner, Diameter, Height,
        /// Pos and transform.
        /// </summary>
        private GTDesCylinder m_Cyl;
        /// <summary>
        /// Assigned inside ModifyRectOrPyrm for each rectangular torus it visits.
        /// </summary>
        private GTDesRectangularTorus m_Rtor;
        private GTDesPyramid m_Pyrm;

        // 被修改的对象
        private NodeObject m_obj;
        /// <summary>
        /// Undo reaches the command manager and redraws through this structure.
        /// </summary>
        private Struct m_stru;

        public PlatModifyTransaction()
        {
            // The editor and graphic space are taken from the document that is current when the
            // object is built; a later document switch is not followed.
            this.Editor = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor;
            this.graphicSpace = this.Editor.Document.GraphicSpace;
        }

        public void Start()
        {
            try
            {
                // Each pass edits one picked object; a cancelled or non-NodeObject pick returns
                // null and ends the session.
                m_obj = SelectEntity();
                while (m_obj != null)
                {
                    ModifyPlat();
                    m_obj = SelectEntity();
                }
            }
            catch (Exception ex)
            {
                // The try wraps the whole loop, so any exception, including the hole failure
                // thrown by ModifyRectOrPyrm, shows its message and ends the session instead of
                // returning to selection.
                MessageBox.Show(ex.Message);
            }
        }

        // 进行修改的实体选择
        NodeObject SelectEntity()
        {
            PromptEntityResult result = Editor.GetEntity("\n请选择对象:");
            if (result.Status == PromptStatus.OK)
            {
                // The as cast yields null for picks that are not NodeObject, which Start treats
                // like a cancel.
                return result.PickObject as NodeObject;
            }

            return null;
        }

        // 修改操作选择
        void ModifyPlat()
        {
            // Keywords are offered on a point prompt, so the user can either type a keyword or
            // pick a point to move on to the next object.
            PromptPointOptions ppo = new PromptPointOptions("\n[栏杆开口(O)/删除栏杆(D)/平台开洞(H)]:");
            ppo.Keywords.Add("O");
            ppo.Keywords.Add("D");
            ppo.Keywords.Add("H");
            // Each keyword runs its operation and then prompts again. A picked point returns to
            // object selection, and an unknown keyword or any other result leaves the loop.
            while (true)
            {
                PromptPointResult ppr = Editor.GetPoint(ppo);
                if (ppr.Status == PromptStatus.Keyword)
                {
                    // Upper-casing makes "o", "d" and "h" behave like their capitals.
                    string command = ppr.StringResult.ToUpper();
                    // 栏杆开口
                    if (command == "O")
                    {
                        // If the picked object is neither type, "O" does nothing and the prompt
                        // repeats.
                        if (m_obj is GTDesCylinder)
                        {
                            // 删除已选栏杆构件，生成新栏杆
                            m_Cyl = m_obj as GTDesCylinder;
                            OpenRectHandrail();
                        }
                        else if (m_obj is GTDesCircularTorus)
                        {
                            m_Ctor = m_obj as GTDesCircularTorus;
                            OpenRoundHandrail();
                        }
                    }
                    // 删除栏杆
                    else if (command == "D")
                    {
                        // Deletion is offered only for rail primitives, but DeleteHandrail removes
                        // their whole owning sub-structure.
                        if (m_obj is GTDesCylinder || m_obj is GTDesCircularTorus)
                        {
                            DeleteHandrail();
                        }
                    }
                    else if (command == "H")
                    {
                        // "H" does not check the picked object's type; it works from the picked
                        // object's owning structure.
                        ModifyRectOrPyrm();
                    }
                    else
                    {
                        break;
                    }
                }
                else if (ppr.Status == PromptStatus.OK)
                {
                    return;
                }
                else
                {
                    break;
                }
            }
        }

        #region 栏杆开口
        /// <summary>
        /// Opens a gap in a straight handrail between two picked points by adding cylinders under a
        /// sibling rail, under a kick plate box, and under the picked rail itself.
        /// </summary>
        void OpenRectHandrail()
        {
            // The sibling scans below look only inside this SubStruct.
            SubStruct sub = m_Cyl.Owner as SubStruct;
            GTDesCylinder cyl = null;
            GTDesBox box = null;



            // 获取开口第一个点
            PromptPointOptions p1ppo = new PromptPointOptions("\n请输入第一个点:");
            PromptPointResult p1ppr = Editor.GetPoint(p1ppo);
            p1ppo.UseDashedLine = true;

            // If the first point is not OK nothing is built, yet the counter at the end still
            // increments.
            if (p1ppr.Status == PromptStatus.OK)
            {
                GePoint3d pt1 = p1ppr.Value;
                // 获取开口第二个点
                PromptPointOptions p2ppo = new PromptPointOptions("\n请输入第二个点:");
                PromptPointResult p2ppr = Editor.GetPoint(p2ppo);
                if (p2ppr.Status == PromptStatus.OK)
                {
                    GePoint3d pt2 = p2ppr.Value;
                    // 第一个点和第二个点的中心
                    GePoint3d midPt = new GePoint3d((GeXYZ)((pt1 + pt2.ToVector()) / 2.0));
                    // 开口矩的长度
                    double rectLen = pt2.DistanceTo(pt1);

                    // 添加栏杆
                    GTNDesCylinder hCyl = new GTNDesCylinder();
                    // With a rail diameter of 30 and rectLen 1000, this gives diameter 90 and
                    // height 995.
                    hCyl.Diameter = 3.0 * m_Cyl.Diameter;
                    hCyl.Height = rectLen - 5.0;

                    #region 是此栏杆上 添加竖直栏杆

                    foreach (NodeObject nodeObj in sub.SubObjects)
                    {
                        if (nodeObj is GTDesCylinder)
                        {
                            cyl = nodeObj as GTDesCylinder;
                            // 判定是否是圆柱栏杆
                            // 判定是否是此平台上原有圆栏杆
                            if (!object.ReferenceEquals(cyl, m_Cyl) && cyl.Height == m_Cyl.Height)
                            {
                                if (cyl.Pos.X == m_Cyl.Pos.X)
                                {
                                    if (cyl.Pos.Y == m_Cyl.Pos.Y)
                                    {
                                        GeVector3d vec = new GeVector3d(0, 0, ASLDefaultDatas.Instance.HC);
                                        // The new cylinder is shifted by HC up or down toward that
                                        // rail; if both Z values are equal, Pos is not set here.
                                        if (cyl.Pos.Z > m_Cyl.Pos.Z)
                                        {
                                            hCyl.Pos = midPt + vec;
                                        }
                                        else if (cyl.Pos.Z < m_Cyl.Pos.Z)
                                        {
                                            hCyl.Pos = midPt - vec;
                                        }

                                        GeTransformation3d t = cyl.GetTransform();
                                        // Applying the inverse of the parent's transform expresses
                                        // the world placement in the parent's own frame before
                                        // attaching it as a child.
                                        hCyl.TransformBy(t.Inverted());
                                        hCyl.DirY = GeDirection3d.DX;
                                        hCyl.DirZ = GeDirection3d.DZ;
                                        CommonTransInterface.CreateNodeToParent(hCyl, cyl, true);
                                        // Only the first matching rail receives a cylinder.
                                        break;
                                    }
                                }
                            }

                        }

                    }
                    #endregion

                    #region 是此栏杆上 踢脚板 上添加竖直栏杆
                    foreach (NodeObject nodeObj in sub.SubObjects)
                    {
                        if (nodeObj is GTDesBox)
                        {
                            box = nodeObj as GTDesBox;

                            // 判断是否踢脚板
                            if (box.Zlength > 80)
                            {
                                // 添加踢脚板上的栏杆
                                GTNDesCylinder hKT = new GTNDesCylinder();
                                hKT.Height = 3.0 * PlatformCreator.Instance.KickPlateDepth;
                                // With rectLen 1000 this gives diameter 750, and the height is
                                // three kick plate depths.
                                hKT.Diameter = rectLen - 250.0;

                                #region 竖直栏杆方向判定

                                GeVector3d vec1 = new GeVector3d();
                                // Say HC is 500: a rail 450 above the box gets offset -500, one
                                // 1000 above gets -1000, and one 1200 or more above gets the zero
                                // vector.
                                if (m_Cyl.Pos.Z - box.Pos.Z < (ASLDefaultDatas.Instance.HC + 100))
                                {
                                    vec1 = new GeVector3d(0, 0, -ASLDefaultDatas.Instance.HC);
                                }
                                else if (m_Cyl.Pos.Z - box.Pos.Z < 2.0 * ASLDefaultDatas.Instance.HC + 100)
                                {
                                    vec1 = new GeVector3d(0, 0, -2.0 * ASLDefaultDatas.Instance.HC);
                                }
                                #endregion

                                hKT.Pos = midPt + vec1;

                                GeTransformation3d t = box.GetTransform();
                                hKT.TransformBy(t.Inverted());
                                hKT.Pos = hKT.Pos;
                                CommonTransInterface.CreateNodeToParent(hKT, box, true);
                                break;

                            }
                        }

                    }

                    #endregion

                    #region 删除栏杆、生成新栏杆
                    // 添加栏杆
                    hCyl = new GTNDesCylinder();
                    hCyl.Diameter = 3.0 * m_Cyl.Diameter;
                    hCyl.Height = rectLen - 5.0;
         

                    hCyl.Pos = midPt;

                    GeTransformation3d t1 = m_Cyl.GetTransform();
                    hCyl.TransformBy(t1.Inverted());
                    hCyl.DirY = GeDirection3d.DX;
                    hCyl.DirZ = GeDirection3d.DZ;

                    CommonTransInterface.CreateNodeToParent(hCyl, m_Cyl, true);
                    // Redraws only the sub-structure, which holds all three parents edited above.
                    sub.Show(graphicSpace);

                    #endregion
                }
                else if (p2ppr.Status == PromptStatus.Error)
                {
                    return;
                }
            }

            iCommandCount++;
        }

        /// <summary>
        /// 删除栏杆
        /// </summary>
        void DeleteHandrail()
        {
            // Deletes the whole SubStruct that owns the picked rail, together with any siblings it
            // holds, from its Struct.
            SubStruct sub = m_obj.Owner as SubStruct;
            Struct st = sub.Owner as Struct;
            CommonTransInterface.DeleteNodeFromParent(sub, st, true);
            st.Show(graphicSpace);
            iCommandCount++;
        }

        /// <summary>
        /// 平台开口
        /// </summary>
        void ModifyRectOrPyrm()
        {
            // 底板的marini梯或检修孔
            SubStruct sub = m_obj.Owner as SubStruct;
            Struct st = sub.Owner as Struct;
            // Requires the structure to have at least one child, since the last child is read by
            // index.
            int index = st.SubObjects.Count;

            // 选室外楼梯生成尾板
            if (st.SubObjects[index - 1] is Pane)
            {
                // When the last child is a Pane, the work is handed to ModifyPaneTrans instead of
                // cutting holes here.
                ModifyPaneTrans transaction = new ModifyPaneTrans();
                transaction.Start();
            }
            else
            {
                foreach (NodeObject nodeStruct in st.SubObjects)
                {
                    // Each direct child is cast to SubStruct and its members are scanned.
                    SubStruct tmp = nodeStruct as SubStruct;

                    foreach (NodeObject nodeObj in tmp.SubObjects)
                    {
                        if (nodeObj is GTDesRectangularTorus)
                        {
                            // 指定圆环中心点和半径，并开孔
                            PromptPointOptions ppo = new PromptPointOptions("\n指定圆心:");
                            // The user is prompted once for each rectangular torus found, so
                            // several tori mean several centre and radius prompts.
                            PromptPointResult ppr = Editor.GetPoint(ppo);
                            if (ppr.Status == PromptStatus.OK)
                            {
                                GePoint3d p1 = ppr.Value;

                                // 请求半径
                                PromptDistanceOptions pdo = new PromptDistanceOptions("\n请输入半径:");
                                PromptDoubleResult pdr = Editor.GetDistance(pdo);
                                if (pdr.Status == PromptStatus.OK)
                                {
                                    // A radius of 1.0 or less is skipped without a message.
                                    if (pdr.Value > 1.0)
                                    {
                                        double r = pdr.Value;

                                        GTNDesCylinder cyl = new GTNDesCylinder();
                                        // Example: radius 300 gives a cylinder diameter of 600.
                                        cyl.Diameter = 2.0 * r;

                                        m_Rtor = nodeObj as GTDesRectangularTorus;
                                        // 排除检修孔上的开口
                                        if(m_Rtor.Height == PlatformCreator.Instance.FloorThic)
                                        {
                                            // The height is five times the floor thickness, e.g.
                                            // 10 gives 50.
                                            cyl.Height = m_Rtor.Height * 5.0;
                                            cyl.Pos = p1;

                                            GeTransformation3d t = m_Rtor.GetTransform();
                                            cyl.TransformBy(t.Inverted());

                                            if (CommonTransInterface.CreateNodeToParent(cyl, m_Rtor, true))
                                            {
                                                st.Show(graphicSpace);
                                            }
                                            else
                                            {
                                                // Thrown to Start, which shows it and ends the
                                                // session.
                                                throw new Exception("开洞失败");
                                            }

                                        }
                                        

                                    }

                                }
                            }

                        }
                    }

                }
            }
            // Incremented even when no hole was cut or the work was handed to ModifyPaneTrans.
            iCommandCount++;
        }

        /// <summary>
        /// Reverts one command through the module's command manager, redraws, and lowers the
        /// counter.
        /// </summary>
        void Undo()
        {
            if (iCommandCount > 0)
            {
                m_stru.GetModule().CommandManager.Undo();
                m_stru.Show(graphicSpace);
                iCommandCount--;
            }
        }
        #endregion

        #region (圆栏杆)栏杆开口
        /// <summary>
        /// Curved-rail counterpart of OpenRectHandrail: builds sibling, kick plate and own-rail
        /// cylinders from two picked points, with sizes taken from the torus's radii.
        /// </summary>
        void OpenRoundHandrail()
        {
            SubStruct sub = m_Ctor.Owner as SubStruct;
            Struct st = sub.Owner as Struct;

            // 获取开口第一个点
            PromptPointOptions p1ppo = new PromptPointOptions("\n请输入第一个点:");
            PromptPointResult p1ppr = Editor.GetPoint(p1ppo);
            p1ppo.UseDashedLine = true;

            if (p1ppr.Status == PromptStatus.OK)
            {
                GePoint3d pt1 = p1ppr.Value;
                // 获取开口第二个点
                PromptPointOptions p2ppo = new PromptPointOptions("\n请输入第二个点:");
                PromptPointResult p2ppr = Editor.GetPoint(p2ppo);
                if (p2ppr.Status == PromptStatus.OK)
                {
                    GePoint3d pt2 = p2ppr.Value;
                    // 第一个点和第二个点的中心
                    GePoint3d midPt = new GePoint3d((pt1.X + pt2.X) / 2.0, (pt1.Y + pt2.Y) / 2.0, (pt1.Z + pt2.Z) / 2.0);
                    // 开口矩的长度
                    double rectLen = pt2.DistanceTo(pt1);

                    // 添加栏杆
                    GTNDesCylinder hCyl = new GTNDesCylinder();
                    hCyl.Diameter = rectLen - 5.0;
                    // Example: Routside 520 and Rinside 500 give height 60, and with rectLen 1000
                    // the diameter is 995.
                    hCyl.Height = 3.0 * (m_Ctor.Routside - m_Ctor.Rinside);

                    #region 是此栏杆上 添加竖直栏杆

                    foreach (NodeObject nodeObj in sub.SubObjects)
                    {
                        if (nodeObj is GTDesCircularTorus)
                        {
                            GTDesCircularTorus cyl = nodeObj as GTDesCircularTorus;
                            // 判定是否是圆柱栏杆
                            // 判定是否是此平台上原有圆栏杆
                            if (!object.ReferenceEquals(cyl, m_Ctor) && cyl.Angle == m_Ctor.Angle)
                            {
                                hCyl.Pos = midPt;
                                GeVector3d vec = new GeVector3d(0, 0, ASLDefaultDatas.Instance.HC);
                                if (cyl.Pos.Z > m_Ctor.Pos.Z)
                                {
                                    hCyl.Pos = hCyl.Pos + vec;
                                }
                                else if (cyl.Pos.Z < m_Ctor.Pos.Z)
                                {
                                    hCyl.Pos = hCyl.Pos - vec;
                                }
                                GeTransformation3d t = cyl.GetTransform();
                                hCyl.TransformBy(t.Inverted());
                                // Orientation is copied from the picked ring rather than fixed to
                                // the X and Z axes.
                                hCyl.DirY = m_Ctor.DirY;
                                hCyl.DirZ = m_Ctor.DirZ;
                                CommonTransInterface.CreateNodeToParent(hCyl, cyl, true);
                                break;
                            }
                        }

                    }
                    #endregion

                    #region 是此栏杆上 踢脚板上添加竖直栏杆
                    // This scan covers every SubStruct in the whole Struct, not only the rail's
                    // own, and reassigns sub as it goes.
                    foreach (NodeObject nodeStruct in st.SubObjects)
                    {
                        sub = nodeStruct as SubStruct;

                        foreach (NodeObject nodeObj in sub.SubObjects)
                        {
                            if (nodeObj is GTDesRectangularTorus)
                            {
                                GTDesRectangularTorus rTor = nodeObj as GTDesRectangularTorus;

                                // Tolerance on the radius difference: rail inset plus rail
                                // diameter plus kick plate thickness plus 50.
                                double tem = PlatformCreator.Instance.HandInsFromEdge + PlatformCreator.Instance.Hand_Diameter + PlatformCreator.Instance.KickPlateThick + 50.0;

                                // 添加踢脚板上的栏杆
                                if (((rTor.Routside - rTor.Rinside) < 100) && (Math.Abs(rTor.Routside - m_Ctor.Routside) < tem))
                                {
                                    GTNDesCylinder hKT = new GTNDesCylinder();
                                    hKT.Diameter = rectLen - 250.0;
                                    hKT.Height = 6.0 * (m_Ctor.Routside - m_Ctor.Rinside);

                                    #region 竖直栏杆方向判定
                                    GeVector3d vec1 = new GeVector3d();
                                    if (m_Ctor.Pos.Z - rTor.Pos.Z < (ASLDefaultDatas.Instance.HC + 100.0))
                                    {
                                        // Besides the HC or 2·HC drop, the offset moves X by HI
                                        // minus 65; beyond 2·HC+100 the zero vector is used.
                                        vec1 = new GeVector3d(ASLDefaultDatas.Instance.HI - 65.0, 0, -ASLDefaultDatas.Instance.HC);
                                    }
                                    else if (m_Ctor.Pos.Z - rTor.Pos.Z < 2.0 * ASLDefaultDatas.Instance.HC + 100)
                                    {
                                        vec1 = new GeVector3d(ASLDefaultDatas.Instance.HI - 65.0, 0, -2.0 * ASLDefaultDatas.Instance.HC);
                                    }
       
                                    #endregion

                                    hKT.Pos = midPt + vec1;

                                    GeTransformation3d t = rTor.GetTransform();
                                    hKT.TransformBy(t.Inverted());
                                    CommonTransInterface.CreateNodeToParent(hKT, rTor, true);
                                    // The break leaves only the inner loop, so each SubStruct can
                                    // receive one kick plate cylinder.
                                    break;
                                }
                            }
                        }
                    }
                    #endregion

                    #region 删除圆栏杆、生成新矩形栏杆
                    // 添加栏杆
                    hCyl = new GTNDesCylinder();
                    hCyl.Diameter = rectLen - 5;
                    hCyl.Height = 3.0 * (m_Ctor.Routside - m_Ctor.Rinside);

                    hCyl.Pos = midPt;

                    GeTransformation3d t1 = m_Ctor.GetTransform();
                    hCyl.TransformBy(t1.Inverted());
                    hCyl.DirY = m_Ctor.DirY;
                    hCyl.DirZ = m_Ctor.DirZ;

                    CommonTransInterface.CreateNodeToParent(hCyl, m_Ctor, true);
                    // Redraws the whole Struct, because the kick plate scan may have changed
                    // several sub-structures.
                    st.Show(graphicSpace);

                    #endregion
                }
                else if (p2ppr.Status == PromptStatus.Error)
                {
                    // An Error on the second point returns before the counter.
                    return;
                }

                // Inside the first-point branch, so a failed first point is not counted here,
                // unlike OpenRectHandrail.
                iCommandCount++;
            }
        }
        #endregion
    }
}
