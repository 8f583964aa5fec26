/*
 * Converts the visible piping components of a plan view into drawing symbols and sends them to the
 * plan drawing API. The constructor fixes the bore threshold that splits single-line from
 * double-line drawing and loads the symbol library. Create walks the plan entity's node map and
 * picks a builder by component type through the CreatePipeComponentSymbol delegate. Each builder
 * returns a PipeComponentSymbol holding welds, a symbol entity, polylines and an error state, and
 * PostComponentSymbols then draws it according to the spec switches. All builders share
 * m_planEntity for model-to-draft conversion and the view direction, m_symbolManager for lookups,
 * and m_dbTagBore.
 */
#region 命名空间引用

using System;
using System.Collections.Generic;

#region Using Project
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;

using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.Draft.Specification;
using Pelretec.Catalogue.CatalogueDomain;
using Category = Pelretec.Catalogue.CatalogueDomain.Category;
using Pelretec.FrameWork;
using Pelretec.Msg;


using Pelretec.Draft.Symbol;
#endregion 

#endregion
   
namespace Pelretec.Draft.Transaction.Plan
{
    class PlanSymbolService
    {
        #region 定义符号后缀
        /// <summary>
        /// Suffixes appended to a symbol key by view orientation: PretreatKey adds -C when the flow
        /// is parallel to the view direction, -A when only the axis is, and -B when both are
        /// perpendicular to it; the elbow builder also appends -A for a non-90° elbow.
        /// </summary>
        private const string mc_strSymbolLookDown = "-A";//看下部
        private const string mc_strSymbolLookAtSide = "-B";//看旁边
        private const string mc_strSymbolLookAtHead = "-C";//看顶头

        #endregion

        #region Private Member
        /// <summary>
        /// Bore threshold in model units: a component with an arrive or leave bore above it is
        /// drawn as double-line, and CreatePPointLine adds welds only on legs with bore at or below
        /// it.
        /// </summary>
        private double m_dbTagBore;
        /// <summary>
        /// 平面图顶层结构对象
        /// </summary>
        private PlanEntity m_planEntity;

        /// <summary>
        /// 数据根对象
        /// </summary>
        private DraftSpec m_Spec;

        /// <summary>
        /// 符号管理器
        /// </summary>
        private SymbolManager m_symbolManager; 
        #endregion

        #region Contructor
        /// <summary>
        /// 构造函数
        /// </summary>
        public PlanSymbolService(PlanEntity planEntity, DraftSpec spec)
        {
            // The spec and plan entity must be set before the threshold is computed, because the
            // threshold is read from the plan content for the view's model scale.
            m_Spec = spec;
            m_planEntity = planEntity;
            m_dbTagBore = m_Spec.PlanContent.GetSingleDoubleLineDivision(m_planEntity.ViewProxy.ModelPropery.Scale);

            // 创建符号管理器
            IsoDimensionSpec dimSpec = m_Spec.DimsionSpec;
            // One symbol manager per service, loaded once from the dimension spec's symbol file;
            // every FindSymbol and FindWeld call in the builders goes through it.
            m_symbolManager = new SymbolManager();
            m_symbolManager.LoadSymbolsASC(dimSpec.SymbolFile);
        }
        #endregion

        #region Public Method
        /// <summary>
        /// 创建管道组件符号
        /// </summary>
        public void Create()
        {
            // Any exception that escapes the whole pass is reported through ErrorManager and not
            // rethrown, so the caller always returns normally; errors for single components are
            // handled inside the loop.
            try
            {
                CreatePipeComponentSymbols();
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        } 
        #endregion

        #region Private Method
        /// <summary>
        /// 创建管道组件的符号
        /// </summary>
        private void CreatePipeComponentSymbols()
        {
            // Nothing is drawn unless single-line pipes or centre lines are enabled, and
            // PostComponentSymbols tests the same two switches to choose what to draw.
            if (!m_Spec.PlanContent.PipeSingle && !m_Spec.PlanContent.DrawingPipe.PipeCenterLine)
                return;
            // The builder delegate is reassigned for each component before it is invoked.
            CreatePipeComponentSymbol cpcs = null;

            // The map's keys hold several node kinds; only PipeComponent keys are symbolised, and
            // each is looked up again to read its plan object's visibility.
            foreach (object o in m_planEntity.MapNodeToPlanObjects.Keys)
            {
                if (o is PipeComponent)
                {
                    PlanObject obj = m_planEntity.MapNodeToPlanObjects[o];
                    // Hidden nodes produce no symbol, welds or lines.
                    if (!obj.NodeVisible)
                        continue;
                    PipeComponent comObj = o as PipeComponent;
                    if (comObj == null)
                        continue;
                    if (!PlanEntity.IsPipingPipe(comObj))
                        continue;
                    // Components without both point 1 and point 2 are skipped, so the two-point
                    // builders and the flow direction from point 1 to point 2 can rely on them.
                    GmPPoint GmpPt1 = comObj.GetPoint(1), GmpPt2 = comObj.GetPoint(2);
                    if (GmpPt1 == null || GmpPt2 == null)
                        continue;

                    // The type is upper-cased before dispatch, so "elbo" and "ELBO" both reach
                    // CreateElboAndBend; any type not listed, for example "VALV", falls through to
                    // CreateDefault.
                    switch (comObj.Type.ToUpper())
                    {
                        case "ELBO":
                        case "BEND":
                            cpcs = new CreatePipeComponentSymbol(CreateElboAndBend);
                            break;
                        case "TEE":
                            cpcs = new CreatePipeComponentSymbol(CreateTee);
                            break;
                        case "CROS":
                            cpcs = new CreatePipeComponentSymbol(CreateCross);
                            break;
                        case "FLAN":
                        case "REDU":
                            cpcs = new CreatePipeComponentSymbol(CreateFlanAndReduce);
                            break;
                        case "WELD":
                            cpcs = new CreatePipeComponentSymbol(CreateWeldNode);
                            break;
                        default:
                            cpcs = new CreatePipeComponentSymbol(CreateDefault);
                            break;
                    }

                    // Each component runs in its own try block, so a builder that throws (such as
                    // a tee with no branch point) logs its Type, Id and exception text and the
                    // loop moves on to the next component.
                    try
                    {
                        PipeComponentSymbol comCtrl = cpcs(comObj);
                        PostComponentSymbols(comCtrl);                        
                    }
                    catch (Exception e)
                    {
                        string strMsg = string.Format("符号化管件 Type='{0}' Id='{1}' 时发生异常，信息：\r\n{2}", comObj.Type, comObj.Id, e.ToString());
                        ErrorManager.Error(strMsg);
                    }
                }
            }
        }

        /// <summary>
        /// 创建法兰及异径管符号
        /// </summary>
        private PipeComponentSymbol CreateFlanAndReduce(PipeComponent com)
        {
            // Flanges and reducers use only points 1 and 2 as their two ends.
            GmPPoint p0 = com.GetPoint(1);
            GmPPoint pX = com.GetPoint(2);

            // Create the symbol component object.
            GeDirection3d viewDirection = m_planEntity.ViewProxy.GetViewDirection();

            // A straight line from end 1 to end 2 is drawn only when neither end faces the viewer
            // and the component is double-line; if either end is parallel to the view direction,
            // or the component is single-line, CreateDefault looks up a catalogue symbol.
            bool bParallelFlag1 = p0.Axis.Direction.IsParallelTo(viewDirection), bParallelFlagX = pX.Axis.Direction.IsParallelTo(viewDirection);
            if (!bParallelFlag1 && !bParallelFlagX)
            {
                PipeComponentSymbol comSymbol = new PipeComponentSymbol(com, true, m_dbTagBore);
                if (comSymbol.IsDoubleLinePipe)
                {
                    List<GePoint3d> listGePoint3d = new List<GePoint3d>();
                    listGePoint3d.Add(m_planEntity.ModelToDraft(p0.Axis.Location));
                    listGePoint3d.Add(m_planEntity.ModelToDraft(pX.Axis.Location));
                    comSymbol.ExternLines.Add(listGePoint3d);
                    return comSymbol;
                }
            }
            return CreateDefault(com);
        }

        /// <summary>
        /// 创建三通的符号
        /// </summary>
        private PipeComponentSymbol CreateTee(PipeComponent com)
        {
            // A - Arrive, L - Leave, X - Branch
            GmPPoint p0 = com.GetPoint(0), pA = com.GetArrivePoint(), pL = com.GetLeavePoint();
            // Fills slots indexed by point number minus one with the arrive and leave points; the
            // first empty slot is the branch. Example: arrive 1, leave 2 leaves slot 2 empty, so
            // pX = GetPoint(3). Point numbers must be 1 to 3 to fit the array.
            GmPPoint pX = null;
            GmPPoint[] allPoints = new GmPPoint[3];
            allPoints[pA.Number - 1] = pA;
            allPoints[pL.Number - 1] = pL;
            for (int i = 0; i < 3; i++)
            {
                if (allPoints[i] == null)
                {
                    pX = com.GetPoint(i + 1);
                    allPoints[i] = pX;
                    break;
                }
            }
            // The exception is caught by the per-component handler in CreatePipeComponentSymbols
            // and reported with the tee's Type and Id.
            if (pX == null)
                throw new Exception("三通 " + com.Id + " 缺少分支连接点～！");

            // 创建组件的符号对象
            PipeComponentSymbol comSymbol = new PipeComponentSymbol(com, true, m_dbTagBore);

            GeDirection3d viewDirection = m_planEntity.ViewProxy.GetViewDirection();
            // Each leg adds a line from its end to the centre point 0 unless that leg's axis faces
            // the viewer, so a leg pointing at the viewer leaves no line.
            CreatePPointLine(p0, pA, viewDirection, comSymbol);
            CreatePPointLine(p0, pL, viewDirection, comSymbol);
            CreatePPointLine(p0, pX, viewDirection, comSymbol);

            return comSymbol;
        }

        /// <summary>
        /// 创建四通的符号
        /// </summary>
        private PipeComponentSymbol CreateCross(PipeComponent com)
        {
            // A - Arrive, L - Leave, X - Branch
            GmPPoint p0 = com.GetPoint(0), pA = com.GetArrivePoint(), pL = com.GetLeavePoint();
            GmPPoint pX = null, pY = null;
            // Same slot method as the tee with four points: the first empty slot becomes pX and
            // the second pY. Example: arrive 2, leave 4 gives pX = GetPoint(1) and pY =
            // GetPoint(3).
            GmPPoint[] allPoints = new GmPPoint[4];
            allPoints[pA.Number - 1] = pA;
            allPoints[pL.Number - 1] = pL;
            for (int i = 0; i < 4; i++)
            {
                if (allPoints[i] == null)
                {
                    if (pX == null)
                    {
                        pX = com.GetPoint(i + 1);
                        allPoints[i] = pX;
                    }
                    else
                    {
                        pY = com.GetPoint(i + 1);
                        allPoints[i] = pY;
                        break;
                    }
                }
            }
            // Both branch points must be found, otherwise the cross cannot be drawn and the
            // per-component handler reports it.
            if (pX == null || pY == null)
                throw new Exception("四通 " + com.Id + "缺少分支连接点～！");

            // 创建组件的符号对象
            PipeComponentSymbol comSymbol = new PipeComponentSymbol(com, true, m_dbTagBore);

            GeDirection3d viewDirection = m_planEntity.ViewProxy.GetViewDirection();
            CreatePPointLine(p0, pA, viewDirection, comSymbol);
            CreatePPointLine(p0, pL, viewDirection, comSymbol);
            CreatePPointLine(p0, pX, viewDirection, comSymbol);
            CreatePPointLine(p0, pY, viewDirection, comSymbol);

            return comSymbol;
        }

        /// <summary>
        /// 创建弯头和弯管的符号
        /// </summary>
        private PipeComponentSymbol CreateElboAndBend(PipeComponent com)
        {
            // A - Arrive, L - Leave, X - Branch
            GmPPoint p0 = com.GetPoint(0), pA = com.GetArrivePoint(), pL = com.GetLeavePoint();

            // 创建组件的符号对象
            PipeComponentSymbol comSymbol = new PipeComponentSymbol(com, true, m_dbTagBore);

            // Create the welds
            GeDirection3d viewDirection = m_planEntity.ViewProxy.GetViewDirection();
            // Welds are added only for single-line elbows, and only at ends whose axis does not
            // face the viewer; CreateSymbolWeld also returns null for such ends.
            bool bParallelFlag1 = pA.Axis.Direction.IsParallelTo(viewDirection), bParallelFlag2 = pL.Axis.Direction.IsParallelTo(viewDirection);
            if (!bParallelFlag1 && !comSymbol.IsDoubleLinePipe)
                comSymbol.Welds.Add(CreateSymbolWeld(com, pA)); // A is weld
            if (!bParallelFlag2 && !comSymbol.IsDoubleLinePipe)
                comSymbol.Welds.Add(CreateSymbolWeld(com, pL)); // L is weld

            // Bend point are overlysome to many pipe component, Do not create its symbol.
            if (pA.Axis.Direction.IsParallelTo(pL.Axis.Direction, 0.001))
                return comSymbol;
            
            // The plane through the centre, arrive and leave points holds the bend. If its normal
            // is not perpendicular to the view direction, the turn is visible in the drawing and
            // is drawn as the polyline arrive–centre–leave, so no symbol lookup is needed.
            GePlane plane = new GePlane(p0.Axis.Location, pA.Axis.Location, pL.Axis.Location);
            if (!plane.Normal.IsPerpendicularTo(m_planEntity.ViewProxy.GetViewDirection(), 0.01))
            {
                List<GePoint3d> listGePoint3d = new List<GePoint3d>();
                listGePoint3d.Add(m_planEntity.ModelToDraft(pA.Axis.Location));
                listGePoint3d.Add(m_planEntity.ModelToDraft(p0.Axis.Location));
                listGePoint3d.Add(m_planEntity.ModelToDraft(pL.Axis.Location));
                comSymbol.ExternLines.Add(listGePoint3d);
                return comSymbol;
            }

            // The key is taken without a view suffix because this method appends its own; a null
            // key sets eNoSymbolKey through the property setter.
            comSymbol.SymbolKey = GetSymbolKey(com, false);
            if (comSymbol.SymbolKey == null)
                return comSymbol; // Can'nt find symbol key.

            GmPPoint pSidePoint = null, pTopPoint = null;
            // From here the view direction lies in the bend plane, so one leg should lie in the
            // drawing plane (the side leg) and the other runs towards or away from the viewer (the
            // top leg); if neither leg is perpendicular to the view direction, the elbow is marked
            // eCanntTransact.
            if (pA.Axis.Direction.IsPerpendicularTo(m_planEntity.ViewProxy.GetViewDirection(), 0.01))
            {
                pSidePoint = pA;
                pTopPoint = pL;
            }
            else if (pL.Axis.Direction.IsPerpendicularTo(m_planEntity.ViewProxy.GetViewDirection(), 0.01))
            {
                pSidePoint = pL;
                pTopPoint = pA;
            }
            else
            {
                comSymbol.Error = PipeComponentSymbol.ErrorType.eCanntTransact;
                return comSymbol;
            }

            // An angle above π/2 means the top leg points against the view direction. Then the
            // side leg is drawn to the centre, and a single-line elbow gets key + "-A" when its
            // angle differs from 90 by more than 0.1 (for example 45), otherwise key + "-D".
            double dbAngle = pTopPoint.Axis.Direction.AngleTo(m_planEntity.ViewProxy.GetViewDirection());
            if (dbAngle > Math.PI / 2)
            {
                List<GePoint3d> listGePoint3d = new List<GePoint3d>();
                listGePoint3d.Add(m_planEntity.ModelToDraft(pSidePoint.Axis.Location));
                listGePoint3d.Add(m_planEntity.ModelToDraft(p0.Axis.Location));
                comSymbol.ExternLines.Add(listGePoint3d);
                if (!comSymbol.IsDoubleLinePipe)
                {
                    comSymbol.SymbolKey += (Math.Abs(com.Angle - 90) > 0.1) ? mc_strSymbolLookDown : "-D";
                    Symbol.Symbol sym = m_symbolManager.FindSymbol(comSymbol.SymbolKey, false);
                    // If the suffixed key is not in the library, CreateDraftSymbol returns null
                    // and the SymbolEntity setter records eNoSymbol.
                    comSymbol.SymbolEntity = CreateDraftSymbol(sym, pSidePoint, p0.Axis.Location, false);
                }
            }
            else
            {
                // Otherwise only a line is drawn, from the side point to the centre moved half a
                // bore along the side axis. Example: bore 100 at scale 0.01 gives otherDim 1, so
                // the end is moved 0.5 draft units.
                List<GePoint3d> listGePoint3d = new List<GePoint3d>();
                listGePoint3d.Add(m_planEntity.ModelToDraft(pSidePoint.Axis.Location));

                GePoint3d p1 = m_planEntity.ModelToDraft(p0.Axis.Location);
                double otherDim = pA.Bore * m_planEntity.ViewProxy.ModelPropery.Scale;
                p1 += (m_planEntity.ModelToDraft(pSidePoint.Axis.Direction) * otherDim) / 2;

                listGePoint3d.Add(p1);
                comSymbol.ExternLines.Add(listGePoint3d);
            }

            return comSymbol;
        }

        /// <summary>
        /// 创建焊口节点的符号
        /// </summary>
        private PipeComponentSymbol CreateWeldNode(PipeComponent com)
        {
            // A weld node is drawn as a one-point polyline at the component's position; with no
            // symbol entity and one polyline, PostComponentSymbols sends it through the
            // ExternLines branch.
            PipeComponentSymbol comSymbol = new PipeComponentSymbol(com, false, m_dbTagBore);
            List<GePoint3d> listGePoint3d = new List<GePoint3d>();
            listGePoint3d.Add(m_planEntity.ModelToDraft(com.GetPos()));
            comSymbol.ExternLines.Add(listGePoint3d);
            return comSymbol;
        }

        /// <summary>
        /// 创建默认管件符号
        /// </summary>
        private PipeComponentSymbol CreateDefault(PipeComponent com)
        {
            // CanNoSymbol is false, so a default component without a symbol can end in the error
            // branch of PostComponentSymbols. When the key is null the entity is null too, and
            // Error ends as eNoSymbol because that setter runs last.
            PipeComponentSymbol comSymbol = new PipeComponentSymbol(com, false, m_dbTagBore);
            comSymbol.SymbolKey = GetSymbolKey(com, true);
            comSymbol.SymbolEntity = CreateDraftSymbol(com, comSymbol.SymbolKey);

            // Create the welds.
            int iPointCount = com.GetPointCount();
            // Points are numbered from 1, so every connection point of the component gets a weld
            // attempt.
            for (int i = 1; i <= iPointCount; i++)
            {
                GmPPoint p = com.GetPoint(i);
                comSymbol.Welds.Add(CreateSymbolWeld(com, p));
            }

            return comSymbol;
        }
        
        /// <summary>
        /// 发送符号到界面
        /// </summary>
        private void PostComponentSymbols(PipeComponentSymbol comSymbol)
        {
            // Builders always set PipeCom, so this only guards against a null builder result.
            if (comSymbol == null || comSymbol.PipeCom == null)
                return;

            // 输出错误消息
            string strErrorMsg = comSymbol.GetErrorMessage();
            // The error text is written before any drawing, whichever branch runs next.
            if (strErrorMsg != null)
                PlanManager.PLANAPI.apiWriteMessage(strErrorMsg);

            // 获取颜色
            Color color = comSymbol.PipeCom.GetColor();
            // The component colour is forced to ByColor so the symbol keeps the component's own
            // colour.
            color.ColorMethod = ColorMethod.ByColor;

            // 显示符号
            // 显示符号的部分小结：对于唯一的点（非A-L，Branch）只发送符号，对于两个点则发送管线，其他情况下发送管线+符号+焊口
            if (comSymbol.IsDoubleLinePipe) 
            {
                // Double-line components are drawn only as their polylines, and only when centre
                // lines are enabled; welds and symbol entity are not shown for them.
                if (m_Spec.PlanContent.DrawingPipe.PipeCenterLine && comSymbol.ExternLines.Count > 0)
                    PlanManager.PLANAPI.CreateSymbol(comSymbol.PipeCom, comSymbol.ExternLines, true, color); // 唯一的点（非A-L，Branch）的符号
            }
            else if (m_Spec.PlanContent.PipeSingle)
            {
                // In single-line mode the welds are shown first in every case, then one of four
                // outcomes: symbol plus lines, lines only, an empty draw for components allowed to
                // have no symbol, or a fallback draw.
                ShowSymbol(comSymbol.Welds, comSymbol.PipeCom, true);

                if (comSymbol.SymbolEntity != null)
                {
                    ShowSymbol(comSymbol.SymbolEntity, comSymbol.PipeCom, false);
                    PlanManager.PLANAPI.CreateSymbol(comSymbol.PipeCom, comSymbol.ExternLines, false, color); // 两个点剖铅图管道
                } 
                else if (comSymbol.ExternLines.Count > 0)
                {
                    PlanManager.PLANAPI.CreateSymbol(comSymbol.PipeCom, comSymbol.ExternLines, false, color);
                } 
                else if (comSymbol.Error == PipeComponentSymbol.ErrorType.eOK && comSymbol.CanNoSymbol)
                {
                    PlanManager.PLANAPI.CreateSymbol(comSymbol.PipeCom, comSymbol.ExternLines, true, color);
                } 
                else
                {
                    // When the spec asks for it, components that fall through every other case are
                    // drawn red to mark the missing symbol; otherwise they keep their own colour.
                    Color redColor = m_Spec.PlanContent.DrawingPipe.RedNoSymbolPipeComponent ? Color.FromRGB("255, 0, 0") : color;
                    PlanManager.PLANAPI.CreateSymbol(comSymbol.PipeCom, comSymbol.ExternLines, true, redColor); // 非A-L，Branch在非先断管道的个数时的符号
                }
            }
        }

        /// <summary>
        /// 显示一个图形符号
        /// </summary>
        private void ShowSymbol(GmEntity symbol, PipeComponent com, bool bIsWeld)
        {
            // The graphic id is "Plan." + Id for symbols and "Plan.Weld." + Id for welds, and the
            // XData is the full name, followed for welds by a 0x7 character and "Weld", so the two
            // kinds can be told apart.
            if (symbol == null || com == null)
                return;

            GraphicParam param = new GraphicParam();
            param.Id = "Plan." + (bIsWeld ? "Weld." : "") + com.Id;
            param.XData = com.GetFullName() + (bIsWeld ? (char)0x7 + "Weld" : "");
            param.Color = com.GetColor();
            // The current graphic space is obtained by invoking the "GetCurGraphicSpace" message
            // and reading its first return value; if that is not an IGraphicSpace, nothing is
            // shown.
            Message msg = new Message("GetCurGraphicSpace").Invoke();
            IGraphicSpace gs = msg.Returns[0] as IGraphicSpace;
            if (gs != null)
            {
                gs.Show(symbol, param);
                gs.ClearAll(false);
            }
        }

        /// <summary>
        /// 是否下一个元件是阀门，两个元件必须位于同一个管线分支上
        /// </summary>
        private bool NextIsValve(ITubeComponent tubeComponent, out PipeComponent valve)
        {
            // Looks one component downstream on the same branch, skipping at most one gasket.
            // Example: FLAN → GASK → VALV returns true with the valve. A component whose owner is
            // not a Branch returns false.
            valve = null;            

            Branch branch = tubeComponent.Owner as Branch;
            if (branch == null) 
                return false;

            ITubeComponent tc = branch.Next(tubeComponent);
            if (tc.Type == "GASK")
                tc = branch.Next(tc);
            if (tc.Type == "VALV")
            {
                valve = tc as PipeComponent;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 是否上一个元件是阀门，两个元件必须位于同一个管线分支上
        /// </summary>
        private bool PreIsValve(ITubeComponent tubeComponent, out PipeComponent valve)
        {
            // Mirror of NextIsValve going upstream, also skipping at most one gasket.
            valve = null;

            Branch branch = tubeComponent.Owner as Branch;
            if (branch == null)
                return false;

            ITubeComponent tc = branch.Prev(tubeComponent);
            if (tc.Type == "GASK")
                tc = branch.Prev(tc);
            if (tc.Type == "VALV")
            {
                valve = tc as PipeComponent;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 阀门符号轴线方向求取规则：无旁通点的无气动附件-沿上下游连线；
        /// 有旁通点-旁通点所在线；否则，垂直于上下游连线
        /// </summary>
        private GeVector3d GetAxis(ITubeComponent tubeComponent, GeVector3d vFlow)
        {
            // For a flange, the neighbour valve is searched by arrive number: arrive 2 looks
            // downstream, arrive 1 looks upstream, and the valve's point 3 direction is used when
            // it exists.
            switch (tubeComponent.Type)
            {
                case "FLAN":// 法兰
                    if (tubeComponent.Arrive == 2)
                    {
                        PipeComponent valve;
                        if (NextIsValve(tubeComponent, out valve) && valve.HasPoint(3))
                            return valve.GetPoint(3).Axis.Direction;
                    }
                    else if (tubeComponent.Arrive == 1)
                    {
                        PipeComponent valve;
                        if (PreIsValve(tubeComponent, out valve) && valve.HasPoint(3))
                            return valve.GetPoint(3).Axis.Direction;
                    }
                    break;
                // Valve-like components use their own point 3 direction, unless it is parallel to
                // the flow within 0.01, in which case they fall back to the default.
                case "VALV":
                case "INST":
                case "TRAP":
                case "VENT"://排气阀
                case "VTWAY":
                case "VFWAY":
                {
                    PipeComponent valve = tubeComponent as PipeComponent;
                    if (!valve.HasPoint(3))
                        break;
                    GmPPoint pVariant = tubeComponent.GetPoint(3); // 旁通点

                    GeVector3d vVariant = pVariant.Axis.Direction;
                    if (vVariant.IsParallelTo(vFlow, 0.01))
                        break;
                    return pVariant.Axis.Direction;
                }
            }
            
            // 计算和流向垂直的向量
            GeVector3d vOut = GeVector3d.ZAxis;
            if (vFlow.IsParallelTo(vOut, 0.01))
                vOut = GeVector3d.XAxis;
            return vOut;
        }

        /// <summary>
        /// 计算管件与图形块之间的平移、比例和旋转
        /// </summary>
        private GeTransformation3d TransformationBetweenSymbolAndComponent(Symbol.Symbol symbol, ITubeComponent tubeComponent)
        {
            // Maps the symbol frame (centre at the midpoint of Start and End, axis Y, flow
            // Start→End) onto the component frame (midpoint of points 1 and 2, axis from GetAxis,
            // flow point 1→point 2), all in model coordinates. The caller converts the result to
            // draft afterwards.
            GePoint3d sp = (symbol.Start + symbol.End.ToVector()) / 2; // 符号中心
            GeVector3d vSym = GeVector3d.YAxis;  // 符号中心的轴向方向
            GeVector3d vSymFlow = symbol.End - symbol.Start;  // 符号的流向（水平方向）
            GmPPoint A = tubeComponent.GetPoint(1);  // 点一
            GmPPoint L = tubeComponent.GetPoint(2);  // 点二
            GePoint3d cp = (L.Axis.Location + A.Axis.Location.ToVector()) / 2;  // 管件中心
            GeVector3d tubeFlow = L.Axis.Location - A.Axis.Location;  // 管线的流向
            // Scale is the model length over the symbol's horizontal width. Example: ends 200
            // apart and a symbol 10 wide give 20.
            double dbScale = A.Axis.Location.DistanceTo(L.Axis.Location) / Math.Abs(symbol.End.X - symbol.Start.X); // 符号的比例（相对于中心点缩放）
            GeVector3d tubeAxis = GetAxis(tubeComponent, tubeFlow); // 管线的轴向方向
            GeGeneralCoordinateSystem3d cs1 = new GeGeneralCoordinateSystem3d(new GeAxis3d(sp, vSym), new GeDirection3d(vSymFlow));
            GeGeneralCoordinateSystem3d cs2 = new GeGeneralCoordinateSystem3d(new GeAxis3d(cp, tubeAxis), new GeDirection3d(tubeFlow));
            GeTransformation3d transformation = GeTransformation3d.Displacement(cs1, cs2);
            transformation.PreMultiply(GeTransformation3d.Scaling(cp, dbScale));
            return transformation;
        }

        /// <summary>
        /// 创建两个点之间的管子
        /// </summary>
        private void CreatePPointLine(GmPPoint p0, GmPPoint pX, GeDirection3d viewDirection, PipeComponentSymbol comSymbol)
        {
            // A leg facing the viewer adds neither a line nor a weld.
            if (!pX.Axis.Direction.IsParallelTo(viewDirection))
            {
                List<GePoint3d> listGePoint3d = new List<GePoint3d>();
                listGePoint3d.Add(m_planEntity.ModelToDraft(pX.Axis.Location));
                listGePoint3d.Add(m_planEntity.ModelToDraft(p0.Axis.Location));
                comSymbol.ExternLines.Add(listGePoint3d);
                // Welds are added only on legs thin enough for single-line drawing.
                if (pX.Bore <= m_dbTagBore)
                    comSymbol.Welds.Add(CreateSymbolWeld(comSymbol.PipeCom, pX));
            }
        }

        /// <summary>
        /// 创建焊口符号的显示对象
        /// </summary>
        private GmEntity CreateSymbolWeld(PipeComponent com, GmPPoint point)
        {
            // No weld is made for a missing point or for an end whose axis faces the viewer.
            if (point == null)
                return null;
            if (point.Axis.Direction.IsParallelTo(m_planEntity.ViewProxy.GetViewDirection()))
                return null;

            // Find the weld symbol.
            Symbol.Symbol symbol = null;
            // Connection types that are empty, "0", NULL, UNSET or start with F get no weld
            // lookup; symbol stays null, so CreateDraftSymbol returns null.
            if (point.ConnectionType != null && point.ConnectionType != "0" && point.ConnectionType.ToUpper() != "NULL" && point.ConnectionType.ToUpper() != "UNSET" && !point.ConnectionType.ToUpper().StartsWith("F"))
            {
                // The weld key is the first two characters of the connection type plus "1" for
                // shop components or "0" otherwise. Example: "BWD" on a shop component gives
                // "BW1".
                string strKey = string.Format("{0}{1}", point.ConnectionType.Length > 2 ? point.ConnectionType.Substring(0, 2) : point.ConnectionType, com.Shop ? "1" : "0");
                symbol = m_symbolManager.FindWeld(strKey);

                if (symbol == null)
                    PlanManager.PLANAPI.apiWriteMessage(string.Format("{0,4} ID='{1}' 找不到焊点, 符号键='{2}';\n", com.Type, com.Id, strKey));
            }
            return CreateDraftSymbol(symbol, point, point.Axis.Location, true);
        }

        /// <summary>
        /// 创建管件符号的显示对象（焊口）
        /// </summary>
        private GmEntity CreateDraftSymbol(Symbol.Symbol symbol, GmPPoint point, GePoint3d centerPos, bool bIsWeld)
        {
            if (symbol == null)
                return null;

            // The spec line weight is cast to int and divided by 100; for example 35 becomes 0.35.
            // Only non-weld symbols get this weight.
            double dbLineWeigth = (int)m_Spec.PlanContent.PipeSingleLineWeight / 100.0; // 单静单线线粗
            GmEntity g = bIsWeld ? symbol.CreateEntity() : symbol.CreateEntity(dbLineWeigth);
            // Moves the symbol centre (midpoint of Start and End) onto the draft position of
            // centrePos.
            GePoint3d sp = (symbol.End + symbol.Start.ToVector()) / 2; // 符号中心
            GePoint3d cp = m_planEntity.ModelToDraft(centerPos); // 管件中心
            GeTransformation3d t = GeTransformation3d.Translation(sp, cp);
            double dbSym = Math.Abs(symbol.End.X - symbol.Start.X); // 符号的比例（相对于中心点缩放）
            // The scale makes the symbol width match the bore in draft units. Example: bore 100,
            // width 10, scale 0.01 gives 0.1; a weld with WeldScale 1 then gets 0.1 × 0.3 = 0.03.
            double dbScaleFactor = point.Bore / dbSym * m_planEntity.ViewProxy.ModelPropery.Scale;
            if (bIsWeld)
                dbScaleFactor = dbScaleFactor * 0.3 * m_Spec.PlanContent.WeldScale;
            t.PreMultiply(GeTransformation3d.Scaling(cp, dbScaleFactor));
            // Rotates about the draft Z axis through cp so the symbol's X direction follows the
            // projected point axis; an axis facing the viewer leaves the symbol unrotated.
            if (!point.Axis.Direction.IsParallelTo(m_planEntity.ViewProxy.GetViewDirection()))
            {
                GeDirection3d v1 = m_planEntity.ModelToDraft(point.Axis.Direction);
                double dbRotationAngle = GeDirection3d.DX.AngleWithRefTo(v1, GeDirection3d.DZ);
                t.PreMultiply(GeTransformation3d.Rotation(new GeAxis3d(cp, GeDirection3d.DZ), dbRotationAngle));
            }
            g.TransformBy(t);
            return g;
        }

        /// <summary>
        /// 创建管件符号
        /// </summary>
        private GmEntity CreateDraftSymbol(PipeComponent com, string strKey)
        {
            // 检查管件和符号
            if ((com == null) || strKey == null)
                return null;
            // Returns null when the key is missing from the library; CreateDefault then records
            // eNoSymbol through its setter.
            Symbol.Symbol symbol = m_symbolManager.FindSymbol(strKey, false);
            if (symbol == null)
                return null;

            // 克隆符号
            GmEntity clonedSymbol = symbol.CreateEntity();

            // 创建变换矩阵
            GePoint3d sp = (symbol.End + symbol.Start.ToVector()) / 2; // 符号中心
            GeVector3d vSym = GeVector3d.YAxis;	// 符号的轴向方向
            GeVector3d vSymFlow = GeVector3d.XAxis;	// 符号的流向
            double sym = Math.Abs(symbol.End.X - symbol.Start.X); // 符号水平投影，既X轴方向上的投影
            // Symbols with Start and End less than one unit apart horizontally are rejected with a
            // message, which also keeps the later divisions by sym away from zero.
            if (sym < 1)
            {
                PlanManager.PLANAPI.apiWriteMessage(string.Format("符号 SKey='{0}' 起点与终点间的水平距离为零，或未指定起点和终点~！\n", strKey));
                return null;
            }

            GmPPoint A = com.GetPoint(1);
            GmPPoint L = com.GetPoint(2);

            GeDirection3d tubeFlow = new GeDirection3d(L.Axis.Location - A.Axis.Location); // 管线的流向
            GeDirection3d tubeAxis = new GeDirection3d(GetAxis(com, tubeFlow)); // 管线的轴向方向

            GePoint3d cp = m_planEntity.ModelToDraft((A.Axis.Location + L.Axis.Location.ToVector()) / 2); // 管件中心       

            bool bFlowIsParallelToViewOrientation = tubeFlow.IsParallelTo(m_planEntity.ViewProxy.GetViewDirection());
            bool bAxisIsParallelToViewOrientation = tubeAxis.IsParallelTo(m_planEntity.ViewProxy.GetViewDirection());
            // First case: flow or axis faces the viewer. The symbol is moved in the XY plane from
            // its centre to cp, then scaled about cp and rotated about the draft Z axis.
            if (bFlowIsParallelToViewOrientation || bAxisIsParallelToViewOrientation)
            {
                // 管线流向或轴向，与视线方向平行的情况，表示管线流向或轴向是与纸面平行
                GeTransformation3d m = GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(sp, GeDirection3d.DZ), new GeGeneralCoordinateSystem3d(cp, GeDirection3d.DZ));

                double dbDim2 = 0.0; // 符号垂直方向上的管径
                double dbRotationAngle = 0.00; // 符号的旋转角度
                if (bFlowIsParallelToViewOrientation)
                {
                    // Looking along the flow, the symbol's vertical size is the bore and its Y
                    // direction follows the projected axis. Example: bore 150 at scale 0.02 gives
                    // 3, and with sym 10 the scale is 0.3.
                    dbDim2 = A.Bore * m_planEntity.ViewProxy.ModelPropery.Scale;
                    dbRotationAngle = GeDirection3d.DY.AngleWithRefTo(m_planEntity.ModelToDraft(tubeAxis), GeDirection3d.DZ);
                }
                else
                {
                    // Looking along the axis, the symbol spans the end-to-end length and its X
                    // direction follows the projected leave direction.
                    dbDim2 = A.Axis.Location.DistanceTo(L.Axis.Location) * m_planEntity.ViewProxy.ModelPropery.Scale;
                    dbRotationAngle = GeDirection3d.DX.AngleWithRefTo(m_planEntity.ModelToDraft(L.Axis.Direction), GeDirection3d.DZ);
                }

                m.PreMultiply(GeTransformation3d.Scaling(cp, dbDim2/sym));
                m.PreMultiply(GeTransformation3d.Rotation(new GeAxis3d(cp, GeDirection3d.DZ), dbRotationAngle));
                clonedSymbol.TransformBy(m);               
            }
            else if (tubeAxis.IsPerpendicularTo(m_planEntity.ViewProxy.GetViewDirection()) && // 管线的流向和轴向都在X或Y轴上
                tubeFlow.IsPerpendicularTo(m_planEntity.ViewProxy.GetViewDirection()))
            {
                // Second case: flow and axis both lie in the drawing plane, so they are converted
                // to draft directions and the symbol frame is mapped straight onto them in draft
                // space, scaled by length over width.
                tubeFlow = m_planEntity.ModelToDraft(tubeFlow);
                tubeAxis = m_planEntity.ModelToDraft(tubeAxis);

                GeTransformation3d t2 = GeTransformation3d.Displacement(
                    new GeGeneralCoordinateSystem3d(new GeAxis3d(sp, vSym), new GeDirection3d(vSymFlow)), new GeGeneralCoordinateSystem3d(new GeAxis3d(cp, tubeAxis), new GeDirection3d(tubeFlow)));

                double dbDim3 = A.Axis.Location.DistanceTo(L.Axis.Location) * m_planEntity.ViewProxy.ModelPropery.Scale;

                t2.PreMultiply(GeTransformation3d.Scaling(cp, dbDim3/sym));

                clonedSymbol.TransformBy(t2);
            }
            else
            {
                // 通过LCS到UWC的变换矩阵，求得符号的变换矩阵
                GeTransformation3d symMatrix = TransformationBetweenSymbolAndComponent(symbol, com);               
                clonedSymbol.TransformBy(symMatrix);
                m_planEntity.ModelToDraft(clonedSymbol);
            }
            return clonedSymbol;
        }

        /// <summary>
        /// 查询管件的符号键
        /// </summary>
        /// <param name="com">管道组件</param>
        /// <param name="bWithDraftTag">是否带上方向标记，仅在管道组件 Spco.Comtype == "PIPE" 时起作用</param>
        private string GetSymbolKey(PipeComponent com, bool bWithDraftTag)
        {
            // Key source order: the catalogue item's own detail text Skey, then the owning
            // category's detail text Skey, then the category's Skey. A null component or missing
            // spco gives null.
            string strSymbolKey = null;
            if (com != null)
            {
                Spco spco = com.GetSpco(); // 从目录中取得管件描述
                if (spco != null)
                {
                    DetailText dtext = spco.Detailtext;
                    if (dtext != null && dtext.Skey != null && dtext.Skey != String.Empty)
                        strSymbolKey = dtext.Skey;
                    else
                    {
                        CatalogueComponent cpt = spco.CatalogueComponent; // 从元件库中取得管件对象
                        Category ct = cpt.Owner as Category; // 取得二级类（从中方可得到符号键）
                        dtext = ct.GetDetailText();
                        if (dtext != null && dtext.Skey != null && dtext.Skey != String.Empty)
                            strSymbolKey = dtext.Skey;
                        else
                            strSymbolKey = ct.Skey;
                       
                    }
                }
            }
            // With bWithDraftTag the key goes through PretreatKey, which appends a view suffix.
            if (!bWithDraftTag)
                return strSymbolKey;

            return PretreatKey(com, strSymbolKey);
        }

        /// <summary>
        /// 预处理键值
        /// </summary>
        /// <param name="com">管件对象</param>
        /// <param name="strKey">原始的符号键值</param>
        private string PretreatKey(PipeComponent com, string strKey)
        {
            // An empty key, or a component without points 1 and 2, gives null, which the SymbolKey
            // setter records as eNoSymbolKey.
            if (strKey == null || strKey.Length == 0 || com == null)
                return null;
            GmPPoint A = com.GetPoint(1);
            GmPPoint L = com.GetPoint(2);
            if (A == null || L == null) 
                return null;

            GeDirection3d tubeFlow = new GeDirection3d(L.Axis.Location - A.Axis.Location); // 管线的流向
            GeDirection3d tubeAxis = new GeDirection3d(GetAxis(com, tubeFlow)); // 管线的轴向方向

            bool bFlowIsParallelToViewOrientation = tubeFlow.IsParallelTo(m_planEntity.ViewProxy.GetViewDirection());
            bool bAxisIsParallelToViewOrientation = tubeAxis.IsParallelTo(m_planEntity.ViewProxy.GetViewDirection());

            // Flow parallel to the view is checked before axis parallel, so a component with both
            // gets -C. Example: key "KEY" with its flow along the view becomes "KEY-C"; an oblique
            // component keeps "KEY" with no suffix.
            if (bFlowIsParallelToViewOrientation)
                strKey += mc_strSymbolLookAtHead;
            else if (bAxisIsParallelToViewOrientation)
                strKey += mc_strSymbolLookDown;
            else if (tubeFlow.IsPerpendicularTo(m_planEntity.ViewProxy.GetViewDirection()) && // 管线的流向和轴向都在X或Y轴上
                tubeAxis.IsPerpendicularTo(m_planEntity.ViewProxy.GetViewDirection()))
                strKey += mc_strSymbolLookAtSide;

            return strKey;
        }
        #endregion

        /// <summary>
        /// Per-component result passed from a builder to PostComponentSymbols; Error starts as eOK
        /// and is changed by the SymbolKey and SymbolEntity setters or set directly by a builder.
        /// </summary>
        private class PipeComponentSymbol
        {
            public enum ErrorType
            {
                eOK = 0,
                eNoSymbolKey = 1,
                eNoSymbol = 2,
                eCanntTransact = 3
            }

            /// <summary>
            /// 获取错误信息
            /// </summary>
            public string GetErrorMessage()
            {
                // Returns null for eOK, so PostComponentSymbols writes no message for components
                // without errors.
                switch (m_eErrorType)
                {
                    case ErrorType.eNoSymbolKey:
                        return string.Format("{0,4} ID='{1}' 找不到符号键;\n", PipeCom.Type, PipeCom.Id);
                    case ErrorType.eNoSymbol:
                        return string.Format("{0,4} ID='{1}' 找不到符号, 符号键='{2}';\n", PipeCom.Type, PipeCom.Id, SymbolKey);
                    case ErrorType.eCanntTransact:
                        return string.Format("{0,4} ID='{1}' 无法符号化;\n", PipeCom.Type, PipeCom.Id);
                    default:
                        return null;
                }
            }

            /// <summary>
            /// 构造函数
            /// </summary>
            public PipeComponentSymbol(PipeComponent com, bool bCanNoSymbol, double dbTagBore)
            {
                m_com = com;
                m_bCanNoSymbol = bCanNoSymbol;

                // Double-line when either the arrive or the leave bore is above the threshold;
                // missing points are ignored. Example: threshold 50, arrive 40, leave 80 gives
                // true.
                GmPPoint pArrivePoint = com.GetArrivePoint();
                if (pArrivePoint != null && pArrivePoint.Bore > dbTagBore)
                {
                    m_bDoubleLinePipe = true; 
                    return;
                }

                GmPPoint pLeavePoint = com.GetLeavePoint();
                if (pLeavePoint != null && pLeavePoint.Bore > dbTagBore)
                {
                    m_bDoubleLinePipe = true;
                }
            }

            #region Private Member
            private ErrorType m_eErrorType;
            private PipeComponent m_com;
            private bool m_bCanNoSymbol;
            private GmSet m_gmWelds = new GmSet();
            private bool m_bDoubleLinePipe;
            private GmEntity m_gmSymbol;
            private string m_strSymbolKey;
            private List<List<GePoint3d>> m_listExternLines = new List<List<GePoint3d>>();
            #endregion

            #region Public property
            public ErrorType Error
            {
                get { return m_eErrorType; }
                set { m_eErrorType = value; }
            }

            /// <summary>
            /// 符号键
            /// </summary>
            public string SymbolKey
            {
                get
                {
                    return m_strSymbolKey ;
                }
                // Setting null records eNoSymbolKey; setting a non-null key does not reset an
                // earlier error.
                set
                {
                    m_strSymbolKey = value;
                    if (value == null)
                        Error = ErrorType.eNoSymbolKey;
                }
            }

            /// <summary>
            /// 是否不得不显示其他特征
            /// </summary>
            public bool CanNoSymbol
            {
                get { return m_bCanNoSymbol; }
            }

            /// <summary>
            /// 取得管道组件
            /// </summary>
            public PipeComponent PipeCom
            {
                get { return m_com; }
            }

            /// <summary>
            /// 取得一个指示，是否为剖铅笔图
            /// </summary>
            public bool IsDoubleLinePipe
            {
                get { return m_bDoubleLinePipe; }
            }

            /// <summary>
            /// 焊点图形供显示
            /// </summary>
            public GmSet Welds
            {
                get { return m_gmWelds; }
            }

            /// <summary>
            /// 符号图形
            /// </summary>
            public GmEntity SymbolEntity
            {
                get { return m_gmSymbol; }
                // Setting null records eNoSymbol and overrides any earlier error value such as
                // eNoSymbolKey.
                set 
                {
                    m_gmSymbol = value;
                    if (value == null)
                        Error = ErrorType.eNoSymbol;
                }
            }

            /// <summary>
            /// 外部管件线，应该在进程函数中生长外部线
            /// </summary>
            public List<List<GePoint3d>> ExternLines
            {
                get { return m_listExternLines; }
            } 
            #endregion
        }

        /// <summary>
        /// Builder signature used by the type dispatch in CreatePipeComponentSymbols; every builder
        /// takes a component and returns its symbol result.
        /// </summary>
        private delegate PipeComponentSymbol CreatePipeComponentSymbol(PipeComponent com);
    }
}
