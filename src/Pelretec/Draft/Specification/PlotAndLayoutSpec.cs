/*
 * Holds a drawing's plot-and-layout settings: one paper description plus separate lists of model
 * views, table views, north arrows, DWG blocks and components. The lists are created with the
 * object and exposed only through getters, so callers fill and empty them in place rather than
 * replacing them. FindModelView looks up model views by name, GetSummary turns the paper,
 * model-view, north-arrow and table entries into a multi-line Chinese text report, and Clear
 * resets everything.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Pelretec.Draft.DraftCommon;

namespace Pelretec.Draft.Specification
{
    public class PlotAndLayoutSpec
    {
        public List<PropertyForViewOfModel> ListModelViews
        {
            get { return m_listModelView; }
        }
        public List<PropertyForViewOfTable> ListTableViews
        {
            get { return m_listTableView; }
        }
        public List<PropertyForViewOfNorthArrow> ListNorthArrows
        {
            get { return m_listNorthArrowView; }
        }
        public List<PropertyForDWGBlock> ListDWGBlockViews
        {
            get { return m_listDWGBlockView; }
        }
        public List<PropertyForComponent> ListAllComponentViews
        {
            get { return m_listAllComponentViews; }
        }

        private List<PropertyForViewOfModel> m_listModelView = new List<PropertyForViewOfModel>();
        private List<PropertyForViewOfTable> m_listTableView = new List<PropertyForViewOfTable>();
        private List<PropertyForViewOfNorthArrow> m_listNorthArrowView = new List<PropertyForViewOfNorthArrow>();
        private List<PropertyForDWGBlock> m_listDWGBlockView = new List<PropertyForDWGBlock>();
        private List<PropertyForComponent> m_listAllComponentViews = new List<PropertyForComponent>();
        private PropertyForPaper m_paperProperty = new PropertyForPaper();

        public PropertyForPaper PaperProperty
        {
            get { return m_paperProperty; }
            set { m_paperProperty = value; }
        }

        /// <summary>
        /// Linear scan that returns the first model view whose Name equals strName by ordinal
        /// string comparison, or null when none matches; with duplicate names the earlier list
        /// entry wins.
        /// </summary>
        public PropertyForViewOfModel FindModelView(string strName)
        {
            foreach (PropertyForViewOfModel view in m_listModelView)
            {
                if (view.Name == strName)
                {
                    return view;
                }
            }
            return null;
        }

        /// <summary>
        /// Sections appear in a fixed order: paper size and margins, then for model views, north
        /// arrows and table views a count line followed by one tab-indented line per entry. DWG
        /// blocks and the component list are left out. A model view with AutoScale set prints the
        /// automatic-scale label instead of its Scale value.
        /// </summary>
        public string GetSummary()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("图纸大小：{0}×{1}mm.", PaperProperty.PaperMMSize.Width, PaperProperty.PaperMMSize.Height).AppendLine();
            sb.AppendFormat("\t页边距：左{0}，上{1}，右{2}，下{3}", PaperProperty.SpaceLeft
                            , PaperProperty.SpaceTop
                            , PaperProperty.SpaceRight
                            , PaperProperty.SpaceBottom).AppendLine();
            sb.AppendLine("").AppendFormat("模型视图：{0}个.", m_listModelView.Count).AppendLine();
            foreach (PropertyForViewOfModel view in m_listModelView)
            {
                sb.Append("\t");
                sb.AppendFormat("视图名称：{0}，", view.Name);
                sb.AppendFormat("投影方向：{0}，", view.Direction);
                sb.Append("比例：");
                sb.Append(view.AutoScale ? "自动设置" : view.Scale.ToString());
                sb.AppendLine();
            }
            sb.AppendLine().AppendFormat("指北针视图：{0}个.", m_listNorthArrowView.Count).AppendLine();
            foreach (PropertyForViewOfNorthArrow view in m_listNorthArrowView)
            {
                sb.Append("\t");
                sb.AppendFormat("关联视图名称：{0}", view.ModelName);
                sb.AppendLine();
            }
            sb.AppendLine().AppendFormat("表格视图：{0}个.", m_listTableView.Count).AppendLine();
            foreach (PropertyForViewOfTable view in m_listTableView)
            {
                sb.Append("\t");
                sb.AppendFormat("关联视图名称：{0}，", view.ModelName);
                sb.AppendFormat("表格模板：{0}", view.TableTemplete);
                sb.AppendLine();
                sb.AppendLine();
            }
            return sb.ToString();
        }

        public void Clear()
        {
            ListAllComponentViews.Clear();
            ListDWGBlockViews.Clear();
            ListModelViews.Clear();
            ListNorthArrows.Clear();
            ListTableViews.Clear();
            // Leaves PaperProperty null, so a new PaperProperty must be assigned before
            // GetSummary, which reads its size and margins.
            PaperProperty = null;
        }
    }
}
