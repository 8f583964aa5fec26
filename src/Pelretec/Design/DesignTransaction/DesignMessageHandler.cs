/*
 * Routes design commands, registered by name or by command/id pair through RegisterMessage, to
 * handlers that each read their input from msg.Params. Most handlers check the node they receive,
 * then either open a form or build a modified clone and commit it through CommonTransInterface.
 * Some forms are owned by the CAD main window, which GetCadHandle fetches with a message. Some
 * drag and create commands open at most one form of each type. ModifyUserDefinedParam is the one
 * handler that reports a result to its caller, through msg.Returns.
 */
namespace Pelretec.Design.DesignTransaction
{
    using CommonTransaction;
    using FrameWork;
    using FrameWork.BaseType;
    using Msg;
    using Pelretec;
    using Pelretec.CommandUI;
    using Pelretec.Graphics.GeometricProcessor;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Message = Pelretec.Msg.Message;

    internal class DesignMessageHandler
    {
        /// <summary>
        /// Sends a message and takes its first return value as the owner window, so forms shown
        /// with it stay above the CAD main window.
        /// </summary>
        private static IWin32Window GetCadHandle()
        {
            Message message = new Message("GetAutoCADMainWindow").Invoke();
            return (message.Returns[0] as IWin32Window);
        }

        /// <summary>
        /// Reachable both by the plain message name and by the design command pair.
        /// </summary>
        [RegisterMessage("NewSite"), RegisterMessage(PelretecEnum.DesignCommand, PelretecEnum.NewSite)]
        public static void CreateSite(Message msg)
        {
            Form form;
            NodeObject parent = (msg.Params[0] as NodeObject);
            // Nothing happens, and no message is shown, when a SITE may not be created under the
            // given parent.
            if (Pelretec.CommandUI.PelretecCreateNodeForm.CheckRelation(PdmsTypeManager.SITE, parent))
            {
                // A second NewSite command while a SiteForm is open is ignored.
                if (!PelretecBaseForm.IsWindowExist(typeof(SiteForm)))
                {
                    form = new SiteForm(PdmsTypeManager.SITE, parent);
                    form.Show(GetCadHandle());
                }
            }
        }

        /// <summary>
        /// Same flow as CreateSite, with ZONE and ZoneForm.
        /// </summary>
        [RegisterMessage("NewZone"), RegisterMessage(PelretecEnum.DesignCommand, PelretecEnum.NewZone)]
        public static void CreateZone(Message msg)
        {
            Form form;
            NodeObject parent = (msg.Params[0] as NodeObject);
            if (Pelretec.CommandUI.PelretecCreateNodeForm.CheckRelation(PdmsTypeManager.ZONE, parent))
            {
                if (!PelretecBaseForm.IsWindowExist(typeof(ZoneForm)))
                {
                    form = new ZoneForm(PdmsTypeManager.ZONE, parent);
                    form.Show(GetCadHandle());
                }
            }
        }

        [RegisterMessage(PelretecEnum.DesignCommand, PelretecEnum.DragDistance)]
        public static void DragDistance(Message msg)
        {
            // Only one drag dialog of a kind may be open at a time.
            if (!PelretecBaseForm.IsWindowExist(typeof(DistanceForDrag)))
            {
                // The parameter is cast with as, so anything that is not a DesignNodeObject
                // reaches the form constructor as null.
                DistanceForDrag drag = new DistanceForDrag(msg.Params[0] as DesignNodeObject);
                drag.Show(GetCadHandle());
            }
        }

        [RegisterMessage(PelretecEnum.DesignCommand, PelretecEnum.DragThrough)]
        public static void DragThrough(Message msg)
        {
            if (!PelretecBaseForm.IsWindowExist(typeof(ThroughForDrag)))
            {
                ThroughForDrag drag = new ThroughForDrag(msg.Params[0] as DesignNodeObject);
                drag.Show(GetCadHandle());
            }
        }

        [RegisterMessage(PelretecEnum.DesignCommand, PelretecEnum.DragClearance)]
        public static void DragClearance(Message msg)
        {
            if (!PelretecBaseForm.IsWindowExist(typeof(ClearanceForDrag)))
            {
                ClearanceForDrag drag = new ClearanceForDrag(msg.Params[0] as DesignNodeObject);
                drag.Show(GetCadHandle());
            }
        }

        /// <summary>
        /// Opens the form only for a DesignNodeObject; the other move handlers below repeat this
        /// guard and differ only in the form they open.
        /// </summary>
        [RegisterMessage(PelretecEnum.DesignCommand, PelretecEnum.MoveDistance)]
        public static void MoveDistance(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;
            // Rejects both a missing parameter and a plain NodeObject, which cannot be moved.
            if ((node == null) || !(node is DesignNodeObject))
            {
                string text = "";
                if (node != null)
                {
                    // The node's name prefixes the warning; for a null node the prefix stays empty
                    // and only the fixed text is shown.
                    text = node.GetPdmsName();
                }
                text = text + "不包含位置信息，系统不能执行移动操作！";
                MessageBox.Show(text);
            }
            else
            {
                // Shown without an owner window and without a single-instance check, so repeated
                // commands open separate forms.
                new DistanceForMove(node as DesignNodeObject).Show();
            }
        }

        [RegisterMessage(PelretecEnum.DesignCommand, PelretecEnum.MoveThrough)]
        public static void MoveThrough(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;
            if ((node == null) || !(node is DesignNodeObject))
            {
                string text = "";
                if (node != null)
                {
                    text = node.GetPdmsName();
                }
                text = text + "不包含位置信息，系统不能执行移动操作！";
                MessageBox.Show(text);
            }
            else
            {
                // Same guard as MoveDistance; opens ThroughForMove.
                new ThroughForMove(node as DesignNodeObject).Show();
            }
        }

        [RegisterMessage(PelretecEnum.DesignCommand, PelretecEnum.MoveClearance)]
        public static void MoveClearance(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;
            if ((node == null) || !(node is DesignNodeObject))
            {
                string text = "";
                if (node != null)
                {
                    text = node.GetPdmsName();
                }
                text = text + "不包含位置信息，系统不能执行移动操作！";
                MessageBox.Show(text);
            }
            else
            {
                // Same guard; opens the MoveClearance form.
                new MoveClearance(node as DesignNodeObject).Show();
            }
        }

        [RegisterMessage(PelretecEnum.DesignCommand, PelretecEnum.MoveTowards)]
        public static void MoveTowards(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;
            if ((node == null) || !(node is DesignNodeObject))
            {
                string text = "";
                if (node != null)
                {
                    text = node.GetPdmsName();
                }
                text = text + "不包含位置信息，系统不能执行移动操作！";
                MessageBox.Show(text);
            }
            else
            {
                // Same guard; opens TowardsForMove.
                new TowardsForMove(node as DesignNodeObject).Show();
            }
        }

        [RegisterMessage(PelretecEnum.DesignCommand, PelretecEnum.PlaneMoveDistance)]
        public static void PlaneMoveDistance(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;
            if ((node == null) || !(node is DesignNodeObject))
            {
                string text = "";
                if (node != null)
                {
                    text = node.GetPdmsName();
                }
                text = text + "不包含位置信息，系统不能执行移动操作！";
                MessageBox.Show(text);
            }
            else
            {
                // Same guard; opens DistanceForPlaneMove.
                new DistanceForPlaneMove(node as DesignNodeObject).Show();
            }
        }

        [RegisterMessage(PelretecEnum.DesignCommand, PelretecEnum.PlaneMoveThrough)]
        public static void PlaneMoveThrough(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;
            if ((node == null) || !(node is DesignNodeObject))
            {
                string text = "";
                if (node != null)
                {
                    text = node.GetPdmsName();
                }
                text = text + "不包含位置信息，系统不能执行移动操作！";
                MessageBox.Show(text);
            }
            else
            {
                // Same guard; opens ThroughForPlaneMove.
                new ThroughForPlaneMove(node as DesignNodeObject).Show();
            }
        }

        [RegisterMessage(PelretecEnum.DesignCommand, PelretecEnum.PlaneMoveClearance)]
        public static void PlaneMoveClearance(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;
            if ((node == null) || !(node is DesignNodeObject))
            {
                string text = "";
                if (node != null)
                {
                    text = node.GetPdmsName();
                }
                text = text + "不包含位置信息，系统不能执行移动操作！";
                MessageBox.Show(text);
            }
            else
            {
                // Same guard; opens ClearanceForPlaneMove.
                new ClearanceForPlaneMove(node as DesignNodeObject).Show();
            }
        }

        [RegisterMessage(PelretecEnum.DesignCommand, PelretecEnum.ModelEditor)]
        public static void ModelEditor(Message msg)
        {
            // An empty parameter list makes the command a no-op.
            if (msg.Params.Count > 0)
            {
                Message message;
                DesignNodeObject param = msg.Params[0] as DesignNodeObject;
                if (param == null)
                {
                    MessageBox.Show("当前节点没有位置信息~");
                    return;
                }
                // Hands the node and its current placement, as a coordinate system, to the
                // graphics side to edit interactively.
                message = new Message(PelretecEnum.GraphicsCommand, PelretecEnum.ModelEditor);
                message.AddParam(param);
                message.AddParam(param.GetTransform(null).ToCoordinateSystem());
                message.Invoke();
                // Returns[0] is read as the accept flag and Returns[1] as the transformation; with
                // fewer than two returns nothing is committed or redrawn.
                if (message.Returns.Count > 1)
                {
                    bool flag = (bool) message.Returns[0];
                    if (flag)
                    {
                        GeTransformation3d xform = (GeTransformation3d) message.Returns[1];
                        // The original node is not transformed directly: a clone is transformed
                        // and passed together with the original to ModifyNodeBy.
                        DesignNodeObject objB = param.Clone() as DesignNodeObject;
                        objB.TransformBy(xform);
                        CommonTransInterface.ModifyNodeBy(param, objB, true);
                    }
                    else
                    {
                        // When the edit is not accepted, the graphics side is asked to redraw the
                        // unchanged node.
                        message = new Message(PelretecEnum.GraphicsCommand, PelretecEnum.RedrawNode);
                        message.Params.Add(param);
                        message.Invoke();
                    }
                }
            }
        }

        /// <summary>
        /// The group copy form serves the offset, rotate and mirror copies (DesignCopyTrans.cs), so
        /// the CopyRotate and CopyMirror commands open it too.
        /// </summary>
        [RegisterMessage(PelretecEnum.DesignCommand, PelretecEnum.CopyOffset)]
        [RegisterMessage(PelretecEnum.DesignCommand, PelretecEnum.CALC_COPY_ROTATE)]
        [RegisterMessage(PelretecEnum.DesignCommand, PelretecEnum.CALC_COPY_MIRROR)]
        public static void CopyOffset(Message msg)
        {
            new DesignCopy().Show();
        }

        [RegisterMessage("PlasterNode")]
        public void PlasterNode(Message param)
        {
            // The incoming message is not used; the copy runs entirely from
            // DesignCopyOffsetSimple.
            DesignCopyOffsetSimple.Execute();
        }

        [RegisterMessage(PelretecEnum.DesignCommand, PelretecEnum.NewGridline), RegisterMessage("NewGridlines")]
        public static void NewGridline(Message msg)
        {
            string text;
            NodeObject parent = msg.Params[0] as NodeObject;
            // Grids can only be created directly under a Zone; any other node gets the warning.
            if ((parent != null) && (parent is Zone))
            {
                gridDefineForm form = new gridDefineForm();
                // The form must be initialised for creation before it is shown.
                form.InitForCreate(parent as Zone);
                form.Show();
            }
            else
            {
                text = "当前节点下不能创建轴网，请选择Zone类型节点";
                MessageBox.Show(text);
            }
        }

        [RegisterMessage(PelretecEnum.DesignCommand, PelretecEnum.ModifyGridline)]
        public static void ModifyGridline(Message msg)
        {
            NodeObject parent = msg.Params[0] as NodeObject;
            // Walks up the owner chain to the nearest STRU, which may be the selected node itself;
            // reaching the root gives null and the warning.
            while ((parent != null) && (parent.Type != PdmsTypeManager.STRU))
            {
                parent = parent.Owner;
            }
            if (parent != null)
            {
                Pelretec.Design.StructDomain.Struct struct2 = parent as Pelretec.Design.StructDomain.Struct;
                // Only a structure whose Purpose is GRID opens the editor; any other structure
                // falls through to the warning.
                if (struct2.Purpose == PdmsTypeManager.GRID)
                {
                    gridDefineForm form = new gridDefineForm();
                    form.InitForModify(struct2);
                    // The title is set after InitForModify, so it overrides whatever text the init
                    // step left.
                    form.Text = "修改轴网";
                    form.Show();
                    return;
                }
            }
            MessageBox.Show("当前节点没有包含轴网的信息!!请重新选择", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// 轴号: the grid found as ModifyGridline finds it shows its labels (GridLineFlag.eKey),
        /// which the grid frame draws at its lines in the drawing.
        /// </summary>
        [RegisterMessage(PelretecEnum.DesignCommand, PelretecEnum.ADD_GRIDLINE_TAG)]
        public static void SetGridlineTag(Message msg)
        {
            NodeObject parent = msg.Params[0] as NodeObject;
            while ((parent != null) && (parent.Type != PdmsTypeManager.STRU))
            {
                parent = parent.Owner;
            }
            // Iterates over a copy of the children; a null parent yields an empty list, so control
            // drops straight to the warning.
            foreach (NodeObject node in (parent == null) ? new List<NodeObject>() : new List<NodeObject>(parent.SubObjects))
            {
                Pelretec.Design.StructDomain.FrameWork frmw = node as Pelretec.Design.StructDomain.FrameWork;
                if (frmw != null && frmw.Purpose == PdmsTypeManager.GRID)
                {
                    Pelretec.Design.StructDomain.FrameWork newFrmw = frmw.Clone() as Pelretec.Design.StructDomain.FrameWork;
                    // OR adds the label bit and keeps every other flag bit; applying it to a grid
                    // that already has eKey leaves gridFlag unchanged.
                    newFrmw.gridFlag = frmw.gridFlag | (int)Pelretec.Design.StructDomain.GridLineFlag.eKey;
                    CommonTransInterface.ModifyNodeBy(frmw, newFrmw, true);
                    // Only the first child frame whose Purpose is GRID is changed.
                    return;
                }
            }
            MessageBox.Show("当前节点没有包含轴网的信息!!请重新选择", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        [RegisterMessage(PelretecEnum.DesignCommand, PelretecEnum.RefreshEquipRuler)]
        public void RefreshEquipRuler(Message msg)
        {
            if (msg.Params.Count >= 1)
            {
                NodeObject node = msg.Params[0] as NodeObject;
                // Only Equipment or StructFitting nodes are accepted; anything else, including a
                // missing node, gets the warning.
                if ((node == null) || (!(node is Pelretec.Design.Equip.Equipment) && !(node is Pelretec.Design.StructDomain.StructFitting)))
                {
                    string text = "该节点不能执行此操作，请选择设备节点！";
                    MessageBox.Show(text);
                }
                else
                {
                    DesignNodeObject objToModify = node as DesignNodeObject;
                    // Uses the DeepClone and DeepModifyNodeBy pair, unlike the other handlers here
                    // that use Clone with ModifyNodeBy.
                    DesignNodeObject objB = objToModify.DeepClone() as DesignNodeObject;
                    objB.RefreshByRuler();
                    CommonTransInterface.DeepModifyNodeBy(objToModify, objB, true);
                }
            }
        }

        [RegisterMessage(PelretecEnum.DesignCommand, PelretecEnum.ModifyUserDefinedParam)]
        public void ModifyUserDefinedParam(Message msg)
        {
            // Expects a name string at Params[0] and a dictionary at Params[1].
            string str = msg.Params[0] as string;
            IDictionary<string, object> dictionary = msg.Params[1] as IDictionary<string, object>;
            if ((str != null) && (dictionary != null))
            {
                // Returns gets true for OK and false for any other close; if either parameter is
                // missing nothing is added, so callers must check Returns.Count.
                if (new Pelretec.Design.DesignTransaction.EditorUserDefinedParamForm(dictionary, str).ShowDialog() == DialogResult.OK)
                {
                    msg.Returns.Add(true);
                }
                else
                {
                    msg.Returns.Add(false);
                }
            }
        }

        [RegisterMessage(PelretecEnum.DesignCommand, PelretecEnum.ModifyDesiParam)]
        public void ModifyDesiParam(Message msg)
        {
            DesiParamEditor param = msg.Params[0] as DesiParamEditor;
            if (param != null)
            {
                // A null or empty parameter list shows a message instead of the editor.
                if ((param.DesiParams == null) || (param.DesiParams.Count == 0))
                {
                    MessageBox.Show("设计参数的个数为空");
                }
                else
                {
                    Pelretec.Design.DesignTransaction.ModifyDesParam.EditorDesParamForm form = new Pelretec.Design.DesignTransaction.ModifyDesParam.EditorDesParamForm(param);
                    // Modal; the form is disposed once it closes.
                    form.ShowDialog();
                    form.Dispose();
                }
            }
        }

        [RegisterMessage(PelretecEnum.DesignCommand, PelretecEnum.ShowRefNodes)]
        public void ShowRefNodes(Message msg)
        {
            FrameWork.BaseType.ShowRefNodes nodes = new FrameWork.BaseType.ShowRefNodes();
            // Dispatches on the type of Params[0]: a single node, a selection set, or otherwise
            // the parameterless Show.
            if (msg.Params[0] is NodeObject)
            {
                nodes.Show(msg.Params[0] as NodeObject);
            }
            else if (msg.Params[0] is SelectSet)
            {
                nodes.Show(msg.Params[0] as SelectSet);
            }
            else
            {
                nodes.Show();
            }
        }

        [RegisterMessage(PelretecEnum.DesignCommand, PelretecEnum.ModifyNodeRules)]
        public void ModifyNodeRules(Message msg)
        {
            // Any parameter that is not a NodeObject is ignored.
            if (msg.Params[0] is NodeObject)
            {
                ModifyRules rules = new ModifyRules(msg.Params[0] as NodeObject);
                rules.ShowDialog();
            }
        }
    }
}
