/*
 * Builds report rows from a scene tree according to a ReportFormat. Create walks the include and
 * exclude subtrees with GetTypeNodes, keeps the matching nodes that are not also found under the
 * exclude nodes, and turns each kept node into one row. CreateData evaluates every column
 * expression per node, merges rows whose key columns match and sorts them. It then formats the
 * ordinary cells, moves the global columns out of every row into a separate list of totals, and
 * finally may prepend a sequence number. Column indices stay aligned with m_format.Columns until
 * the global columns are removed, so the steps must run in this order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalriNo;
using Pelretec.FrameWork;
using Pelretec.Design.Pipe;
using PdmsTypeManager = Pelretec.FrameWork.PdmsTypeManager;
using BaseContextHandleStrategy = Pelretec.FrameWork.BaseContextHandleStrategy;
using Pelretec.Catalogue.CatalogueDomain;
using Module = Pelretec.FrameWork.Module;

namespace Pelretec.Draft.Report
{
    /// <summary>
    /// 报表数据服务器
    /// </summary>
    public class ReportDataService
    {
        private ReportFormat m_format = new ReportFormat();
        /// <summary>
        /// 报表数据服务器
        /// </summary>
        /// <param name="format">报表格式的定义</param>
        public ReportDataService(ReportFormat format)
        {
            m_format = format;
        }
        /// <summary>
        /// 获取报表所需的数据
        /// </summary>
        /// <param name="includeNodes">上层节点的查找范围</param>
        /// <param name="excludeNodes">上层节点查找范围中排除的节点（这些节点包含的子节点可以进行查找）</param>
        /// <param name="datas">查询的结果</param>
        /// <param name="globalDatas">需要进行求总的结果的数据</param>
        public void Create(IEnumerable<NodeObject> includeNodes,IEnumerable<NodeObject> excludeNodes,
            out List<List<Variant>> datas,out List<Variant> globalDatas)
        {
            // Both lists are gathered with the same type and rule filters, so an excluded subtree
            // removes exactly the nodes it would itself have produced.
            List<NodeObject> nodes = GetTypeNodes(includeNodes);
            List<NodeObject> excludes = GetTypeNodes(excludeNodes);
            // Index only advances when nothing was removed, because RemoveAt shifts the next
            // element into position i.
            int i = 0;
            while (i < nodes.Count)
            {
                if (excludes.Contains(nodes[i]))
                {
                    nodes.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
            // Formatting runs before the totals are split off, while every row still has one cell
            // per column; global columns are skipped there so their raw values are summed.
            datas = CreateData(nodes);
            List<int> globals = GetGlobalColumns();
            FormatDatas(datas, globals);
            globalDatas = ForamtGlobalData(datas, globals);
            // The sequence number is inserted after sorting and totalling, so it numbers the final
            // row order from 1 and shifts every cell one place right.
            if (m_format.IsUserSeq)
            {
                int index = 0;
                foreach (var item in datas)
                {
                    item.Insert(0, ++index);
                }
            }
        }
        /// <summary>
        /// 对于需要求和的数据进行格式化
        /// </summary>
        private List<Variant> ForamtGlobalData(List<List<Variant>> datas, List<int> globals)
        {
            List<Variant> vars = new List<Variant>();
            // Walking the global indices from last to first keeps the lower indices valid after
            // each RemoveAt; inserting at 0 restores ascending order, so globals [2,5] yield
            // [total of 2, total of 5].
            for (int i = globals.Count - 1; i >= 0; i--)
            {
                // With no rows, each global column still gets an empty Variant, so the totals list
                // always has one entry per global column.
                if (datas.Count == 0)
                {
                    vars.Insert(0, new Variant());
                    continue;
                }
                int idx = globals[i]; 
                // The first row seeds the total, so a global column that is not add-up reports the
                // first row's value rather than a sum.
                Variant sum = datas[0][idx];
                datas[0].RemoveAt(idx);
                for (int j = 1; j < datas.Count; j++)
                {
                    // m_format.Columns is indexed with the original column number, which stays
                    // correct because the column list itself is never shortened.
                    if (m_format.Columns[idx].IsAddUp)
                    {
                        try
                        {
                            sum += datas[j][idx];
                        }
                        catch (Exception ex)
                        {
                            ErrorManager.Error(ex);
                        }
                    }
                    datas[j].RemoveAt(idx);
                }
                string strFormat = m_format.Columns[idx].Format;
                // The format is applied once to the finished total, not to each summed cell.
                vars.Insert(0, GetFormatVariant(sum, strFormat));
            }
            return vars;
        }
        /// <summary>
        /// 对非需要计算总数的列进行格式化
        /// </summary>
        private void FormatDatas(List<List<Variant>> datas, List<int> globals)
        {
            int count = m_format.Columns.Count;
            int i;
            string strFormat;
            foreach (List<Variant> list in datas)
            {
                for (i = 0; i < count; i++)
                {
                    // Global cells stay raw here and are formatted after summing.
                    if (globals.Contains(i))
                    {
                        continue;
                    }
                    strFormat = m_format.Columns[i].Format;
                    list[i] = GetFormatVariant(list[i], strFormat);
                }
            }
        }
        /// <summary>
        /// 通过格式化字符串格式化数据
        /// </summary>
        private Variant GetFormatVariant(Variant var, string strFormat)
        {
            // A null or empty format, or a format that throws, returns the value unchanged; the
            // error is only logged.
            if (!string.IsNullOrEmpty(strFormat))
            {
                try
                {
                    return var.ToString(strFormat);
                }
                catch (Exception ex)
                {
                    ErrorManager.Error(ex);
                }
            }
            return var;
        }
        /// <summary>
        /// 获取节点中符合类型的节点
        /// </summary>
        private List<NodeObject> GetTypeNodes(IEnumerable<NodeObject> nodes)
        {
            List<NodeObject> list = new List<NodeObject>();
            return GetTypeNodes(nodes, list);
        }
        private List<NodeObject> GetTypeNodes(IEnumerable<NodeObject> nodes,List<NodeObject> list)
        {
            // Tube and bolt types are never report nodes themselves; they are derived from
            // branches and pipe components below.
            bool hasTube = HasType(PdmsTypeManager.TUBI) || HasType(PdmsTypeManager.TUBE);
            bool hasBolt = HasType(PdmsTypeManager.BOLT);
            foreach (var node in nodes)
            {
                // A branch contributes the tube of its head, a pipe component its own tube, and
                // each must be valid and pass the rules.
                if (hasTube)
                {
                    Tube tube = null;
                    if (node is Branch)
                    {
                        tube = (node as Branch).GetBranchHead().Tube;
                    }
                    else if (node is PipeComponent)
                    {
                        tube = (node as PipeComponent).Tube;
                    }
                    try
                    {
                        if (tube !=null && tube.IsValide() && CanStatic(tube))
                        {
                            list.Add(tube);
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorManager.Error(ex);
                    }
                }
                
                if (node is Branch)
                {
                    if (hasBolt)
                    {
                        // Bolts are generated per branch from its pipe spec rather than found in
                        // the tree.
                        AddBolt(node as Branch, list);
                    }
                }
                
                // A node can be added and still be searched further, so matching parents and
                // matching children both appear.
                if (HasType(node.Type) && CanStatic(node))
                {
                    list.Add(node);
                }
                // Depth-first recursion shares one list, so the order is tube, bolts, node, then
                // its descendants.
                GetTypeNodes(node.SubObjects, list);
            }
            return list;
        }
        /// <summary>
        /// 添加螺栓特殊处理
        /// </summary>
        private void AddBolt(Branch branch, List<NodeObject> list)
        {
            // The branch's Pspec is resolved through the catalogue module; anything that is not a
            // Spec ends bolt handling for that branch.
            Spec spec = branch.GetModule().Owner.OpenModule(Module.CataModule).Accessor.Get(branch.Pspec) as Spec;
            if (spec == null)
            {
                return;
            }
            // The service is told whether the spec has a non-null Bspec.
            BoltClassService service = new BoltClassService(!ObjectId.IsNull(spec.Bspec));
            List<Bolt> bolts = service.CreateBolts(branch);
            foreach (Bolt bolt in bolts)
            {
                list.Add(bolt);
            }
        }
        /// <summary>
        /// 对数据进行排序
        /// </summary>
        private int CompareData(List<Variant> first, List<Variant> second)
        {
            // Columns act as sort keys from left to right; only ascending or descending columns
            // take part, and the first non-zero result decides.
            for (int i = 0; i < m_format.Columns.Count; i++)
            {
                ReportColumn column = m_format.Columns[i];
                try
                {
                    int result = 0;
                    if (column.Sort == SortType.Ascending)
                    {
                        result = Variant.Compare(first[i], second[i]);
                    }
                    else if (column.Sort == SortType.Descending)
                    {
                        result = -Variant.Compare(first[i], second[i]);
                    }
                    if (result != 0)
                    {
                        return result;
                    }
                }
                catch (Exception ex)
                {
                    // A comparison that throws is logged and treated as a tie on that column, so
                    // later columns still decide.
                    ErrorManager.Error(ex);
                }
            }
            return 0;
        }
        /// <summary>
        /// 执行附加筛选规则
        /// </summary>
        private bool CanStatic(NodeObject node)
        {
            // With no rules every node passes.
            if (m_format.Rulers.Count == 0)
            {
                return true;
            }
            foreach (string strRuler in m_format.Rulers)
            {
                try
                {
                    // All rules must hold; a rule that throws or yields a non-bool is logged and
                    // skipped, so it does not exclude the node.
                    bool can = (bool)ExpParser.ParseExp(strRuler, node.GetContext());
                    if (!can)
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    ErrorManager.Error(ex);
                }
            }
            return true;
        }
        /// <summary>
        /// 是否存在类型
        /// </summary>
        private bool HasType(string strType)
        {
            return m_format.Types.Contains(strType);
        }
        /// <summary>
        /// 创建数据列表
        /// </summary>
        private List<List<Variant>> CreateData(IEnumerable<NodeObject> nodes)
        {
            // Key and add-up columns are computed once and reused for every node's row.
            List<int> uniqueColumns = GetCompareColumns();
            List<int> addUps = GetAddUpColumns();
            List<List<Variant>> datas = new List<List<Variant>>();
            foreach (NodeObject node in nodes)
            {
                Add(CreateData(node), datas, uniqueColumns, addUps);
            }
            // Sorting follows merging, so each merged row is placed by its summed values.
            datas.Sort(CompareData);
            return datas;
        }
        /// <summary>
        /// 添加数据，关键值相同的数据进行合并
        /// </summary>
        private void Add(List<Variant> data, List<List<Variant>> datas, List<int> uniqueColumns, List<int> addUps)
        {
            if (data == null)
            {
                return;
            }
            // With no key columns no rows are merged, even if identical.
            if (uniqueColumns.Count == 0)
            {
                datas.Add(data);
                return;
            }

            bool find = false;
            bool equals;
            // Linear scan: the new row merges into the first row whose key cells all match, which
            // makes building the list quadratic in the row count.
            foreach (List<Variant> list in datas)
            {
                //获取是否存在关键值
                equals = true;
                foreach (int idx in uniqueColumns)
                {
                    // UniqueNotEqualForNull is passed on to decide how null key cells compare.
                    if (!Variant.IsEuqals(data[idx], list[idx], m_format.UniqueNotEqualForNull))
                    {
                        equals = false;
                        break;
                    }
                }
                //存在关键值则统计
                if (equals)
                {
                    // Merging keeps the existing row and adds only the add-up cells; with key
                    // column 0 and add-up column 2, rows [A,x,3] and [A,y,4] become [A,x,7].
                    foreach (int idx in addUps)
                    {
                        try
                        {
                            list[idx] = list[idx] + data[idx];
                        }
                        catch (Exception ex)
                        {
                            ErrorManager.Error(ex);
                        }
                    }
                    find = true;
                    break;
                }
            }
            //不存在关键值，则添加到数据列表中
            if (!find)
            {
                datas.Add(data);
            }
        }
        /// <summary>
        /// 获取合并的列
        /// </summary>
        private List<int> GetAddUpColumns()
        {
            List<int> cols = new List<int>();
            int i = 0;
            foreach (ReportColumn column in m_format.Columns)
            {
                if (column.IsAddUp)
                {
                    cols.Add(i);
                }
                i++;
            }
            return cols;
        }
        /// <summary>
        /// 获取用于判断关键值的列
        /// </summary>
        private List<int> GetCompareColumns()
        {
            List<int> cols = new List<int>();
            int i = 0;
            foreach (ReportColumn column in m_format.Columns)
            {
                // An add-up column is excluded from the key, since its values are meant to differ
                // between merged rows.
                if (!column.IsAddUp && column.IsUnique)
                {
                    cols.Add(i);
                }
                i++;
            }
            return cols;
        }
        /// <summary>
        /// 需要求总的列
        /// </summary>
        private List<int> GetGlobalColumns()
        {
            List<int> cols = new List<int>();
            int i = 0;
            foreach (ReportColumn column in m_format.Columns)
            {
                if (column.IsGlobal)
                {
                    cols.Add(i);
                }
                i++;
            }
            return cols;
        }
        /// <summary>
        /// 将节点创建成表格中的列表数据
        /// </summary>
        private List<Variant> CreateData(NodeObject node)
        {
            BaseContextHandleStrategy ctx = node.GetContext();
            List<Variant> vars = new List<Variant>();
            Variant var;
            
            // Each column's expression is evaluated in the node's own context.
            foreach (ReportColumn column in m_format.Columns)
            {
                try
                {
                    var = ExpParser.ParseExp(column.Express, ctx);
                    vars.Add(var);
                }
                catch (Exception ex)
                {
                    ErrorManager.Error(ex);
                    // A failed expression still adds an empty Variant, so every row has exactly
                    // one cell per column.
                    vars.Add(new Variant());
                }
            }
            return vars;
        }
    }
}
