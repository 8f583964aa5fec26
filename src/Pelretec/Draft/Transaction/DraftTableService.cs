/*
 * Fills Excel report templates with data from a draft's model view and builds title-block icon
 * data. Create stores the spec and table in static fields, so CreateTableIconData only picks up a
 * date after Create has run. Create returns the bare template whenever there is nothing to fill.
 * Otherwise it passes the report type, read from the template's XML map root element, to
 * ReportsManager.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using System.Collections.Generic;

using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Excel;
using Pelretec.Draft.Specification;
using Pelretec.Draft.Transaction;
using RalriNo;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Draft.Report;
using Pelretec.Draft.Report.Tables;
using Pelretec.Design;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Draft.Transaction
{
    public static class DraftTableService
    {
        #region 私有成员
        /// <summary>
        /// Set by Create and read later by CreateTableIconData. While null, the icon date stays
        /// empty.
        /// </summary>
        private static DraftSpec m_Spec;

        /// <summary>
        /// 表规范对象
        /// </summary>
        private static PropertyForViewOfTable m_Table;
        #endregion

        #region 公共方法
        /// <summary>
        /// 生成图表数据
        /// </summary>
        public static Workbook Create(DraftSpec spec, PropertyForViewOfTable table)
        {
            // Throws before any static state is changed.
            if (spec == null || table == null)
            {
                throw new ArgumentNullException();
            }

            m_Spec = spec;

            m_Table = table;

            // A missing template file or a failed parse returns null. A template with no XML maps
            // returns the unfilled workbook.
            if (!File.Exists(table.TableTemplete))
            {
                return null;
            }

            Workbook bookResult = ExcelXmlDocument.PraseExcel(table.TableTemplete);

            if (bookResult == null)
            {
                return null;
            }

            if (bookResult.MapInfo == null || bookResult.MapInfo.Maps == null || bookResult.MapInfo.Maps.Count == 0)
            {
                return bookResult;
            }

            List<NodeObject> listRenderNodes = null;

            PropertyForViewOfModel modelView = m_Spec.PlotAndLayoutSpec.FindModelView(table.ModelName);

            if (modelView != null)
            {
                listRenderNodes = modelView.DraftNodes;

                // The factory is initialized with the material spec before Create builds items
                // from the model's draft nodes. The nodes are passed to ReportsManager below.
                BasalItemFactory.Instance.Initizlize(m_Spec.MaterialSpec);

                BasalItemFactory.Instance.Create(listRenderNodes);
            }

            if (listRenderNodes == null || listRenderNodes.Count == 0)
            {
                return bookResult;
            }

            // With exactly one map, the root element name is the report type itself. The
            // title-block type "图签" only sets NeedDataInModelCreated and returns the template
            // unfilled.
            if (bookResult.MapInfo.Maps.Count == 1)
            {
                string sType = bookResult.MapInfo.Maps[0].RootElement;

                if (sType == "图签")
                {
                    table.NeedDataInModelCreated = true;

                    return bookResult;
                }
                else
                {
                    return ReportsManager.Instance.Create(sType, spec.MaterialSpec, listRenderNodes, table.TableTemplete);
                }
            }
            else
            {
                string sType = bookResult.MapInfo.Maps[0].RootElement;

                // With several maps, only the first map's root element is used, and its type is
                // the text before "__". For example, "Parts__Head" gives "Parts". A name without
                // "__", or starting with it, gives null.
                int nOffset = sType.IndexOf("__");

                if (nOffset <= 0)
                {
                    return null;
                }
                sType = sType.Substring(0, nOffset);

                return ReportsManager.Instance.Create(sType, spec.MaterialSpec, listRenderNodes, table.TableTemplete);
            }
        }

        /// <summary>
        /// 创建图标数据
        /// </summary>
        public static XmlElement CreateTableIconData(PropertyForViewOfModel model)
        {
            // Joins the navigation names of every draft node with "、", in list order.
            double dScale = model.Scale;

            StringBuilder strBuilderDrarfer = new StringBuilder();

            string strDate = string.Empty;

            if (model.DraftNodes != null)
            {
                string strDraft;

                foreach (NodeObject node in model.DraftNodes)
                {
                    strDraft = node.GetNavigationName();

                    if (strBuilderDrarfer.Length > 0)
                    {
                        strBuilderDrarfer.Append("、");
                    }

                    strBuilderDrarfer.Append(strDraft);
                }
            }

            if (m_Spec != null)
            {
                // The stored date text is used only when IsUsedCalendar is false. Otherwise, or
                // when Create has not run yet, the date passed on is empty.
                if (m_Spec.IsUsedCalendar == false)
                {
                    strDate = m_Spec.DataTime;
                }
            }

            return ReportsManager.Instance.CreateIconData(dScale, strDate, strBuilderDrarfer.ToString());
        }
        #endregion
    }
}
