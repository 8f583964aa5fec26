/*
 * A lazily created, process-wide singleton. It forwards report commands to one ReportService and
 * builds table workbooks through table services looked up by name. The instance is created on the
 * first read of Instance and never replaced, so every caller shares the same ReportService.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using Pelretec.Draft.Specification;
using Pelretec.Excel;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Draft.Report
{
    /// <summary>
    /// 报表管理：报表命令的总入口(ReportService)与图纸内表格的生成(按表格名找到的TableService)
    /// </summary>
    public sealed class ReportsManager
    {
        private static ReportsManager ms_instance = null;

        private ReportService m_reportService = new ReportService();

        private ReportsManager()
        {
        }

        public static ReportsManager Instance
        {
            get
            {
                if (ms_instance == null)
                {
                    ms_instance = new ReportsManager();
                }
                return ms_instance;
            }
        }

        /// <summary>
        /// 按报表规则对节点生成报表，输出到图形空间或Excel文件
        /// </summary>
        public void CreateReports(ReportsConfig reportSpec, List<NodeObject> nodeList, IGraphicSpace iGS)
        {
            m_reportService.CreateReports(reportSpec, nodeList, iGS);
        }

        /// <summary>
        /// 图签数据(比例、时间、内容)
        /// </summary>
        public XmlElement CreateIconData(double dScale, string strTime, string draftContent)
        {
            return m_reportService.CreateIconData(dScale, strTime, draftContent);
        }

        /// <summary>
        /// 用名为strType的表格服务，由节点的基础量填充模板；无此服务时返回null
        /// </summary>
        public Workbook Create(string strType, MaterialSpec mSpec, List<NodeObject> nodes, string strTemplatePath)
        {
            // The service is looked up by its table name. An unknown name is reported through
            // ErrorManager, and the method returns null instead of throwing.
            TableService service = TableServiceManager.Instance.GetService(strType);
            if (service == null)
            {
                ErrorManager.Error("报表：未找到表格服务'" + strType + "'！");
                return null;
            }
            // The item factory is a shared singleton, so it is set up with this material spec
            // right before every build. The items built from the nodes then go, with the template
            // path, to the chosen service.
            BasalItemFactory.Instance.Initizlize(mSpec);
            List<BasalItem> items = BasalItemFactory.Instance.Create(nodes);
            return service.Create(mSpec, items, strTemplatePath);
        }
    }
}
