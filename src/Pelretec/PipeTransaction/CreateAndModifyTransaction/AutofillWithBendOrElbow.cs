/*
 * Runs an interactive command that inserts a chain of bends or elbows into a pipe branch at points
 * the user picks. Run works on a deep clone of the branch: it asks for bend or elbow, lets the
 * user pick a catalogue component for the current bore, then picks a tube. It then places the
 * first component from the start component's leave point, or from the branch head. In a loop it
 * turns each last component toward the next picked point and adds another, with undo support. Only
 * at the end are the new nodes erased as previews and created in the real branch in one multi-node
 * operation. The single shared instance keeps its fields between runs, so branch and
 * curPipeComponent must be set before each Run.
 */
using System;
using System.Collections.Generic;
using Pelretec.Design;
using Pelretec.Design.Pipe;

using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.CommonTransaction;
using System.Windows.Forms;

namespace Pelretec.PipeTransaction.CreateAndModifyTransaction
{
    /// <summary>
    /// 自动填充弯曲件
    /// </summary>
    public class AutofillWithBendOrElbow
    {
        #region private member variable
        /// <summary>
        /// Branch that receives the final nodes; it is only read until BeginToInsert commits.
        /// </summary>
        private Branch m_curBranch;
        /// <summary>
        /// Working copy that holds the preview components; insert, remove and index lookups during
        /// picking all go through it.
        /// </summary>
        private Branch m_curCloneBranch;
        /// <summary>
        /// Component after which insertion starts; when null, insertion starts at the branch head
        /// port.
        /// </summary>
        private PipeComponent m_curPipeComponent;
        /// <summary>
        /// Catalogue entry picked in the selection dialog; its Id becomes each new component's
        /// Spref.
        /// </summary>
        private Spco m_selSpref;
        /// <summary>
        /// Tube entry chosen by InitTube for the same bore; its Id becomes each new component's
        /// Lstube.
        /// </summary>
        private Spco m_selLstube;

        /// <summary>
        /// Holds PdmsTypeManager.BEND or PdmsTypeManager.ELBO, as set by GetUserInput.
        /// </summary>
        private string m_strComponentType;

        /// <summary>
        /// Distance from the selected component's origin p-point 0 to its arrive p-point. It is
        /// used to offset component placement and to shift the current component back and forth.
        /// </summary>
        private double m_dLengthArr2Base;

        /// <summary>
        /// Components created in this run, in creation order; undo removes entries, and
        /// BeginToInsert commits whatever remains.
        /// </summary>
        private List<NodeObject> m_lstNewNode;
        /// <summary>
        /// Index of the start component in the branch, or -1 for the branch head; undo compares
        /// against it to know when it is back at the first component.
        /// </summary>
        private int m_IndexStart = -1;
        #endregion

        #region constructor
        /// <summary>
        /// Private so that callers go through Instance().
        /// </summary>
        private AutofillWithBendOrElbow()
        { }
        #endregion

        #region singleton
        /// <summary>
        /// Created once at type load; the same object and its fields serve every run.
        /// </summary>
        private static AutofillWithBendOrElbow instance = new AutofillWithBendOrElbow();
        public static AutofillWithBendOrElbow Instance()
        {
            return instance;
        }
        #endregion

        #region property
        /// <summary>
        /// Must be set before Run; Run dereferences it without a null check.
        /// </summary>
        public Branch branch
        {
            set { m_curBranch = value; }
            get { return m_curBranch; }
        }
        /// <summary>
        /// Optional start component; leaving it null starts the chain at the branch head.
        /// </summary>
        public PipeComponent curPipeComponent
        {
            set { m_curPipeComponent = value; }
            get { return m_curPipeComponent; }
        }
        #endregion

        #region public method
        /// <summary>
        /// 运行指令
        /// </summary>
        public void Run()
        {
            // Any exception is shown to the user and logged. Nothing reaches the real branch
            // unless BeginToInsert has got as far as CreateMultiNode.
            try
            {
                //初始化
                this.m_lstNewNode = new List<NodeObject>();
                
                // All previews go into this clone, so cancelling at any prompt leaves the real
                // branch untouched.
                this.m_curCloneBranch = this.m_curBranch.DeepClone() as Branch;
                
                // Sets m_strComponentType, which InitSpco needs for its catalogue query.
                PromptStatus statusType = this.GetUserInput();
                //检测用户输入
                if (statusType != PromptStatus.OK)
                {
                    // Declining the bend or elbow choice ends the command before any dialog opens.
                    return;
                }
                
                //检测是否可以继续进行
                if (!InitSpco())
                {
                    // False when the spec has no candidates for this bore or the dialog was not
                    // confirmed.
                    return;
                }
                
                //开始进行
                InitTube();
                // InitTube must run first because it sets m_IndexStart and m_selLstube, which
                // placement and undo rely on.
                BeginToInsert();
                
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("自动插入出错！\n错误原因：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorManager.Error(ex);
            }
        }
        #endregion

        #region private method
        /// <summary>
        /// Starts from index -1, so a chain at the branch head is inserted at index 0.
        /// </summary>
        private void BeginToInsert()
        {
            int curIndex = -1;
            // The remaining components are asked for only if the first one was placed.
            if (CreateTheFirstComponent(ref curIndex))
            {
                CreateTheLastComponents(ref curIndex);
            }

            // Commits even when nothing was placed; m_lstNewNode is then empty.
            IGraphicSpace graphicSpace = GetCurrentGraphicSpace();
            MultiCreateOperate MultiCreateOperate = new MultiCreateOperate();
            foreach (NodeObject node in this.m_lstNewNode)
            {
                (node as PipeComponent).Erase(graphicSpace);
                // Each preview is erased, then registered for the real branch at its final index
                // in the clone, taken after every insert and undo.
                MultiCreateOperate.Add(node, this.m_curBranch, this.m_curCloneBranch.SubObjects.IndexOf(node));
            }
            CommonTransInterface.CreateMultiNode(MultiCreateOperate);
        }

        /// <summary>
        /// 插入第一个component
        /// </summary>
        /// <param name="curIndex"></param>
        /// <returns></returns>
        private bool CreateTheFirstComponent(ref int curIndex)
        {
            // The chain starts at the start component's leave point and direction, or at the
            // branch head port.
            GePoint3d startPos;
            GeDirection3d startDir;
            if (this.m_curPipeComponent != null)
            {
                startPos = this.m_curPipeComponent.GetLeavePoint().Axis.Location;
                startDir = this.m_curPipeComponent.GetLeavePoint().Axis.Direction;
                // Becomes the insert position minus one, e.g. a start component at index 3 makes
                // the first new component go in at 4.
                curIndex = this.m_curBranch.SubObjects.IndexOf(this.m_curPipeComponent);
            }
            else
            {
                startPos = this.m_curBranch.GetBranchHeadPort().Axis.Location;
                startDir = this.m_curBranch.GetBranchHeadPort().Axis.Direction;
            }

            string type = ClassRelationManager.Instance.GetNameByType(this.m_strComponentType);
            // C (connect), D and T are resolved into a point by GetPoint; any failure there comes
            // back as Cancel.
            PromptPointOptions options = new PromptPointOptions("\n请指定第一个" + type + "的位置 或[连接(C)/定向移动(D)/投影(T)/退出Esc]");
            options.Keywords.Add("C");
            options.Keywords.Add("D");
            options.Keywords.Add("T");
            options.BasePoint = startPos;
            options.BaseDirection = startDir;
            options.UseBasePoint = true;
            options.UseDashedLine = true;
            // Base point and direction feed the dashed rubber band and the D and T keywords.
            PromptPointResult result = this.GetPoint(options);
            // Cancel at the first prompt ends the command without placing anything.
            if (result.Status != PromptStatus.OK)
                return false;
            
            
            GePoint3d basePos = result.Value;
            // Equality means Connect was chosen, since C returns the base point unchanged, or the
            // start itself was picked. The component is then pushed m_dLengthArr2Base along
            // startDir so that it butts against the start.
            if (basePos == startPos)
            {
                //方向移动
                GeVector3d totalVec = new GeVector3d(startDir);
                basePos = startPos + totalVec.Normalized() * m_dLengthArr2Base;
            }

            // curIndex is incremented before the call, so the caller's index now points at the new
            // component.
            return CreateComponent(startDir, startPos, basePos, ++curIndex);
        }

        /// <summary>
        /// 插入最后部分的component
        /// </summary>
        private void CreateTheLastComponents(ref int curIndex)
        {
            //显示操作栏提示
            string type = ClassRelationManager.Instance.GetNameByType(this.m_strComponentType);
            // U, D and T are accepted. BaseDirection is not set here, unlike in the first prompt.
            PromptPointOptions options = new PromptPointOptions("\n请指定下一个" + type + "的位置 或[定向移动(D)/投影(T)/撤销(U)/退出Esc]");
            options.Keywords.Add("U");
            options.Keywords.Add("D");
            options.Keywords.Add("T");
            options.UseBasePoint = true;
            options.UseDashedLine = true;

            // Leaves only through the returns on cancel and undo; the break is reached only if
            // CreateComponent returns false.
            while (true)
            {
                // The component at curIndex is always the last one placed and is the one being
                // aimed at the next point.
                PipeComponent curNode = this.m_curCloneBranch.SubObjects[curIndex] as PipeComponent;
                // Reverses the forward offset that CreateComponent gave the component, before its
                // position is used as the rubber-band base.
                this.MoveComponent(curNode);

                options.BasePoint = curNode.GetPos();
                PromptPointResult result = this.GetPoint(options);
                if (result.Status == PromptStatus.Cancel)
                {
                    // Esc, or a failed D or T sub-prompt, finishes the chain by bending the last
                    // component toward the node that follows it in the clone.
                    this.ModifyPreComponent(curNode, this.m_curCloneBranch.Next(curNode).GetPos(), true);
                    return;
                }
                else if (result.Status == PromptStatus.Keyword && result.StringResult.ToUpper() == "U")
                {
                    //撤销
                    this.m_curCloneBranch.Remove(curNode);
                    this.m_lstNewNode.Remove(curNode);
                    // curIndex is decremented first, so the graphics update works on the component
                    // that is now last.
                    this.UpdateGraphicForUndo(--curIndex);

                    // Back at the start index, nothing new remains, so the first-component prompt
                    // is asked again.
                    if (curIndex == this.m_IndexStart)
                    {
                        if (this.CreateTheFirstComponent(ref curIndex))
                            this.CreateTheLastComponents(ref curIndex);
                        return;
                    }
                    else
                    {
                        // Recursion continues picking from the new last component; each undo adds
                        // one call level.
                        this.CreateTheLastComponents(ref curIndex);
                        return;
                    }
                }

                // False means the point lay on the component's arrive axis: the component was only
                // translated, so the loop repeats with the same node and no new component.
                if (this.ModifyPreComponent(curNode, result.Value, false))
                {
                    // The new component starts from the leave axis of the component that was just
                    // turned, at the picked point.
                    if (!this.CreateComponent(curNode.GetLeavePoint().Axis.Direction, curNode.GetLeavePoint().Axis.Location,
                                       result.Value, ++curIndex))
                        break;
                }
            }
        }

        /// <summary>
        /// Moves the position by m_dLengthArr2Base along the arrive direction; UpdateGraphicForUndo
        /// applies the opposite shift.
        /// </summary>
        private void MoveComponent(PipeComponent curNode)
        {
            GePoint3d basePos = curNode.GetPos();
            GeDirection3d dir = curNode.GetArrivePoint().Axis.Direction;
            GeVector3d totalVec = new GeVector3d(dir);
            curNode.SetPos(basePos + totalVec.Normalized() * m_dLengthArr2Base);
        }

        /// <summary>
        /// 插入component
        /// </summary>
        /// <param name="startPos"></param>
        /// <param name="basePos"></param>
        private bool CreateComponent(GeDirection3d startDir, GePoint3d startPos, GePoint3d basePos, int index)
        {
            //创建component
            PipeComponent curNode = NodeObject.CreateInstance(this.m_strComponentType) as PipeComponent;
            // Inserted into the clone before its attributes are set, so the later lookups by index
            // see it.
            this.m_curCloneBranch.Insert(curNode, index);

            //赋值
            curNode.Spref = m_selSpref.Id;
            curNode.Lstube = m_selLstube.Id;
            curNode.Shop = m_selSpref.GetShopFlag();
            curNode.InitDesparam();

            //ppoint赋值
            curNode.Accessor.BuildObjectsId(curNode);
            // Origin p-point 0 and the arrive p-point direction define the component's own frame,
            // which is mapped onto the target frame below.
            GePoint3d compPos = curNode.GetOrignPoint(0).Axis.Location;
            GeDirection3d compDir = curNode.GetOrignPoint(curNode.Arrive).Axis.Direction;
            GeVector3d newVec = new GeVector3d(startDir);
            // Moves the origin to basePos plus m_dLengthArr2Base along startDir and turns the
            // arrive direction to -startDir, so that it faces back toward the start.
            GeTransformation3d trans = GeTransformation3d.Displacement(
                new GeGeneralCoordinateSystem3d(compPos, compDir),
                new GeGeneralCoordinateSystem3d(basePos + newVec.Normalized() * m_dLengthArr2Base, -startDir)
                );
            curNode.TransformBy(trans);

            this.m_lstNewNode.Add(curNode);
            
            // Redraws the nodes before it, since placing the component may have changed them.
            this.UpdateGraphicForCreate(curNode);
            // Always true in this code; callers still test the result.
            return true;
        }

        /// <summary>
        /// 修正component
        /// </summary>
        private bool ModifyPreComponent(PipeComponent preComponent, GePoint3d nextBasePos, bool bCompleteInsert)
        {
            // The component is read at its arrive axis and position; all later geometry is
            // measured relative to these.
            GeDirection3d preEndDir = preComponent.GetArrivePoint().Axis.Direction;
            GePoint3d  preEndPos = preComponent.GetPos();
            // dAngle is π minus the angle between the arrive direction and the direction to the
            // target. A target on the arrive axis gives 0 or π; a target at a right angle to it
            // gives π/2, which becomes 90 degrees below.
            double dAngle = Math.PI - preEndDir.AngleTo(new GeDirection3d(nextBasePos - preEndPos));
            //目标点与当前方向成0度和180度时
            if (Math.Abs(dAngle) < 0.0001 || Math.Abs(Math.PI - dAngle) < 0.0001)
            {
                // When finishing, a collinear next node needs no bend, so the component is left as
                // it is.
                if (bCompleteInsert == true)
                    return true;
                
                GePoint3d curPos = preComponent.GetArrivePoint().Axis.Location;
                // Both frames share preEndDir, so this is a pure translation that moves the arrive
                // point onto the picked point.
                GeTransformation3d transMatrix = GeTransformation3d.Displacement(
                    new GeGeneralCoordinateSystem3d(curPos, preEndDir),
                    new GeGeneralCoordinateSystem3d(nextBasePos, preEndDir));
                preComponent.TransformBy(transMatrix);
                ITubeComponent prevNode = this.m_curCloneBranch.Prev(preComponent);
                if (prevNode != null)
                    prevNode.Show(this.GetCurrentGraphicSpace());
                // False tells the picking loop not to create a new component for this point.
                return false;
            }
            

            //修改角度
            preComponent.Angle = (dAngle / Math.PI * 180);
            
            GeDirection3d curLeaveDir = preComponent.GetLeavePoint().Axis.Direction;

            // Plane through the arrive position, normal to the arrive axis; the leave and target
            // directions are compared only within this plane.
            GePlane plane = new GePlane(preEndPos, preEndDir);

            GeVector3d projLeaveDir = plane.GetOrthogonalProjection(new GeVector3d(curLeaveDir));
            GeVector3d projTargetDir = plane.GetOrthogonalProjection(nextBasePos - preEndPos);

            // Signed angle from the projected leave direction to the projected target direction,
            // taking preEndDir as the reference axis.
            double rot = projLeaveDir.AngleWithRefTo(projTargetDir, preEndDir);

            // Rotating about the arrive axis keeps the arrive end fixed while it swings the leave
            // end toward the target.
            GeTransformation3d rotMatrix = GeTransformation3d.Rotation(new GeAxis3d(preEndPos, preEndDir), rot);
            preComponent.TransformBy(rotMatrix);

            return true;
        }

        private void UpdateGraphicForCreate(PipeComponent com)
        {
            IGraphicSpace graphicSpace = this.GetCurrentGraphicSpace();
            ITubeComponent node = com;
            // Shows at most the two nodes before the component and stops early at the start of the
            // branch.
            for (int i = 2; i > 0; i--)
            {
                node = this.m_curCloneBranch.Prev(node);
                if (node == null)
                    return;
                node.Show(graphicSpace);
            }
        }

        /// <summary>
        /// index is the component that is now last after an undo.
        /// </summary>
        private void UpdateGraphicForUndo(int index)
        {
            IGraphicSpace graphicSpace = this.GetCurrentGraphicSpace();
            int idx = index;
            //判断撤销是否要把前一个弯管/弯头变回箭头
            if (index > this.m_IndexStart)
            {
                PipeComponent com = this.m_curCloneBranch.SubObjects[index] as PipeComponent;
                GeDirection3d dir = com.GetArrivePoint().Axis.Direction;
                GeVector3d totalVec = new GeVector3d(-dir);
                GePoint3d basePoint = com.GetPos() + totalVec.Normalized() * m_dLengthArr2Base;
                com.SetPos(basePoint);
                com.Erase(graphicSpace);
                idx = index - 1;
            }
            //判断撤销是否正好到第一个
            if (idx < 0)
            {
                // A negative index means no component precedes, so the branch head is redrawn.
                this.m_curCloneBranch.GetBranchHead().Show(graphicSpace);
                return;
            }
            else
            {
                ((this.m_curCloneBranch.SubObjects[idx]) as PipeComponent).Show(graphicSpace); 
            }
        }

        /// <summary>
        /// Uses the same bore rule as InitSpco: the start component's leave bore, or the branch
        /// head bore.
        /// </summary>
        private void InitTube()
        {
            double dCurrentBore = 0;
            if (this.m_curPipeComponent == null)
            {
                dCurrentBore = this.m_curBranch.Hbore;
                m_IndexStart = -1;
            }
            else
            {
                dCurrentBore = this.m_curPipeComponent.GetLeavePointBore();
                // The index is taken in the real branch, not in the clone.
                m_IndexStart = m_curBranch.SubObjects.IndexOf(m_curPipeComponent);
            }
            // Selects a TUBE entry from the branch spec for this bore, with the argument false.
            SpcoSelectTrans trans = new SpcoSelectTrans(this.m_curBranch.Pspec, "TUBE", dCurrentBore);
            this.m_selLstube = trans.Select(false);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private bool InitSpco()
        {
            double dCurrentBore = 0;
            if (this.m_curPipeComponent == null)
            {
                dCurrentBore = this.m_curBranch.Hbore;
            }
            else
            {
                dCurrentBore = this.m_curPipeComponent.GetLeavePointBore();
            }

            string strShopcode = SpecNameTrans.GetUINameById(this.m_curBranch.Pspec);
            IList<Spco> lstSpco = SpecOperation.GetAllSpcoByCondition(this.m_curBranch.Pspec, 
                this.m_strComponentType, dCurrentBore);
            // A null or empty candidate list warns the user and stops the command.
            if (lstSpco == null || lstSpco.Count <= 0)
            {
                string strUName = ClassRelationManager.Instance.GetNameByType(this.m_strComponentType);
                MessageBox.Show("没有合适的" + strUName + "!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            
            // Shows the bore, the type and the spec name in the dialog as context.
            string strShow = string.Format("当前公称直径：{0:s}mm  管件类型：{1:s}  管件等级：{2:s}", 
                                 dCurrentBore.ToString(), this.m_strComponentType, strShopcode);
            SpcoSelectForm form = new SpcoSelectForm(lstSpco, strShow);

            if (DialogResult.OK == form.ShowDialog())
            {
                // Uses the first selected row. The length offset depends on this choice, so it is
                // computed right after it.
                this.m_selSpref = lstSpco[form.ListView.SelectedIndices[0]];
                this.InitLengthArr2Base();
                return true;
            }
            form.Dispose();
            return false;
        }
        
        private IEditor GetEditor()
        {
            return Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor;
        }
        
        private IGraphicSpace GetCurrentGraphicSpace()
        {
            return FrameWork.Application.DocumentManager.CurrentDocument.GraphicSpace;
        }
        #endregion

        #region 用户输入类
        /// <summary>
        /// 得到用户选择类型
        /// </summary>
        /// <returns></returns>
        private PromptStatus GetUserInput()
        {
            // Keeps asking until a valid choice is given or the user cancels.
            IEditor editor = this.GetEditor();
            PromptKeywordOptions options = new PromptKeywordOptions("\n请选择要自动填充的弯曲件：[弯管(B) / 弯头(E)]<弯管>:");
            options.Keywords.Add("B");
            options.Keywords.Add("E");
            // Arbitrary input lets a bare Enter through as an empty string, which picks bends by
            // default.
            options.AllowArbitraryInput = true;

            PromptResult result;
            do
            {
                result = editor.GetKeywords(options);
                if (result.Status == PromptStatus.OK)
                {
                    string str = result.StringResult.ToUpper();
                    // Empty input or B selects bends, and E selects elbows; any other text falls
                    // through and the prompt repeats.
                    if (str == "" || str == "B")
                    {
                        m_strComponentType = PdmsTypeManager.BEND;
                        return result.Status;
                    }
                    else if (result.StringResult.ToUpper() == "E")
                    {
                        m_strComponentType = PdmsTypeManager.ELBO;
                        return result.Status;
                    }
                }
            } while (result.Status != PromptStatus.Cancel);
            // Only Cancel leaves the loop without a choice.
            return PromptStatus.Cancel;
        }
        
        public PromptPointResult GetPoint(PromptPointOptions options)
        {
            IEditor editor = this.GetEditor();
            PromptPointResult result = editor.GetPoint(options);
            // Resolves keywords into points, so callers mostly see OK or Cancel.
            if (result.Status == PromptStatus.Keyword)
            {
                string key = result.StringResult.ToUpper();
                if (key == "C")
                {
                    // Connect returns the base point itself; CreateTheFirstComponent detects this
                    // by equality.
                    result.Value = options.BasePoint;
                    result.Status = PromptStatus.OK;
                    return result;
                }
                else if (key == "D")
                {
                    return GetPointByDirectionalMove(options.BasePoint, options.BaseDirection);
                }
                else if (key == "T")
                {
                    return GetPointByProjection(options.BasePoint, options.BaseDirection);
                }
                else if (key == "U")
                {
                    // Undo is passed back as a keyword for CreateTheLastComponents to handle.
                    return result;
                }
                else
                {
                    // An unrecognised keyword is treated like Esc.
                    return GetDefaultResult();
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a point as the base point plus a unit direction times a typed distance. E.g. base
        /// (0,0,0), direction +X and distance 500 give (500,0,0).
        /// </summary>
        private PromptPointResult GetPointByDirectionalMove(GePoint3d basePoint, GeDirection3d baseDirection)
        {
            IEditor editor = this.GetEditor();
            GeVector3d vecDir;
            PromptDirectionOptions optDir;
            // A DOrigin direction counts as having no port direction, so the P shortcut is not
            // offered.
            if (baseDirection == GeDirection3d.DOrigin)
            {
                optDir = new PromptDirectionOptions("\n请指定移动方向 ");
            }
            else
            {
                optDir = new PromptDirectionOptions("\n请指定移动方向 <沿端口方向(P)>");
                optDir.Keywords.Add("P");
            }
            optDir.BasePoint = basePoint;
            PromptDirectionResult resDir = editor.GetDirection(optDir);
            if (resDir.Status == PromptStatus.Keyword)
            {
                if (resDir.StringResult.ToUpper() == "P")
                {
                    // P moves along the port direction that was passed in.
                    vecDir = new GeVector3d(baseDirection);
                }
                else
                {
                    return GetDefaultResult();
                }
            }
            else if (resDir.Status == PromptStatus.OK)
            {
                vecDir = new GeVector3d(resDir.Value);
            }
            else
            {
                return GetDefaultResult();
            }
            //输入距离
            PromptDistanceOptions optDist = new PromptDistanceOptions("\n请输入移动距离 ");
            optDist.BasePoint = basePoint;
            optDist.UseBasePoint = true;
            optDist.UseDashedLine = true;
            PromptDoubleResult resDist = editor.GetDistance(optDist);
            // Cancelling the distance turns the whole move into Cancel.
            if (resDist.Status != PromptStatus.OK)
            {
                return GetDefaultResult();
            }

            PromptPointResult resPoint = new PromptPointResult();
            resPoint.Value = basePoint + vecDir.Normalized() * resDist.Value;
            resPoint.Status = PromptStatus.OK;
            return resPoint;
        }

        /// <summary>
        /// Uses the base direction as the projection direction, or asks for one when it is DOrigin.
        /// </summary>
        private PromptPointResult GetPointByProjection(GePoint3d basePoint, GeDirection3d baseDirection)
        {
            IEditor editor = this.GetEditor();
            GeVector3d projDir;
            if (baseDirection == GeDirection3d.DOrigin)
            {
                PromptDirectionOptions optDir = new PromptDirectionOptions("\n请确定投影方向：");
                optDir.BasePoint = basePoint;
                PromptDirectionResult resDir = editor.GetDirection(optDir);
                if (resDir.Status != PromptStatus.OK)
                {
                    return GetDefaultResult();
                }
                projDir = new GeVector3d(resDir.Value);
            }
            else
            {
                projDir = new GeVector3d(baseDirection);
            }
            //取投影点
            PromptKeyPointResult resPoint = editor.GetKeyPointAndPickedObject("\n请确定投影点");
            if (resPoint.Status != PromptStatus.OK)
            {
                return GetDefaultResult();
            }
            GePoint3d toPoint = resPoint.Value;

            // The plane through the picked point, normal to projDir, receives the base point
            // projected along projDir; the first result is used.
            GePlane plane = new GePlane(toPoint, projDir);
            GePoint3d[] proj = plane.GetProjection(basePoint, projDir);
            PromptPointResult result = new PromptPointResult();
            result.Value = proj[0];
            result.Status = PromptStatus.OK;
            return result;
        }

        /// <summary>
        /// Every failed sub-prompt returns this Cancel. In CreateTheLastComponents that means
        /// finishing the chain rather than going back one step.
        /// </summary>
        private PromptPointResult GetDefaultResult()
        {
            PromptPointResult result = new PromptPointResult();
            result.Status = PromptStatus.Cancel;
            return result;
        }
        #endregion
        
        /// <summary>
        /// Builds a temporary component with the chosen Spref and the branch accessor, only to
        /// measure its p-points; it is never inserted.
        /// </summary>
        private void InitLengthArr2Base()
        {
            PipeComponent com = NodeObject.CreateInstance(this.m_strComponentType) as PipeComponent;
            com.Spref = this.m_selSpref.Id;
            com.Accessor = this.m_curBranch.Accessor;
            
            GmPPoint ppoint = com.GetOrignPoint(0);
            GmPPoint ppointArr = com.GetOrignPoint(com.Arrive);
            this.m_dLengthArr2Base = ppointArr.Axis.Location.DistanceTo(ppoint.Axis.Location);
        }
    }
}
