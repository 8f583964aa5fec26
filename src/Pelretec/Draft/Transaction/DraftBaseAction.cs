/*
 * Builds view-section nodes in the drawing tree from interactive CAD input. DraftBaseAction keeps
 * the node that was active when the command started, and CanCreate uses it to decide which node
 * will own the new child. CreateViewSectionService.Run checks that choice, finds the enclosing
 * drawing, and asks a CreateSection override for a section plane. It then commits the plane and a
 * ViewSection that points at it through one combined transaction. The three subclasses differ only
 * in how CreateSection prompts: a point and a normal, a point only, or a direction followed by a
 * chain of points. All prompting happens before the transaction is built.
 */
using System.Collections.Generic;
using System.Linq;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.CommonTransaction;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using System.Windows.Forms;
using Pelretec.Design.StructDomain;
using System;
using Pelretec.Design;
using Pelretec.Draft.Domain;

namespace Pelretec.Draft.Transaction
{
    /// <summary>
    /// 编辑命令的抽象命令，包含所有编辑的公共逻辑
    /// 结点(Node类型)的CURD命令基类
    /// </summary>
    internal abstract class DraftBaseAction
    {
        /// <summary>
        /// The node passed to the constructor; CanCreate reads it to decide the real parent.
        /// </summary>
        protected NodeObject m_SaveNode;
        /// <summary>
        /// Owner for the node being created; it stays null until CanCreate succeeds, so CanCreate
        /// must run before anything reads it.
        /// </summary>
        protected NodeObject m_Parent;
        /// <summary>
        /// 得到编辑器
        /// </summary>
        /// <returns></returns>
        protected IEditor GetEditor()
        {
            return Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="parent"></param>
        protected DraftBaseAction(NodeObject parent)
        {
            m_SaveNode = parent;
        }

        /// <summary>
        /// 选择对象
        /// </summary>
        /// <param name="listResult"></param>
        /// <returns></returns>
        protected bool SelectEntities(List<NodeObject> listResult)
        {
            IEditor pEditor = GetEditor();
            pEditor.SetFocusToCad();

            // Objects already selected in the active module are taken first. The editor is asked
            // only when that gives nothing and the list passed in was empty, since entries are
            // appended and the list is never cleared.
            if (Pelretec.FrameWork.Application.Instance().ActiveProject != null && Pelretec.FrameWork.Application.Instance().ActiveProject.ActiveModule != null)
            {
                listResult.AddRange(Pelretec.FrameWork.Application.Instance().ActiveProject.ActiveModule.SelectNodes);
            }

            if (listResult.Count <= 0)
            {
                PromptSelectionResult result = pEditor.GetSelection();
                // Only a cancelled prompt makes the method return false.
                if (result.Status == PromptStatus.Cancel)
                {
                    return false;
                }
                var objs = result.Value.GetObjects();
                foreach (NodeObject selObj in objs)
                {
                    listResult.Add(selObj);
                }
            }
            return true;
        }

        /// <summary>
        /// Collects every StructSection under curObj depth-first; a matching node is added without
        /// descending into its own children.
        /// </summary>
        private void GetSection(NodeObject curObj, List<StructSection> list)
        {
            if (curObj is StructSection)
            {
                list.Add(curObj as StructSection);
            }
            else
            {
                foreach (NodeObject obj in curObj.SubObjects)
                {
                    GetSection(obj, list);
                }
            }
        }
        /// <summary>
        /// 判断该操作是否可以创建当前结点的孩子构件
        /// </summary>
        /// <param name="strType"></param>
        /// <returns></returns>
        protected bool CanCreate(string strType)
        {
            ClassRelationManager mgr = ClassRelationManager.Instance;
            // A type that may sit below the saved node gets that node as parent, and a type that
            // may sit beside it gets the saved node's owner. Otherwise the user sees a message
            // about the allowed parents, and nothing is created.
            if (mgr.IsParent(strType, m_SaveNode))
            {
                m_Parent = m_SaveNode;
            }
            else if (mgr.IsBrother(strType, m_SaveNode))
            {
                m_Parent = m_SaveNode.Owner;
            }
            else
            {
                string strInfo = mgr.GetParentNodeInfoForCreateNode(strType);
                MessageBox.Show(strInfo);
                return false;
            }
            return true;
        }
    }
    internal class CreateViewSectionService : DraftBaseAction
    {
        public CreateViewSectionService(NodeObject parent)
            : base(parent)
        {
        }
        /// <summary>
        /// Returns the child of parent with the given type, keeping the last match when there are
        /// several. If none exists, a new node is made, given an id and registered in multiTrans,
        /// so repeated runs reuse one container per parent instead of adding another.
        /// </summary>
        private NodeObject CreateOrFind(string strType, NodeObject parent, ComboMultiTransaction multiTrans)
        {
            NodeObject liby = null;
            foreach (NodeObject item in parent.SubObjects)
            {
                if (item.Type == strType)
                {
                    liby = item;
                }
            }
            if (liby == null)
            {
                liby = NodeObject.CreateInstance(strType);
                liby.Owner = parent;
                parent.Accessor.BuildObjectsId(liby);
                multiTrans.AddCreatedNotAssignId(liby, parent);
            }
            return liby;
        }

        /// <summary>
        /// Asks for a base point, then for a normal anchored at that point. Either prompt ending
        /// without OK returns null, which makes Run stop before any node is created.
        /// </summary>
        protected virtual SectionPane CreateSection()
        {
            IEditor pEditor = GetEditor();
            PromptPointResult pointResult = pEditor.GetPoint("\n请输入剖面的基点:");
            if (pointResult.Status != PromptStatus.OK)
            {
                return null;
            }
            GePoint3d basePoint = pointResult.Value;

            PromptDirectionOptions dirOpts = new PromptDirectionOptions("\n请输入剖面的法向:");
            dirOpts.BasePoint = basePoint;
            PromptDirectionResult dirResult = pEditor.GetDirection(dirOpts);
            if (dirResult.Status != PromptStatus.OK)
            {
                return null;
            }
            GeDirection3d dir = dirResult.Value;

            FlatPlane sec = new FlatPlane();
            sec.Position = basePoint;
            sec.Normal = dir;

            return sec;
        }
        public void Run()
        {
            try
            {
                // Must come first: it fills m_Parent, which every later step uses.
                if (!CanCreate("VSEC"))
                {
                    return;
                }
                // Walks upward from m_Parent, itself included; without an enclosing DRWG node the
                // command ends quietly.
                NodeObject drw = FindDrawObject(m_Parent);
                if (drw == null)
                {
                    return;
                }
                SectionPane sec = CreateSection();
                if (sec == null)
                {
                    return;
                }

                // All nodes below are collected into this one transaction and applied together by
                // Execute at the end.
                ComboMultiTransaction multiTrans = new ComboMultiTransaction();
                // The plane is stored under drawing, then LIBY, then PLLB; both containers are
                // created only if they are missing.
                NodeObject liby = CreateOrFind("LIBY", drw, multiTrans);
                NodeObject lbsl = CreateOrFind("PLLB", liby, multiTrans);

                PersistAccessor accessor = m_Parent.Accessor;

                // The plane's id is built before it is queued because the ViewSection below stores
                // that id in Plrf.
                sec.Owner = lbsl;
                accessor.BuildObjectsId(sec);
                multiTrans.AddCreatedNotAssignId(sec, lbsl);

                // The ViewSection itself goes under m_Parent and refers to its plane only by id.
                ViewSection vsec = new ViewSection();
                vsec.Owner = m_Parent;
                accessor.BuildObjectsId(vsec);
                vsec.Plrf = sec.Id;
                multiTrans.AddCreatedNotAssignId(vsec, m_Parent);

                multiTrans.Execute();
            }
            catch (Exception ex)
            {
                // Any exception, including one from a prompt or from Execute, is reported through
                // ErrorManager instead of leaving Run.
                ErrorManager.Error(ex);
            }
        }

        private NodeObject FindDrawObject(NodeObject curObj)
        {
            NodeObject node = curObj;
            while (node != null)
            {
                if (node.Type == "DRWG")
                {
                    return node;
                }
                else
                {
                    node = node.Owner;
                }
            }
            return null;
        }
    }
    internal class CreateViewSectionForNormalPanel : CreateViewSectionService
    {
        public CreateViewSectionForNormalPanel(NodeObject parent)
            : base(parent)
        {
        }
        /// <summary>
        /// Same prompts as the base version: a base point, then a normal anchored there, giving a
        /// FlatPlane.
        /// </summary>
        protected override SectionPane CreateSection()
        {
            IEditor pEditor = GetEditor();
            PromptPointResult pointResult = pEditor.GetPoint("\n请输入剖面的基点:");
            if (pointResult.Status != PromptStatus.OK)
            {
                return null;
            }
            GePoint3d basePoint = pointResult.Value;

            PromptDirectionOptions dirOpts = new PromptDirectionOptions("\n请输入剖面的法向:");
            dirOpts.BasePoint = basePoint;
            PromptDirectionResult dirResult = pEditor.GetDirection(dirOpts);
            if (dirResult.Status != PromptStatus.OK)
            {
                return null;
            }
            GeDirection3d dir = dirResult.Value;

            FlatPlane sec = new FlatPlane();
            sec.Position = basePoint;
            sec.Normal = dir;

            return sec;
        }
    }
    internal class CreateViewSectionForPerPanel : CreateViewSectionService
    {
        public CreateViewSectionForPerPanel(NodeObject parent)
            : base(parent)
        {
        }
        /// <summary>
        /// Only a base point is asked for; the PerpendicularPlane gets no normal here.
        /// </summary>
        protected override SectionPane CreateSection()
        {
            IEditor pEditor = GetEditor();
            PromptPointResult pointResult = pEditor.GetPoint("\n请输入垂直剖面的基点:");
            if (pointResult.Status != PromptStatus.OK)
            {
                return null;
            }
            GePoint3d basePoint = pointResult.Value;
            PerpendicularPlane sec = new PerpendicularPlane();
            sec.Position = basePoint;
            return sec;
        }
    }
    internal class CreateViewSectionForStepPanel : CreateViewSectionService
    {
        public CreateViewSectionForStepPanel(NodeObject parent)
            : base(parent)
        {
        }
        protected override SectionPane CreateSection()
        {
            // The direction is asked first and without a base point, since no point exists yet.
            PromptDirectionOptions dirOpts = new PromptDirectionOptions("\n请输入阶梯剖的方向");
            dirOpts.UseBasePoint = false;
            IEditor pEditor = GetEditor();
            PromptDirectionResult dirResult = pEditor.GetDirection(dirOpts);
            if (dirResult.Status != PromptStatus.OK)
            {
                return null;
            }
            GeDirection3d dir = dirResult.Value;

            StepPlane sec = new StepPlane();
            sec.Direction = dir;

            PromptPointResult pointResult = pEditor.GetPoint("\n请输入阶梯剖的起点:");
            if (pointResult.Status != PromptStatus.OK)
            {
                // Cancelling here discards the direction already given and returns null.
                return null;
            }
            GePoint3d basePoint = pointResult.Value;

            PromptPointOptions pointOpts = new PromptPointOptions("\n请输入阶梯剖的下一个点:");
            pointOpts.UseBasePoint = true;
            pointOpts.UseDashedLine = true;

            // The loop starts with the start point's result, so the start point becomes the first
            // WPos, and each later prompt draws a dashed line from the last accepted point. Cancel
            // or any other non-OK status ends the loop, and the plane is returned with the points
            // gathered so far. For example, picking start A, then B and C, then Esc gives WPos A,
            // B and C.
            while (pointResult.Status != PromptStatus.Cancel)
            {
                if (pointResult.Status == PromptStatus.OK)
                {
                    basePoint = pointResult.Value;
                    sec.AddSub(CreateWpos(basePoint));
                    pointOpts.BasePoint = basePoint;
                    pointResult = pEditor.GetPoint(pointOpts);
                }
                else
                {
                    break;
                }
            }
            return sec;
        }

        private WPos CreateWpos(GePoint3d point)
        {
            WPos pos = new WPos();
            pos.Position = point;
            return pos;
        }
    }


}
