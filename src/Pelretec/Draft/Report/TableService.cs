/*
 * Abstract base for a report that turns material items into Schema records and imports them into
 * an Excel XML template. The constructor has a subclass fill Schemas through InitializeSchema.
 * Create stores the material spec, clears every schema's records and calls CreateTable.
 * CreateTable asks the subclass for records, parses the template, wraps each schema as the root of
 * its own XML document and imports all of them into the workbook in one call. BasalItemFactory is
 * fetched through a message each time it is read.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Pelretec.Draft.Specification;
using Pelretec.Excel;
using Pelretec.Msg;

namespace Pelretec.Draft.Report
{
    /// <summary>
    /// 表格服务：一种报表，把材料项（BasalItem）整理成一个或多个架构（Schema）的记录，
    /// 再把记录导入Excel XML模板得到工作簿。子类由TableServiceManager从表格程序集中找到。
    /// </summary>
    public abstract class TableService
    {
        #region 成员及属性

        /// <summary>
        /// 表格的架构
        /// </summary>
        private List<Schema> m_listSchemas = new List<Schema>();

        /// <summary>
        /// 生成表格时的材料表设置
        /// </summary>
        private MaterialSpec m_MSpec;

        /// <summary>
        /// 构造时即建立架构，以便不生成表格也能查看架构（FormTableSchema）
        /// </summary>
        protected TableService()
        {
            // Runs from the base constructor, so an override sees a subclass's field initializers
            // but not its constructor body.
            InitializeSchema();
        }

        /// <summary>
        /// 表格名称
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// 获取表格的架构
        /// </summary>
        public List<Schema> Schemas
        {
            get { return m_listSchemas; }
        }

        /// <summary>
        /// 获取或设置生成表格时的材料表设置
        /// </summary>
        public MaterialSpec MSpec
        {
            get { return m_MSpec; }
            set { m_MSpec = value; }
        }

        /// <summary>
        /// 获取材料项的分组工厂（由出图模块应答消息"DRAFT.GetBaseItemFactory"提供）
        /// </summary>
        public static IBaseItemFactory BasalItemFactory
        {
            get
            {
                // Nothing is cached: every read sends the message again.
                Message msg = new Message("DRAFT.GetBaseItemFactory").Invoke();
                if (msg.Returns.Count == 0)
                {
                    return null;
                }
                // Yields null when the first return value is not an IBaseItemFactory.
                return msg.Returns[0] as IBaseItemFactory;
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 按小数位数四舍五入（中点远离零，如2.345保留两位为2.35）
        /// </summary>
        public static double RoundDouble(double dValue, int nDecimalNumber)
        {
            return Math.Round(dValue, nDecimalNumber, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 获取表格的默认模板：程序目录下Config\Draft\Table中以表格名称命名的Excel XML文件
        /// </summary>
        public virtual string GetDefaultTemplate()
        {
            return Pelretec.FrameWork.Application.Instance().PelretecPath + @"\Config\Draft\Table\" + Name + ".xml";
        }

        /// <summary>
        /// 生成表格：清除各架构上次的记录，按材料项生成记录并导入模板
        /// </summary>
        /// <param name="mSpec">材料表设置</param>
        /// <param name="items">材料项</param>
        /// <param name="strTableTempletePath">Excel XML模板文件</param>
        /// <returns>生成的工作簿；模板不能解析时为null</returns>
        public Workbook Create(MaterialSpec mSpec, List<BasalItem> items, string strTableTempletePath)
        {
            // Stored before records are built, since CreateTable passes m_MSpec to each schema's
            // ToXmlElement.
            m_MSpec = mSpec;
            foreach (Schema schema in m_listSchemas)
            {
                // Without this, a second Create on the same instance would add to the previous
                // run's records.
                schema.ClearRecord();
            }
            return CreateTable(items, strTableTempletePath);
        }

        /// <summary>
        /// 建立表格的架构（加入Schemas）
        /// </summary>
        protected abstract void InitializeSchema();

        /// <summary>
        /// 由材料项生成各架构的记录
        /// </summary>
        protected abstract void CreateRecord(List<BasalItem> basalItems);

        /// <summary>
        /// 生成记录，并把所有架构的记录一次导入模板（各架构的数据元素以架构名为根，
        /// 与模板中映射的根元素对应）
        /// </summary>
        protected virtual Workbook CreateTable(List<BasalItem> items, string strTableTempletePath)
        {
            // Records are built even when the template then fails to parse and null is returned.
            CreateRecord(items);
            Workbook workbook = ExcelXmlDocument.PraseExcel(strTableTempletePath);
            if (workbook != null)
            {
                List<XmlElement> elements = new List<XmlElement>();
                foreach (Schema schema in m_listSchemas)
                {
                    // A fresh document per schema makes each schema element a document root.
                    XmlDocument doc = new XmlDocument();
                    doc.AppendChild(schema.ToXmlElement(doc, m_MSpec));
                    elements.Add(doc.DocumentElement);
                }
                workbook.PretreatmentMapping();
                workbook.ImportData(elements);
                workbook.RemoveHideRows();
            }
            return workbook;
        }

        #endregion
    }
}
