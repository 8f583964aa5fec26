/*
 * Builds one pipe-table row for each Branch that the basal items are grouped under. The items are
 * used only to find the branches. Each row takes its values from the branch: a sequence number,
 * the name, the duty combined with text for the connected ends, temperature, pressure and a piping
 * class name. GetBranchConnectionString builds the end text and GetSpecName looks up the class
 * name from the current catalogue module.
 */
using System.Collections.Generic;
using System.Text;

using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.Draft.Report;
using Pelretec.Catalogue.Interface;
using Pelretec.FrameWork;

namespace Pelretec.ZennoDex
{
    class CSpecTByBranchFactory_Pipe : SchemaFactory
    {
        public override void Create(Schema schema, List<BasalItem> basalItems, Pelretec.Draft.Specification.MaterialSpec mSpec)
        {
            schema.ClearRecord();

            // Counts only the rows actually written, so skipped non-Branch keys leave no gaps in
            // the numbering.
            int nCount = 0;

            Dictionary<object, List<BasalItem>> dicByBranch =
                TableService.BasalItemFactory.GroupByBranch(basalItems);
            foreach (object objBranch in dicByBranch.Keys)
            {
                // Only Branch keys produce a row; other grouping keys, including null, are
                // skipped.
                Branch branch = objBranch as Branch;
                if (branch == null)
                    continue;

                Record record = schema.CreateBlankRecord();

                #region 定义 theBranch，不可见

                record[CSpecTByBranchService.CA00_theBranch] = branch;

                #endregion

                #region 定义 CSpecTByBranchService.CA01_Name——顺序号

                

                // Pre-increment makes the first row 1, so three branches are numbered 1, 2 and 3.
                record[CSpecTByBranchService.CA01_Name] = ++nCount;

                #endregion

                #region 定义 CSpecTByBranchService.CA02_Number——管号

                // An empty or null name falls back to the navigation name.
                record[CSpecTByBranchService.CA02_Number] =
                    branch.Name != null && branch.Name != "" ? branch.Name : branch.GetNavigationName();

                #endregion

                #region 定义 CSpecTByBranchService.CA03_Medium_Start_End——介质名称及起止

                // A missing duty becomes a single space so the combined medium-and-ends text still
                // has a separator.
                string strThisMedium = branch.Duty != null ? branch.Duty : " ";
                string connectionStrB = GetBranchConnectionString(branch);

                // The medium and the end text are also stored on their own columns, besides the
                // combined CA03 value below.
                record[CSpecTByBranchService.CA11_Medium] = strThisMedium;
                record[CSpecTByBranchService.CA10_Start_End] = connectionStrB;

                // For example, a branch with no duty and no connected ends gives " 自 至 ", a
                // leading space before the end text.
                record[CSpecTByBranchService.CA03_Medium_Start_End] = strThisMedium + connectionStrB;

                #endregion

                #region 定义 CSpecTByBranchService.CA04_DTem——设计温度

                // Temperatures at or below -1000 are treated as unset and written as 0.
                record[CSpecTByBranchService.CA04_DTem] = 
                    branch.Temperature > -1000 ? branch.Temperature : 0;

                #endregion

                #region 定义 CSpecTByBranchService.CA06_DPress——设计压力

                // Pressure is written as stored, with no sentinel check like the one on
                // temperature.
                record[CSpecTByBranchService.CA06_DPress] = branch.Pressure;
                
                #endregion

                #region 定义 CSpecTByBranchService.CA08_Spec——管道等级号
                record[CSpecTByBranchService.CA08_Spec] = GetSpecName(branch);
                
                #endregion


                record.AddToSchema();
            }
        }
        private string GetBranchConnectionString(Branch branch)
        {
            // Text has the form "自{owner}的{node}至{owner}的{node}"; an unconnected end is written as
            // a single space.
            NodeObject head = branch.GetBranchHead().RefObject;
            // Both ends come from the referenced node objects, and each end's text is made from
            // the node's owner and the node.
            NodeObject tail = branch.GetBranchTail().RefObject;

            StringBuilder connectionStr = new StringBuilder();
            connectionStr.Append("自");
            if (head != null)
            {
                connectionStr.AppendFormat("{0}的{1}",
                    head.Owner.GetNavigationName(),
                    head.GetNavigationName());
            }
            else
            {
                connectionStr.Append(" ");
            }
            
            connectionStr.Append("至");
            if (tail != null)
            {
                connectionStr.AppendFormat("{0}的{1}",
                            tail.Owner.GetNavigationName(),
                            tail.GetNavigationName());
            }
            else
            {
                connectionStr.Append(" ");
            }
            return connectionStr.ToString();
        }

        private string GetSpecName(Branch theBranch)
        {
            // Any missing link in the lookup chain gives an empty class name rather than an
            // exception.
            if (theBranch == null || theBranch.Pspec == null)
                return "";

            // The Pspec value is used as the key into this module's accessor, and the class name
            // is the found node's Name.
            FrameWork.Module module = SpecInterface.CurrentCataModule();
            if (module == null)
                return "";

            FrameWork.NodeObject nodePipingSpec = module.Accessor.Get(theBranch.Pspec);
            if (nodePipingSpec == null || nodePipingSpec.Name == null)
                return "";

            return nodePipingSpec.Name;
        }
    }
}
