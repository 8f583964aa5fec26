/*
 * Writes report rows and totals into an Excel template and saves the result. Create first builds
 * an XML element: a root named after the format, one ItemName element per row holding one child
 * per column name, and the totals as direct children of the root. The template at RealFileName is
 * parsed, its mappings prepared, the XML imported and hidden rows removed. The workbook is then
 * saved as a timestamped XML file in the target folder and opened through ExcelXmlDocument.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using RalriNo;
using Pelretec.Excel;
using System.IO;

namespace Pelretec.Draft.Report
{
    /// <summary>
    /// 报表输出到Excel服务器
    /// </summary>
    public class ReportToExcelService
    {
        private ReportFormat m_format;
        /// <summary>
        /// 报表输出到Excel服务器
        /// </summary>
        /// <param name="format">数据格式</param>
        public ReportToExcelService(ReportFormat format)
        {
            m_format = format;
        }
        /// <summary>
        /// 添加内容
        /// </summary>
        private void Add(XmlElement subItem, object obj)
        {
            // A null cell leaves its element empty.
            if (obj != null)
            {
                subItem.InnerText = obj.ToString();
            }
        }
        /// <summary>
        /// 将数据保存到XML中
        /// </summary>
        private XmlElement CreateXmlDoc(List<List<Variant>> datas, List<Variant> globalDatas)
        {
            List<string> columnNames = m_format.GetColumnNames();
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement(m_format.Name);
            doc.AppendChild(root);
            foreach (List<Variant> list in datas)
            {
                XmlElement item = doc.CreateElement(m_format.ItemName);
                root.AppendChild(item);
                // Column names drive the loop, so each row needs at least as many cells as there
                // are names.
                for (int i = 0; i < columnNames.Count; i++)
                {
                    string strColumn = columnNames[i];
                    XmlElement subItem = doc.CreateElement(strColumn);
                    item.AppendChild(subItem);
                    Add(subItem, list[i]);
                }
            }
            List<string> globalColumnNames = m_format.GetGlobalNames();
            // Totals are matched to global names by position, so both lists must line up.
            for (int i = 0; i < globalColumnNames.Count; i++)
            {
                string strColumn = globalColumnNames[i];
                XmlElement subItem = doc.CreateElement(strColumn);
                root.AppendChild(subItem);
                Add(subItem, globalDatas[i]);
            }
            return root;
        }
        /// <summary>
        /// 根据Excel模板和数据创建对象模型
        /// </summary>
        private Workbook CreateWorkbook(XmlElement root,string strTemplateFileName)
        {
            Workbook wb = ExcelXmlDocument.PraseExcel(strTemplateFileName);
            // If the template cannot be parsed, these steps are skipped and null is returned.
            if (wb != null)
            {
                wb.PretreatmentMapping();
                wb.ImportData(root);
                wb.RemoveHideRows();
            }
            return wb;
        }
        /// <summary>
        /// 创建报表到指定文件夹
        /// </summary>
        public Workbook Create(List<List<Variant>> datas, List<Variant> globalDatas,string strFolder)
        {
            string strFileName = m_format.RealFileName;
            XmlElement root = CreateXmlDoc(datas, globalDatas);
            Workbook wb = CreateWorkbook(root, strFileName);
            // The folder is created on demand, including missing parent folders.
            if (!Directory.Exists(strFolder))
            {
                Directory.CreateDirectory(strFolder);
            }
            // The name is the format name followed by year-month-day-hour-minute-second and .xml;
            // hh is the 12-hour clock.
            string target = strFolder + string.Format("\\{0}{1}.xml", m_format.Name, DateTime.Now.ToString("yyyy-MM-dd-hh-mm-ss"));
            ExcelXmlDocument.SaveAsXML(wb, target);
            // The saved file is reopened in Excel right after writing, and the workbook is
            // returned too.
            ExcelXmlDocument.OpenExcelAsXls(target, wb);
            return wb;
        }
    }
}
