/*
 * An interactive command that draws a polygonal pane from picked points and saves it under the
 * current node. Start runs Check, which requires an owner and one of two class relations between
 * PANE and that owner. It then runs DoIt, which loops on a start-point prompt where the keywords S
 * and T change the shared static Just and Height settings. The first picked point hands over to
 * CreatePane, which collects more vertices into a PaneCreator with a dashed preview and saves once
 * at least three exist. Any exception is shown in a message box.
 */
namespace Pelretec.Design.StructureTransaction.PanelsPlates
{
    using System;
    using System.Windows.Forms;

    using Pelretec.CommonTransaction;
    using Pelretec.Design.StructDomain;
    using Pelretec.FrameWork;
    using Application = Pelretec.FrameWork.Application;
    using Pelretec.FrameWork.ClassRelation;
    using Pelretec.Graphics.EditorInput;
    using Pelretec.Graphics.GeometricModel;
    using Pelretec.Graphics.GeometricProcessor;
    using Pelretec.Graphics.Interface.DatabaseServices;
    using Pelretec.Graphics.Interface.GraphicsInterface;


    class PanelCreateTrans
    {
        private readonly IEditor Editor;

        private IGraphicSpace graphicSpace;

        private NodeObject m_owner;

        /// <summary>
        /// Static, so the thickness and alignment chosen in one run become the defaults of the next
        /// run in the same process: 10 and Bottom until changed.
        /// </summary>
        static double m_dHeight = 10;
        static PaneAlignment m_Just = PaneAlignment.Bottom;
        public static double Height
        {
            get
            {
                return PanelCreateTrans.m_dHeight;
            }
            set
            {
                PanelCreateTrans.m_dHeight = value;
            }
        }
        public static PaneAlignment Just
        {
            get
            {
                return PanelCreateTrans.m_Just;
            }
            set
            {
                PanelCreateTrans.m_Just = value;
            }
        }

        public void Start()
        {
            try
            {
                if (!Check())
                {
                    return;
                }
                DoIt();
            }
            catch (Exception ex)
            {
                // Any exception, including one raised while saving, ends the command, and only its
                // message is shown.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 检查
        /// </summary>
        /// <returns></returns>
        private bool Check()
        {
            // Without an owner there is nowhere to attach the pane, so the user is asked to set a
            // current node.
            if (m_owner == null)
            {
                MessageBox.Show("当前节点为空,请指定当前节点");
                return false;
            }
            ClassRelationManager manager = ClassRelationManager.Instance;
            // Accepted when IsParent or IsBrother holds for PANE and the owner. CreatePane uses
            // the same two tests to pick the save target, m_owner or m_owner.Owner.
            if (manager.IsParent(PdmsTypeManager.PANE, m_owner) || manager.IsBrother(PdmsTypeManager.PANE, m_owner))
            {
                return true;
            }
            else
            {
                // Otherwise the relation manager supplies the text shown to the user.
                string message = manager.GetParentNodeInfoForCreateNode(PdmsTypeManager.PANE);
                MessageBox.Show(message);
                return false;
            }
        }

        public PanelCreateTrans(NodeObject owner)
        {
            m_owner = owner;
            // Editor and graphicSpace come from the document that is current when the object is
            // built.
            Editor = Application.DocumentManager.CurrentDocument.Editor;
            graphicSpace = Editor.Document.GraphicSpace;
        }

        /// <summary>
        /// 开始创建PANE
        /// </summary>
        /// <returns></returns>
        private void DoIt()
        {
            IEditor pEditor = Application.DocumentManager.CurrentDocument.Editor;
            pEditor.SetFocusToCad();
            // Prompts for the start point, or [alignment (S)/thickness (T)].
            PromptPointOptions options = new PromptPointOptions("\n请输入起点或[对齐(S)/厚度(T)]:");
            options.Keywords.Add("S");
            options.Keywords.Add("T");
            // Keyword answers loop back to the same prompt, and so does any status other than OK
            // or Cancel; only a picked point or a cancel leaves the loop.
            while (true)
            {
                PromptPointResult result = pEditor.GetPoint(options);
                if (result.Status == PromptStatus.Keyword)
                {
                    string key = result.StringResult.ToUpper();
                    if (key == "S")
                    {
                        PromptKeywordOptions keyOptions = new PromptKeywordOptions("\n上(T)/中(M)/下(B)<U>:");
                        keyOptions.Keywords.Add("T");
                        keyOptions.Keywords.Add("M");
                        keyOptions.Keywords.Add("B");
                        PromptResult keyResult = pEditor.GetKeywords(keyOptions);
                        if (keyResult.Status == PromptStatus.OK)
                        {
                            string key2 = keyResult.StringResult.ToUpper();
                            // An empty answer counts as T, so Top is the default alignment. Any
                            // status other than OK leaves Just unchanged.
                            if (key2 == "T" || key2 == "")
                            {
                                Just = PaneAlignment.Top;
                            }
                            else if (key2 == "M")
                            {
                                Just = PaneAlignment.Center;
                            }
                            else if (key2 == "B")
                            {
                                Just = PaneAlignment.Bottom;
                            }
                        }
                    }
                    else if (key == "T")
                    {
                        PromptDistanceOptions options2 = new PromptDistanceOptions("\n请输入板的厚度:");
                        // The current Height is offered as the default, for example 10 on first
                        // use, and a non-OK result keeps it.
                        options2.DefaultValue = Height;
                        options2.AllowArbitraryInput = true;
                        PromptDoubleResult result2 = pEditor.GetDistance(options2);
                        if (result2.Status == PromptStatus.OK)
                        {
                            Height = result2.Value;
                        }
                    }
                }
                else if (result.Status == PromptStatus.OK)
                {
                    // The picked point becomes the pane's first vertex.
                    CreatePane(result.Value);
                    Editor.SetFocusToCad();
                    break;
                }
                else if (result.Status == PromptStatus.Cancel)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="fisrPoint"></param>
        private void CreatePane(GePoint3d fisrPoint)
        {
            // The using block disposes the creator on every exit: a save, a cancel or an
            // exception.
            using (PaneCreator paneCreator = new PaneCreator())
            {
                paneCreator.AddPoint(fisrPoint);
                paneCreator.Height = Height;
                PromptPointOptions options = new PromptPointOptions("");
                options.Keywords.Add("Z");
                options.Keywords.Add("F");
                options.UseDashedLine = true;
                PromptPointResult result = null;
                while (true)
                {
                    //设置基点
                    options.UseBasePoint = paneCreator.PointCount > 0;
                    // Once at least one vertex exists, the next pick rubber-bands from the last
                    // one. If Z has removed every vertex, the base point is turned off.
                    options.BasePoint = paneCreator.GetLastPoint();

                    // The prompt changes with the vertex count. From three vertices on, finish (F)
                    // is offered and is the default; with one or two vertices only delete-last (Z)
                    // is offered.
                    if (paneCreator.PointCount >= 3)
                    {
                        options.Message = "\n请输入下一点或[完成(F)/删除前一个顶点(Z)]<F>";
                    }
                    else if (paneCreator.PointCount > 0)
                    {
                        options.Message = "\n请输入下一点或[删除前一个顶点(Z)]";
                    }
                    else
                    {
                        options.Message = "\n请输入起点";
                    }
                    result = Editor.GetPoint(options);
                    if (result.Status == PromptStatus.OK)
                    {
                        paneCreator.AddPoint(result.Value);
                        // The new edge runs from the previous vertex to the new one. After the
                        // third pick PointCount is 3, so that edge is drawn with index 2.
                        paneCreator.DrawLine(paneCreator.GetLastLastPoint(), result.Value, paneCreator.PointCount - 1);
                    }
                    else if (result.Status == PromptStatus.Keyword)
                    {
                        if (result.StringResult.ToUpper() == "Z")
                        {
                            paneCreator.RemoveLastPoint();
                        }
                        else if (result.StringResult.ToUpper() == "F" || result.StringResult.ToUpper() == "")
                        {
                            if (paneCreator.PointCount >= 3)
                            {
                                // Same relation tests as Check: the pane is saved under the owner
                                // itself when IsParent holds, or under the owner's own Owner when
                                // IsBrother holds.
                                if (ClassRelationManager.Instance.IsParent(PdmsTypeManager.PANE, m_owner))
                                {
                                    paneCreator.Save(m_owner);
                                }
                                else if (ClassRelationManager.Instance.IsBrother(PdmsTypeManager.PANE, m_owner))
                                {
                                    paneCreator.Save(m_owner.Owner);
                                }

                                // After saving, the preview is erased and pdmode is set to 0
                                // before leaving.
                                paneCreator.ErasePointAndLine();
                                Pelretec.Graphics.Interface.ApplicationServices.Application.Instance.SetSystemVariable("pdmode", 0);
                                break;
                            }
                            else
                            {
                                // With fewer than three vertices nothing is saved. The preview is
                                // erased and pdmode is set to 0, but the loop keeps prompting.
                                Editor.WriteMessage("创建的点少于3个,无法创建板");
                                paneCreator.ErasePointAndLine();
                                Pelretec.Graphics.Interface.ApplicationServices.Application.Instance.SetSystemVariable("pdmode", 0);
                            }
                        }
                    }
                    else
                    {
                        // A cancel or any other status ends the command without saving, after the
                        // same preview cleanup.
                        paneCreator.ErasePointAndLine();
                        Pelretec.Graphics.Interface.ApplicationServices.Application.Instance.SetSystemVariable("pdmode", 0);
                        break;
                    }
                }
            }
        }
    }
}
