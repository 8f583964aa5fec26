/*
 * Turns tree-menu and named messages into ISO drawings, plan/section drawings, reports and a
 * material statistics file in CAD paper documents. Most jobs run in two steps. A request handler
 * loads or receives a DraftSpec and the nodes or views to draw, stores them in static fields, and
 * sends a command string to a paper document. A DoCommand handler later reads those fields,
 * prepares the graphic space, builds and shows the result, then clears the fields in its finally
 * block. ISO jobs are kept per graphic space in a dictionary, while plan and report jobs each use
 * a single set of static slots. Dialogs are created on first use and reused.
 */
using Pelretec.FrameWork;
using Pelretec.Graphics.Interface.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.Draft.Specification;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Draft.Transaction.Plan;
using Pelretec.Msg;
using static Pelretec.Draft.DraftModifySpec.ModifyFileForm;
using Pelretec.Draft.UI;
using Pelretec.Draft.Report;
using Pelretec.FrameWork.BaseType;
using Pelretec.Design.Pipe;//为了节点比较
using Application = Pelretec.FrameWork.Application;
using Message = Pelretec.Msg.Message;
using Panel = Pelretec.Draft.Layout.Panel;

namespace Pelretec.Draft.Transaction
{
    /// <summary>
    /// 绘图处理消息类
    /// </summary>
    public class DraftTransHandler
    {
        /// <summary>
        /// 画iso图所传的参数
        /// </summary>
        private class IsoInfoUnit
        {
            /// <summary>
            /// Graphic space of the paper document created for this ISO job; it is also the key
            /// under which the unit is stored in ms_dicIsoInfoUnit.
            /// </summary>
            public IGraphicSpace IGs;
            /// <summary>
            /// Models drawn into that space: either all selected models or exactly one model,
            /// depending on IsoContent.NewFileForEachPipe.
            /// </summary>
            public List<DraftModel> Models;
            public DraftSpec Spec;
        }

        /// <summary>
        /// 绘图的类型
        /// </summary>
        private enum DraftType
        {
            /// <summary>
            /// Makes GetDefaultSpec read DraftConfig.DefaultIsoPath; ePlane makes it read
            /// DefaultPlanPath instead.
            /// </summary>
            eIso,
            ePlane
        }

#region 字段
        /// <summary>
        /// Parameters follow the Draft.SpecFileModified message: Params[0] as SpecType, Params[1]
        /// as ModifyType, Params[2] as the file name.
        /// </summary>
        public delegate void dSpecFileChanged(SpecType eSpecType, ModifyType eModifyType, string strFileName);

        /// <summary>
        /// Because the event is static, subscribers stay referenced until they unsubscribe,
        /// whichever handler instance raised it.
        /// </summary>
        public static event dSpecFileChanged eSpecFileChanged = null;

        /// <summary>
        /// Spec of the pending ISO or plan job; set by the request handlers and reset to null in
        /// the finally blocks of DrawIsoDoCommand and DraftPlanDoCommand.
        /// </summary>
        private static DraftSpec ms_draftSpec = null;
        /// <summary>
        /// Target graphic space shared by the ISO, plan and report paths; each DoCommand handler
        /// sets it back to null when it finishes.
        /// </summary>
        private static IGraphicSpace ms_iGS = null;
        private static List<DraftModel> ms_isoModels = null;

        /// <summary>
        /// Main CAD window, filled on the first successful GetCadWindow call and reused as the
        /// owner of dialogs and message boxes.
        /// </summary>
        private static System.Windows.Forms.IWin32Window ms_wndAutoCad = null;
        private static dlgPlaneDraft ms_wndDraftPlan = null;
        /// <summary>
        /// Unlike the other dialog fields this one is per instance, so each handler instance keeps
        /// its own report dialog.
        /// </summary>
        private dlgReports m_dlgReports = null;
        private static UI.IsoSelectForm ms_wndDraftIso = null;
        /// <summary>
        /// View proxies for the pending plan job, filled either by AutoDrawPlan or by DraftPlanDo.
        /// </summary>
        private static List<ViewProxy> ms_listOfProxy = null;
        /// <summary>
        /// Nodes for the pending report; DoReport clears this list and nulls the field afterwards.
        /// </summary>
        private static List<NodeObject> ms_listOfReportNodes = null;
        private static ReportsConfig ms_reportConfig = null;
        /// <summary>
        /// Pending ISO jobs keyed by the graphic space of their paper document; created lazily in
        /// DrawIsoDo, and DrawIsoDoCommand removes each entry as it uses it.
        /// </summary>
        private static Dictionary<IGraphicSpace, IsoInfoUnit> ms_dicIsoInfoUnit = null;
#endregion

        /// <summary>
        /// 规则文件修改后通知订阅者
        /// </summary>
        [Msg.RegisterMessage("Draft.SpecFileModified")]
        static void OnSpecFileChanged(Message msg)
        {
            // An exception from any subscriber, or a parameter of the wrong type, is logged here
            // instead of reaching the message sender.
            try
            {
                if (null != eSpecFileChanged)
                {
                    // Params[0] and Params[1] are unboxed to the enums and throw if they have
                    // other types; Params[2] becomes null if it is not a string.
                    eSpecFileChanged((SpecType)msg.Params[0],
                                        (ModifyType)msg.Params[1],
                                        msg.Params[2] as string);
                }
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(ex);
                
            }
        }

        /// <summary>
        /// 自动获取Cad的MainWindow
        /// </summary>
        public static IWin32Window GetCadWindow()
        {
            // The first call asks the host for the window with the getautocadmainwindow message.
            // If Returns[0] is not an IWin32Window the field stays null, so the message is sent
            // again on the next call.
            if (ms_wndAutoCad == null)
            {
                Message msg=new Message("getautocadmainwindow");
                msg.Invoke();
                ms_wndAutoCad = msg.Returns[0] as IWin32Window;
            }
            return ms_wndAutoCad;
        }

        /// <summary>
        /// 一些后处理工作
        /// </summary>
        public static void AfterDraft()
        {
            // Called after each drawing or report is produced, so the view zooms to show the whole
            // result.
            PlanManager.PLANAPI.apiZoomExtents();
        }

        #region ISO出图

        /// <summary>
        /// 根据传入的节点获取对应轴测图类模型(也可以在设计的时候组装sch, seg到此类中)
        /// 一个分支没有sch
        /// </summary>
        static IList<DraftModel> CreateModels(NodeObject node)
        {
            // A Pipe or Branch gives one model of itself. A ZONE gives one model per direct Pipe
            // child. A node owned by a Branch gives a model of that owning branch. Any other node
            // shows a notice and returns null.
            IList<DraftModel> lstModels = new List<DraftModel>();
            if (node is Pipe || node is Branch)
            {
                DraftModel m = new DraftModel();
                m.CreateFrom(node, true);
                lstModels.Add(m);
            }
            else
            {
                if (node.Type == "ZONE")
                {
                    foreach (NodeObject obj in node.SubObjects)
                    {
                        // Only direct children of the zone are checked, and children that are not
                        // Pipe are skipped.
                        if (obj is Pipe)
                        {
                            DraftModel m = new DraftModel();
                            m.CreateFrom(obj, true);
                            lstModels.Add(m);
                        }
                    }
                }
                else if (node.Owner is Branch)
                {
                    // A component inside a branch is drawn as its whole owning branch, so two
                    // selected components of one branch give two models of that branch.
                    DraftModel m = new DraftModel();
                    m.CreateFrom(node.Owner, true);
                    lstModels.Add(m);
                }
                else
                {
                    MessageBox.Show(GetCadWindow(), "自动轴测图，必须选取节点‘分支’、‘管子’或‘分区’！", "Pelretec 自动轴测图", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return null;
                }
            }

            // An empty list, such as a zone with no pipes, is turned into null, so callers only
            // need a null check.
            if (lstModels.Count <= 0)
            {
                return null;
            }
            return lstModels;
        }

        /// <summary>
        /// 自动生成轴测图
        /// </summary>
        [Pelretec.Licence.RegisterFeature(Pelretec.Licence.RegisterFeature.FeatureEnum.DrawIso)]
        [Msg.RegisterMessage(PelretecEnum.NodeTreeRightFunction, (PelretecEnum)13001)]
        protected void AutoDrawIso(Message msg)
        {
            
            // Params[0] may be a SelectSet or a single NodeObject. A single node is wrapped into a
            // new set, and any other value ends the call silently.
            SelectSet objects = msg.Params[0] as SelectSet;
            if (objects == null)
            {
                NodeObject obj = msg.Params[0] as NodeObject;
                if (obj == null)
                {
                    return;
                }
                objects = new SelectSet();
                objects.Add(obj);
            }
            
            List<DraftModel> lstModels = new List<DraftModel>();
            // Models from every selected node are joined into one list. Nodes that give no model
            // add nothing.
            foreach (NodeObject node in objects) 
            {
                IList<DraftModel> lstTemp = CreateModels(node);
                if (null != lstTemp)
                {
                    lstModels.AddRange(lstTemp);
                }
            }

            ms_isoModels = lstModels;

            // Returning here skips loading the spec when nothing can be drawn.
            if (0 == ms_isoModels.Count)
            {
                return;
            }

            // A null result means the default ISO spec file failed to load; GetDefaultSpec has
            // already shown and logged the error.
            ms_draftSpec = GetDefaultSpec(DraftType.eIso);

            if (null == ms_draftSpec)
            {
                return;
            }

            // Builds the parameter layout DrawIsoDo reads (Params[0] spec, Params[1] model list)
            // and calls it directly, without dispatching the message.
            Message tempMsg = new Message("Draft.Iso.Do");
            tempMsg.AddParam(ms_draftSpec);
            tempMsg.AddParam(ms_isoModels);
            DrawIsoDo(tempMsg);
        }

        /// <summary>
        /// 自动打开对话框
        /// </summary>
        [Pelretec.Licence.RegisterFeature(Pelretec.Licence.RegisterFeature.FeatureEnum.DrawIso)]
        [Msg.RegisterMessage(PelretecEnum.NodeTreeRightFunction, (PelretecEnum)13000)]
        protected void DrawIso(Message msg)
        {
            // The form is created once and reused. It is shown only when hidden, so a repeated
            // command does not open a second window.
            if (null == ms_wndDraftIso)
            {
                ms_wndDraftIso = new UI.IsoSelectForm();
            }

            if (!ms_wndDraftIso.Visible)
            {
                ms_wndDraftIso.Show(GetCadWindow());
            }
        }

        /// <summary>
        /// Iso出图
        /// </summary>
        [Msg.RegisterMessage("Draft.Iso.Do")]
        [Pelretec.Licence.RegisterFeature(Pelretec.Licence.RegisterFeature.FeatureEnum.DrawIso)]
        protected void DrawIsoDo(Message msg)
        {
            //获取参数
            ms_draftSpec = msg.Params[0] as DraftSpec;
            ms_isoModels = msg.Params[1] as List<DraftModel>;
            // The dictionary persists between calls, so several documents can have ISO jobs
            // waiting at the same time.
            if (null == ms_dicIsoInfoUnit)
            {
                ms_dicIsoInfoUnit = new Dictionary<IGraphicSpace, IsoInfoUnit>();
            }

            // When false, all models go into one new paper document. When true, each model gets
            // its own document and a one-element model list; for example, three pipes give three
            // documents and three dictionary entries.
            if (!ms_draftSpec.IsoContent.NewFileForEachPipe)
            {
                IGrDocument doc = Application.DocumentManager.CreatePaperDocument();
                IsoInfoUnit infoTemp = new IsoInfoUnit();
                infoTemp.IGs = doc.GraphicSpace;
                infoTemp.Models = ms_isoModels;
                infoTemp.Spec = ms_draftSpec;
                // Registered under the new document's graphic space so DrawIsoDoCommand can find
                // the job through whichever document is current when it runs.
                ms_dicIsoInfoUnit.Add(infoTemp.IGs, infoTemp);
                doc.Editor.SetFocusToCad();
                // The two ESC characters cancel any command still active in the document before
                // Iso_ is queued; the trailing space in Iso_ acts as Enter on the CAD command
                // line.
                doc.SendStringToExecute("\x1b\x1b", true, false, false);
                doc.SendStringToExecute("Iso_ ", true, false, false);
            }
            else
            {
                foreach (DraftModel model in ms_isoModels) //逐个轴侧图生成
                {
                    IGrDocument doc = Application.DocumentManager.CreatePaperDocument();
                    IsoInfoUnit infoTemp = new IsoInfoUnit();
                    infoTemp.IGs = doc.GraphicSpace;
                    infoTemp.Models = new List<DraftModel>();
                    infoTemp.Models.Add(model);
                    infoTemp.Spec = ms_draftSpec;
                    ms_dicIsoInfoUnit.Add(infoTemp.IGs, infoTemp);
                    doc.Editor.SetFocusToCad();
                    doc.SendStringToExecute("\x1b\x1b", true, false, false);
                    doc.SendStringToExecute("Iso_ ", true, false, false);
                    // Refreshes the screen after each document is queued in the per-model loop.
                    doc.Editor.UpdateScreen();
                }
            }
        }

        /// <summary>
        /// Iso出图
        /// </summary>
        [Msg.RegisterMessage("Draft.Iso.DoCommand")]
        static private void DrawIsoDoCommand()
        {
            try
            {
                // With no pending jobs nothing is drawn, but the finally block still resets the
                // shared fields.
                if (ms_dicIsoInfoUnit != null && ms_dicIsoInfoUnit.Count > 0)
                {
                    IsoInfoUnit infoTemp = null;
                    //图纸生成后,初始化样式等内容
                    ms_iGS = Application.DocumentManager.CurrentDocument.GraphicSpace;
                    // Looks the job up by the current document's graphic space. If there is no
                    // entry, infoTemp stays null and reading its Spec throws, which the catch
                    // reports as a failed ISO drawing.
                    ms_dicIsoInfoUnit.TryGetValue(ms_iGS, out infoTemp);
                    // The entry is removed before drawing, so a job that throws is not picked up
                    // again for this space.
                    ms_dicIsoInfoUnit.Remove(ms_iGS);
                    ms_draftSpec = infoTemp.Spec;
                    ms_isoModels = infoTemp.Models;
                    // Passing true applies the ISO dimension style and the IsoContent layer
                    // colours and line weights.
                    PrepareSpace(ms_iGS, ms_draftSpec, true);

                    //创建并显示轴测图
                    Panel panel = DraftTransaction.CreatePaper(ms_isoModels, ms_draftSpec);
                    panel.Show(ms_iGS);
                    AfterDraft();
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(GetCadWindow(), "生成轴测图失败，信息:" + e.Message + "\n\n详细信息请查看Pdmax日志记录（命令'openlog'）。", "Pelretec·轴测图", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                ErrorManager.Error(e);
            }
            finally //清除工作
            {
                // Cleared whether drawing succeeded or not. Jobs queued for other documents remain
                // in the dictionary.
                ms_iGS = null;
                ms_draftSpec = null;
                ms_isoModels = null;
            }

        }

#endregion

#region 平断面图出图功能
        /// <summary>
        /// 自动生成平断面图(参数为图形空间和节点集)
        /// </summary>
        [Msg.RegisterMessage(Pelretec.FrameWork.PelretecEnum.NodeTreeRightFunction, (PelretecEnum)13007)]
        [Pelretec.Licence.RegisterFeature(Pelretec.Licence.RegisterFeature.FeatureEnum.DrawPlan)]
        protected void AutoDrawPlan(Message msg)
        {
            // Exactly two parameters are expected: the target graphic space and the nodes to draw.
            if (msg.Params.Count != 2)
            {
                return;
            }
            ms_iGS = msg.Params[0] as IGraphicSpace;
            if (null == ms_iGS)
            {
                return;
            }
            List<NodeObject> lstNodes = new List<NodeObject>();
            object obj = msg.Params[1];
            // A SelectSet contributes all of its nodes, a single IDraw object is cast to
            // NodeObject, and any other value ends the call.
            if (obj is SelectSet)
            {
                SelectSet objects = (SelectSet)obj;
                lstNodes.AddRange(objects);
            }
            else if (obj is IDraw)
            {
                lstNodes.Add((NodeObject)obj);
            }
            else
            {
                return;
            }

            ms_draftSpec = GetDefaultSpec(DraftType.ePlane);
            // Both the spec and its PlotAndLayoutSpec are required, since the views to draw come
            // from the latter.
            if (null == ms_draftSpec || null == ms_draftSpec.PlotAndLayoutSpec)
            {
                ErrorManager.Error("自动出平断面图失败: 获取平断面图默认规则失败！");
                return;
            }
            if (ms_draftSpec.PlotAndLayoutSpec.ListModelViews.Count == 0)
            {
                MessageBox.Show("默认规则文件中没有视图项！", "Pelretec 平断面图出图", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            List<ViewProxy> lstViewProxy = new List<ViewProxy>();
            // One ViewProxy is made per view in the default spec, and each one has its DraftNodes
            // replaced by the passed nodes, so every view draws the same node set.
            foreach (PropertyForViewOfModel viewpro in ms_draftSpec.PlotAndLayoutSpec.ListModelViews)
            {
                ViewProxy modelview = new ViewProxy(viewpro);
                modelview.ModelPropery.DraftNodes.Clear();
                modelview.ModelPropery.DraftNodes.AddRange(lstNodes); //根据传入的参数修改下
                lstViewProxy.Add(modelview);
            }
            ms_listOfProxy = lstViewProxy;

            // Unlike DraftPlanDo, this draws straight into the given graphic space. It creates no
            // new document and sends no command string.
            DraftPlanDoCommand();
        }

        /// <summary>
        /// 自动执行平断面图对话框
        /// </summary>
        [Msg.RegisterMessage("Draft.Plan")]
        [Pelretec.Licence.RegisterFeature(Pelretec.Licence.RegisterFeature.FeatureEnum.DrawPlan)]
        static protected void DrawPlan()
        {
            // Same lazy create-and-reuse pattern as the ISO selection form.
            if (ms_wndDraftPlan == null)
            {
                ms_wndDraftPlan = new dlgPlaneDraft();
            }

            if (!ms_wndDraftPlan.Visible)
            {
                ms_wndDraftPlan.Show(GetCadWindow());
            }
        }

        /// <summary>
        /// 由Dlg向这个地方传递工作参数
        /// </summary>
        [Msg.RegisterMessage("Draft.Plan.Do")]
        [Pelretec.Licence.RegisterFeature(Pelretec.Licence.RegisterFeature.FeatureEnum.DrawPlan)]
        static protected void DraftPlanDo(Message msg)
        {
            // Params[0] must be a DraftSpec and Params[1] a List of ViewProxy; otherwise the call
            // is logged and no document is created.
            ms_draftSpec = msg.Params[0] as DraftSpec;
            ms_listOfProxy = msg.Params[1] as List<ViewProxy>;
            if (null == ms_draftSpec || null == ms_listOfProxy)
            {
                ErrorManager.Error("DraftTransHandler.DraftPlanDo 消息响应函数参数有误");
                return;
            }
            // A new paper document receives the drawing. Its graphic space is stored for
            // DraftPlanDoCommand, and the ESC/Plan_ strings follow the same pattern as the ISO
            // path.
            IGrDocument doc = Application.DocumentManager.CreatePaperDocument();
            doc.Editor.SetFocusToCad();
            ms_iGS = doc.GraphicSpace;
            doc.SendStringToExecute("\x1b\x1b", true, false, false);
            doc.SendStringToExecute("Plan_ ", true, false, false);
        }

        /// <summary>
        /// 平断面图出图的执行Command
        /// </summary>
        [Msg.RegisterMessage("Draft.Plan.DoCommand")]
        static private void DraftPlanDoCommand()
        {
            try
            {
                // Draws only when spec, views and target space are all set; otherwise nothing
                // happens, and the finally block still resets the state.
                if (null != ms_listOfProxy && null != ms_draftSpec && null != ms_iGS)
                {
                    PrepareSpace(ms_iGS, ms_draftSpec, false);
                    // CreatePaper may return null. In that case nothing is shown, but the zoom in
                    // AfterDraft still runs.
                    Panel panel = DraftTransaction.CreatePaper(ms_listOfProxy, ms_iGS, ms_draftSpec);
                    if (panel != null)
                    {
                        panel.Show(ms_iGS);
                    }
                    AfterDraft();
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(GetCadWindow(), "生成平断面图失败，信息:" + e.Message + "\n\n详细信息请查看Pdmax日志记录（命令'openlog'）。", "Pelretec·平断面图", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                ErrorManager.Error(e);
            }
            finally //不论成功与否
            {
                // PlanStatus and the stored job state are reset whatever the outcome, so the next
                // plan request starts from empty fields.
                PlanManager.PLANAPI.PlanStatus = false;
                ms_iGS = null;
                ms_draftSpec = null;
                ms_listOfProxy = null;
            }
        }

#endregion
        #region 公用函数

        /// <summary>
        /// 获取指定的Spec
        /// </summary>
        private DraftSpec GetDefaultSpec(DraftType type)
        {
            try
            {
                DraftConfig dConfig = DraftConfig.Instance;
                // The file path depends on the draft type: the ISO default for eIso and the plan
                // default otherwise.
                string strPath = (type == DraftType.eIso) ? dConfig.DefaultIsoPath : dConfig.DefaultPlanPath;
                System.Xml.XmlDocument readDoc = new System.Xml.XmlDocument();
                readDoc.Load(strPath);
                // The XML root element is turned into a spec node. If the root describes another
                // spec kind, the as cast yields null; a load or parse failure shows a message, is
                // logged, and also returns null.
                return SpecFactory.CreateNode(readDoc.DocumentElement) as DraftSpec;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("获取默认规则失败\"\n" + ex.Message, "Pelretec·出图", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorManager.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 根据Spec对当前Txt和Dim格式进行设置
        /// </summary>
        static void PrepareSpace(IGraphicSpace graphic, DraftSpec spec, bool bIsISO)
        {
            // Sets the text style, the ISO dimension style and the drawing layers. Layer colours
            // and weights are applied only when bIsISO is true and IsoContent is non-null, so plan
            // drawings get the same layers with their existing settings.
            graphic.ClearAll(true);
            IsoDimensionSpec dimSpec = spec.DimsionSpec;
            string strStyleName = "Pelretec-Draft"; //固定为这个名称，规则文件不可修改
            // Font files, height and width factor of the Pelretec-Draft style are overwritten from
            // the dimension spec on every call; the text height is also used as PriorSize.
            ITextStyleTableRecord tr = graphic.GetTextStyleTableRecord(strStyleName, true);
            tr.BigFontFileName = dimSpec.BigFontStyle;
            tr.FileName = dimSpec.FontStyle;
            tr.TextSize = dimSpec.TextHeight;
            tr.PriorSize = dimSpec.TextHeight;
            tr.XScale = dimSpec.TextWHScale;
            graphic.CurrentTextStyle = strStyleName;

            //获取标注样式
            string strDimName;
            DimStyle dim;
            if (bIsISO)
            {
                strDimName = "Pelretec-ISO标注风格";
                // The ISO dimension style is configured only when the space does not have it yet.
                // An existing style keeps its old settings and is not made current here.
                if (!graphic.HasDimStyle(strDimName))
                {
                    dim = graphic.OpenDimStyle(strDimName, true);
                    dim.EnumTextAndArray = DimStyleTextAndArrow.FirstTextThenArrow;
                    dim.EnumTextMove = DimStyleTextMove.MoveTextWithoutLeader;
                    dim.DimTextStyle = dimSpec.DimTextStyle;
                    dim.DimTextAgint = dimSpec.DimTextAgint;
                    dim.DimTextHeight = dimSpec.TextHeight;
                    graphic.CurrentDimStyle = strDimName;
                }
            }

            IsoContent content = spec.IsoContent;
            ILayerTableRecord layertr;

            //图层
            string strLayer = CadLayer.Default.ToString();
            layertr = graphic.GetLayerTableRecord(strLayer, true);
            // The Default layer takes the breadth colour in ISO drawings.
            if (bIsISO && content != null)
                layertr.Color = content.ColorOfBreadth;

            //平断面图出图所需特殊图层（过滤、标出位置管件）
            if (!bIsISO)
            {
                strLayer = CadLayer.FilterTube.ToString();
                graphic.GetLayerTableRecord(strLayer, true);

                strLayer = CadLayer.LocatePcom.ToString();
                graphic.GetLayerTableRecord(strLayer, true);
            }

            strLayer = CadLayer.PipeN.ToString();//CL-x图层中仍然可以包含其他信息(文字)
            graphic.GetLayerTableRecord(strLayer, true);

            strLayer = CadLayer.Pipes.ToString();
            layertr = graphic.GetLayerTableRecord(strLayer, true);
            if (bIsISO && content != null)
            {
                layertr.LineWeight = content.TubeLineWeight;
                layertr.Color = content.ColorOfTube;
            }

            strLayer = CadLayer.Fittings.ToString();
            layertr = graphic.GetLayerTableRecord(strLayer, true);
            if (bIsISO && content != null)
            {
                layertr.Color = content.ColorOfPcom;
                layertr.LineWeight = content.SymbolLineWeight;
            }

            strLayer = CadLayer.Welds.ToString();
            layertr = graphic.GetLayerTableRecord(strLayer, true);
            // In ISO drawings the weld layer always gets line weight 0.30, even when IsoContent is
            // null; only its colour depends on content.
            if (bIsISO)
            {
                layertr.LineWeight = LineWeight.LineWeight030;
                if (content != null)
                    layertr.Color = content.ColorOfWeld;
            }

            strLayer = CadLayer.Tag.ToString();
            layertr = graphic.GetLayerTableRecord(strLayer, true);
            if (bIsISO && content != null)
                layertr.Color = content.ColorOfTag;

            strLayer = CadLayer.Dim.ToString();
            layertr = graphic.GetLayerTableRecord(strLayer, true);
            if (bIsISO && content != null)
                layertr.Color = content.ColorOfDim;

            strLayer = CadLayer.Primary.ToString();
            layertr = graphic.GetLayerTableRecord(strLayer, true);
            // The Primary layer uses the dimension colour, the same as the Dim layer.
            if (bIsISO && content != null)
                layertr.Color = content.ColorOfDim;

            // Default is made current last, so drawing starts on that layer whichever layers were
            // set up above.
            graphic.CurrentLayer = CadLayer.Default.ToString();
        }
#endregion

        /// <summary>
        /// 报表生成对话框
        /// </summary>
        [Msg.RegisterMessage("DRAFT.Report.ShowReportUI")]
        [Pelretec.Licence.RegisterFeature(Pelretec.Licence.RegisterFeature.FeatureEnum.DoReport)]
        private void Report()
        {
            // Lazily created and shown only when hidden, matching the other dialog handlers.
            if (m_dlgReports == null)
            {
                m_dlgReports = new dlgReports();
            }

            if (!m_dlgReports.Visible)
            {
                m_dlgReports.Show(DraftTransHandler.GetCadWindow());
            }
        }

        /// <summary>
        /// 自动报表汇总命令
        /// </summary>
        [Msg.RegisterMessage("DRAFT.AutoReport")]
        [Pelretec.Licence.RegisterFeature(Pelretec.Licence.RegisterFeature.FeatureEnum.DoReport)]
        private void AutoReport(Message msg)
        {
            try
            {
                //Params[0]可能是List或者NodeObject，需要分别处理
                List<NodeObject> nodeList = null;
                // Params[0] may be a List of NodeObject, used as is, or a single NodeObject,
                // wrapped into a new list. Any other value leaves nodeList null and ends the call.
                if (msg.Params[0] is List<NodeObject>)
                {
                    nodeList = (List<NodeObject>)msg.Params[0];
                }
                else if (msg.Params[0] is NodeObject)
                {
                    nodeList = new List<NodeObject>();
                    nodeList.Add((NodeObject)msg.Params[0]);
                }
                // Only the first node's FullId is checked; a zero id there cancels the whole
                // report.
                if (nodeList == null || nodeList.Count == 0 || nodeList[0].Id.FullId == 0)
                {
                    return;
                }

                //Params[1] ReportsConfig参数可选
                ReportsConfig config = null;
                // The config in Params[1] is optional. When it is absent or has another type, the
                // default report spec file is loaded instead.
                if (msg.Params.Count > 1)
                {
                    config = msg.Params[1] as ReportsConfig;
                }
                if (config == null)
                {
                    string strPath = DraftConfig.Instance.DefaultReportSpecPath;
                    config = ReportsConfig.LoadFrom(strPath);
                }
                if (config == null)
                {
                    ErrorManager.Error("报表：获取报表规则失败，无法生成报表！");
                    return;
                }

                //如果需要创建新CAD文件，则创建，未要求则直接获取当前文件
                IGrDocument doc = Application.DocumentManager.CurrentDocument;
                // A new paper document is created only when the report goes to CAD and a new file
                // is requested; otherwise the current document is used.
                if (config.ReportToAutoCAD && config.CreateNewCADFile)
                {
                    doc = Application.DocumentManager.CreatePaperDocument();
                }
                if (doc == null)
                {
                    ErrorManager.Error("报表：获取Dwg文档IGrDocument失败！");
                    return;
                }

                // These three fields hand the job to DoReport, which reads them and then clears
                // them.
                ms_iGS = doc.GraphicSpace;
                ms_listOfReportNodes = nodeList;
                ms_reportConfig = config;

                //先获得焦点和通过SendStringToExecute立即执行空命令
                //是为了通过CAD触发屏幕绘制，解决可能存在的显示BUG
                doc.Editor.SetFocusToCad();
                doc.SendStringToExecute("\x1b\x1b", true, false, false);
                doc.SendStringToExecute("Report_ ", true, false, false);
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// Creates the reports from the state stored by AutoReport, zooms to extents, and clears
        /// that state even when creation fails.
        /// </summary>
        [Msg.RegisterMessage("DRAFT.Report.DoCommand")]
        private void DoReport()
        {
            try
            {
                ReportsManager.Instance.CreateReports(ms_reportConfig, ms_listOfReportNodes, ms_iGS);
                AfterDraft();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(GetCadWindow(), "生成报表失败，信息:" + ex.Message + "\n\n详细信息请查看Pdmax日志记录（命令'openlog'）。", "Pelretec·报表", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                ErrorManager.Error(ex);
            }
            finally
            {
                ms_iGS = null;
                ms_reportConfig = null;
                if (ms_listOfReportNodes != null)
                {
                    // When AutoReport received a List as Params[0], this field points to that same
                    // list, so clearing it also empties the sender's list.
                    ms_listOfReportNodes.Clear();
                    ms_listOfReportNodes = null;
                }
            }
        }

        /// <summary>
        /// 报表获取表格数据项工厂
        /// </summary>
        [Msg.RegisterMessage("DRAFT.GetBaseItemFactory")]
        private BasalItemFactory GetBaseItemFactory()
        {
            // Returns the shared factory instance, so every caller of this message gets the same
            // object.
            return BasalItemFactory.Instance;
        }

#region 统计管材设备功能
        /// <summary>
        /// 统计管材设备等信息
        /// </summary>
        [Msg.RegisterMessage("DRAFT.TableScheme")]
        private void CreateTableScheme()
        {
            try
            {
                string strPath = DraftConfig.Instance.DefaultReportSpecPath;
                // The material spec comes from the default report config. A null result from
                // LoadFrom throws here and ends up in the catch.
                GlobalModelFactory gmFactory = new GlobalModelFactory(ReportsConfig.LoadFrom(strPath).MaterialSpec);
                // Statistics cover the nodes selected in the active module of the active project.
                SelectSet sets = Application.Instance().ActiveProject.ActiveModule.SelectNodes;
                gmFactory.CreateWorld(sets);
                // The result is written to Config\Draft\Scheme\material.xml under the Pelretec
                // install path.
                gmFactory.SaveXml(Application.Instance().PelretecPath + "\\Config\\Draft\\Scheme\\material.xml");
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(ex);
                // Failures are both logged and shown to the user as the bare exception message.
                MessageBox.Show(ex.Message);
            }
        }
#endregion 
    }
}
