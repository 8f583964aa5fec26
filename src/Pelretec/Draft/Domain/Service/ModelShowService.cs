/*
 * Draws model nodes into a graphic space with pens chosen by a representation ruleset. Run
 * collects design components depth-first from the given nodes, skipping removed ones, puts each in
 * the group of the first RepresentationRule whose criteria evaluate true, and leaves the rest for
 * the default style in the loaded draft config. Each style becomes up to two filter-and-pen pairs,
 * one for solid and one for centre-line primitives on the style's level. For each pair a line-type
 * record is found or added in the host database, and every component of the group becomes an
 * entity given that pen's settings and then shown.
 */
using System.Collections.Generic;

using Pelretec.FrameWork;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using RalriNo;

namespace Pelretec.Draft.Domain.Service
{
    /// <summary>
    /// 模型显示服务
    /// </summary>
    internal class ModelShowService
    {
        /// <summary>
        /// Read once in the constructor and used for the whole run, both for the default style and
        /// for looking up line-type configs by a pen's line type.
        /// </summary>
        private PelretecDratConfig m_DraftConfig;
        private List<NodeObject> m_List;
        /// <summary>
        /// Must not be null when Run collects components, because the removal check calls Contains
        /// on it for every visited node.
        /// </summary>
        private List<NodeObject> m_Removes;
        private RepresentationRuleset m_RepresentationRuleset;
        private IGraphicSpace m_GraphicSpace;

        public ModelShowService(List<NodeObject> list, List<NodeObject> removes, RepresentationRuleset ruleset,IGraphicSpace space)
        {
            this.m_List = list;
            this.m_Removes = removes;
            this.m_RepresentationRuleset = ruleset;
            this.m_GraphicSpace = space;
            this.m_DraftConfig = PelretecDratConfig.Load();
        }

        public void Run()
        {
            // Nothing is drawn when there are no nodes, no ruleset or no graphic space; the checks
            // come before collection so a null list is never walked.
            if (null == m_List || m_List.Count == 0)
                return;
            if (null == m_RepresentationRuleset || null == m_GraphicSpace)
                return;

            //递归获取模型构件
            IList<DesignComponent> modelobjects = GetModelObjects();

            //设施筛选文本--画笔风格
            Dictionary<RepresentationRule, List<DesignComponent>> dic = new Dictionary<RepresentationRule, List<DesignComponent>>();
            //没有指定样式的构件
            List<DesignComponent> noRuleCompList = new List<DesignComponent>();
            // Rules are tried in the ruleset's SubObjects order and the break stops at the first
            // match, so a component matching several rules is drawn only with the earliest.
            // Example: with rules A then B both matching a pipe, the pipe lands in A's list alone.
            // Sub-objects that are not RepresentationRule are passed over.
            foreach (DesignComponent dcomp in modelobjects)
            {
                bool bok = false;
                foreach (NodeObject no in m_RepresentationRuleset.SubObjects)
                {
                    if (no is RepresentationRule)
                    {
                        RepresentationRule rule = no as RepresentationRule;
                        string strCriteria = rule.Criteria;
                        if (JudgeCriteria(strCriteria, dcomp))
                        {
                            List<DesignComponent> tem = null;
                            if (dic.ContainsKey(rule))
                            {
                                tem = dic[rule];
                            }
                            else
                            {
                                tem = new List<DesignComponent>();
                                dic.Add(rule, tem);
                            }
                            tem.Add(dcomp);
                            bok = true;
                            break;
                        }
                    }
                }
                // Components no rule claims, including every component when the ruleset holds no
                // rules, are kept for the default style.
                if (false == bok)
                {
                    noRuleCompList.Add(dcomp);
                }
            }


            // A rule whose style is null or has both flags off yields no filters, so its
            // components draw nothing and are not handed to the default style either.
            foreach (var kv in dic)
            {
                var rule = kv.Key;
                var filters = GetPrimitiveFilterBy(rule.RepresentationStyle);
                this.Show(filters, kv.Value);
            }

            //没有显示示的
            if (true)
            {
                // Unmatched components always go through the default style from the config; an
                // empty list draws nothing.
                var filters = GetPrimitiveFilterBy(this.m_DraftConfig.DefaultStyleConfig);
                this.Show(filters, noRuleCompList);
            }
        }

        /// <summary>
        /// Builds at most two pairs that share one level filter: solid primitives with SolidPen and
        /// centre-line primitives with CenterLinePen. Example: Solid true and CenterLine false
        /// gives one pair; both false gives an empty list.
        /// </summary>
        private List<FilterAndPen> GetPrimitiveFilterBy(DefaultStyleConfig style)
        {
            List<FilterAndPen> list = new List<FilterAndPen>();
            if (null == style)
                return list;

            LevelFilter levelfilter = new LevelFilter(style.Level);
            if (style.Solid)
            {
                RepresentationModeFilter rmodefilter = new RepresentationModeFilter(RepresentationMode.SolidOnly);
                AndPrimitiveFilter andprimfilter = new AndPrimitiveFilter(levelfilter, rmodefilter);
                list.Add(new FilterAndPen(andprimfilter, style.SolidPen));
            }

            if (style.CenterLine)
            {
                RepresentationModeFilter rmodefilter = new RepresentationModeFilter(RepresentationMode.CenterLineOnly);
                AndPrimitiveFilter andprimfilter = new AndPrimitiveFilter(levelfilter, rmodefilter);
                list.Add(new FilterAndPen(andprimfilter, style.CenterLinePen));
            }
            return list;
        }

        /// <summary>
        /// Same shape as the default-style overload, but reads Dlevel, Tubeflag and Cline and turns
        /// the style's Ffpen and Clpen into Pen objects through PenConvert.
        /// </summary>
        private List<FilterAndPen> GetPrimitiveFilterBy(RepresentationStyle style)
        {
            List<FilterAndPen> list = new List<FilterAndPen>();
            if (null == style)
                return list;

            LevelFilter levelfilter = new LevelFilter(style.Dlevel);
            if (style.Tubeflag)
            {
                RepresentationModeFilter rmodefilter = new RepresentationModeFilter(RepresentationMode.SolidOnly);
                AndPrimitiveFilter andprimfilter = new AndPrimitiveFilter(levelfilter, rmodefilter);
                list.Add(new FilterAndPen(andprimfilter, PenConvert.ConvertFrom(style.Ffpen)));
            }

            if (style.Cline)
            {
                RepresentationModeFilter rmodefilter = new RepresentationModeFilter(RepresentationMode.CenterLineOnly);
                AndPrimitiveFilter andprimfilter = new AndPrimitiveFilter(levelfilter, rmodefilter);
                list.Add(new FilterAndPen(andprimfilter, PenConvert.ConvertFrom(style.Clpen)));
            }

            return list;
        }

        /// <summary>
        /// Pairs a primitive filter with the pen applied to the entities that filter produces.
        /// </summary>
        private class FilterAndPen
        {
            private IPrimitiveFilter m_PrimitiveFilter;
            private Pen m_Pen;

            public FilterAndPen(IPrimitiveFilter filter, Pen pen)
            {
                this.m_PrimitiveFilter = filter;
                this.m_Pen = pen;
            }

            public IPrimitiveFilter PrimitiveFilter
            {
                get { return this.m_PrimitiveFilter; }
                set { this.m_PrimitiveFilter = value; }
            }

            public Pen Pen
            {
                get { return this.m_Pen; }
                set { this.m_Pen = value; }
            }
        }

        /// <summary>
        /// Returns the id of the line type named by the config, adding a table record only when no
        /// record of that name exists, so repeated calls with one name reuse the first record. The
        /// host database must be a CfDatabase and lineTypeConfig must not be null, since its Name
        /// is read first.
        /// </summary>
        private IObjectId CreateLineTableRecord(LineTypeConfig lineTypeConfig)
        {
            CfDatabase db = this.m_GraphicSpace.HostDatabase as CfDatabase;
            CfLinetypeTable lttable = db.LinetypeTable;


            string eachname = lineTypeConfig.Name;
            IObjectId ltId = null;
            if (!lttable.Has(eachname))
            {
                CfLinetypeTableRecord cfrr = new CfLinetypeTableRecord();
                cfrr.AsciiDescription = eachname;
                cfrr.Name = eachname;
                List<double> doublelist = lineTypeConfig.GetDoubleArray();
                // Dash count and dash lengths come straight from the config's double array, in
                // order.
                cfrr.NumDashes = doublelist.Count;
                cfrr.IsScaledToFit = true;
                double patlen = 0;
                for (int i = 0; i < doublelist.Count; i++)
                {
                    cfrr.SetDashLengthAt(i, doublelist[i]);
                    // The pattern length is the sum of the absolute dash lengths, for example dashes 5, -2
                    // and 1 give 8.
                    patlen += System.Math.Abs(doublelist[i]);
                }
                cfrr.PatternLength = patlen;
                ltId = lttable.Add(cfrr);
                // The record is disposed once Add has returned its id, and the table is disposed
                // on both paths before returning.
                cfrr.Dispose();
            }
            else
            {
                ltId = lttable[eachname];
            }
            lttable.Dispose();
            return ltId;
        }

        /// <summary>
        /// Every filter runs over the whole list, so one component can be shown twice, once as
        /// solid and once as centre line, each with its own pen.
        /// </summary>
        private void Show(List<FilterAndPen> filters, List<DesignComponent> list)
        {
            foreach (FilterAndPen filter in filters)
            {
                this.Show(filter, list);
            }
        }


        private void Show(FilterAndPen filter, List<DesignComponent> list)
        {
            Pen pen = filter.Pen;
            // The pen's line type picks the config, and the line-type record is resolved once per
            // filter rather than per component.
            LineTypeConfig linetypeconfig = this.m_DraftConfig.PenConfig.Find(pen.LineType);
            IObjectId lineTypeId = CreateLineTableRecord(linetypeconfig);

            Color lineColor = pen.Color;//如果设置颜色为BYBLOCK，则实际的颜色由构件的显示参数决定
            foreach (DesignComponent dcomp in list)
            {
                // A component that yields no entity for this filter is skipped and gets no line
                // type, weight or colour.
                IGrEntity entity = dcomp.CreateEntity(filter.PrimitiveFilter);
                if (null == entity)
                    continue;

                if (null != lineTypeId)
                    entity.LineTypeId = lineTypeId;
                // Width is scaled by 100 and truncated to int before the cast to LineWeight; for
                // example a width of 0.5 gives 50.
                entity.LineWeight = (LineWeight)(int)(pen.Width * 100);
                // A ByBlock colour hands the choice to the component's own colour; any other
                // colour, including null, is assigned as is.
                if (null != lineColor && lineColor.ColorMethod == ColorMethod.ByBlock)
                {
                    entity.Color = dcomp.GetColor();
                }
                else
                {
                    entity.Color = lineColor;
                }

                GraphicParam gp = dcomp.GetGraphicParam();
                gp.Id = null;
                m_GraphicSpace.Show(entity, gp);
            }
        }

        /// <summary>
        /// Draws with the filter and the component's own colour only, setting no line type or
        /// weight on the entity.
        /// </summary>
        private void Show(IPrimitiveFilter filter,List<DesignComponent> list)
        {
            foreach (DesignComponent dcomp in list)
            {
                IGrEntity entity = dcomp.CreateEntity(filter);
                if (null == entity)
                    continue;
                entity.Color = dcomp.GetColor();
                GraphicParam gp = dcomp.GetGraphicParam();
                gp.Id = null;
                m_GraphicSpace.Show(entity, gp);
            }
        }

        /// <summary>
        /// Evaluates the criteria expression in the component's context; any exception, whether
        /// from parsing or from casting the result to bool, counts as no match, so a broken
        /// criteria string makes its rule match nothing.
        /// </summary>
        private bool JudgeCriteria(string strCriteria, DesignComponent comp)
        {
            try
            {
                BaseContextHandleStrategy context = comp.GetContext();
                Variant result = ExpParser.ParseExp(strCriteria, context);
                return (bool)result;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 递归框架节点对象，获取模型构件
        /// </summary>
        /// <returns>返回类型为IList</returns>
        private IList<DesignComponent> GetModelObjects()
        {
            //首先递归查询所有模型构件对象
            IList<DesignComponent> drawList = new List<DesignComponent>();
            // Nodes are visited in list order and each is walked depth-first, so components come
            // out in that order.
            foreach (NodeObject node in m_List)
            {
                GetModelObjects(node, drawList);
            }
            return drawList;
        }

        /// <summary>
        /// 递归框架节点对象，获取模型构件
        /// </summary>
        /// <param name="drawList">需要返回的模型构件列表</param>
        private void GetModelObjects(NodeObject node, IList<DesignComponent> drawList)
        {
            // A node the model part removes is left out with all it holds.
            if (m_Removes.Contains(node))
                return;
            // A branch contributes its sub-objects first and then its head's tube; that tube goes
            // through the same removal check as any other node.
            if (node is Branch)//处理一个Branch中只有一根管子的场景
            {
                var br = node as Branch;
                foreach (NodeObject no in br.SubObjects)
                {
                    GetModelObjects(no, drawList);
                }
                GetModelObjects(br.GetBranchHead().Tube, drawList);
                return;
            }

            // A design component is collected and not walked further, so its own sub-objects are
            // never collected; a tube component adds its tube right after itself.
            if (node is DesignComponent)
            {
                drawList.Add(node as DesignComponent);

                #region 将弯头的管子和头部都返回给显示服务
                if (node is ITubeComponent)
                {
                    drawList.Add(((ITubeComponent)node).Tube);
                }
                #endregion

                return;
            }

            // Any other node serves only as a container: its children are walked and the node
            // itself is not drawn.
            foreach (NodeObject no in node.SubObjects)
            {
                GetModelObjects(no, drawList);
            }
            
        }
    }
}
