/*
 * Base for report tables that fill an Excel workbook template with material data. A subclass
 * supplies the data as one XML element, and Create loads the template, imports that element and
 * drops hidden rows.
 */
using System.Xml;
using Pelretec.Draft.Specification;
using Pelretec.Excel;

namespace Pelretec.Draft.Report
{
    public abstract class AbstractTableFactory : ITableFactory
    {
        /// <summary>
        /// 名字
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// 创建所有材料数据
        /// </summary>
        /// <returns></returns>
        protected abstract XmlElement Create(MaterialWorld world);

        public virtual Workbook Create(MaterialSpec mSpec, MaterialWorld world, string strTableTempletePath)
        {
            // Stored before the template is read, so the subclass's Create(world) can use
            // MaterialSpec. If parsing returns null, no data is built and null is returned.
            MaterialSpec = mSpec;
            Workbook workbook = ExcelXmlDocument.PraseExcel(strTableTempletePath);
            if (workbook != null)
            {
                XmlElement element = Create(world);
                workbook.PretreatmentMapping();
                workbook.ImportData(new XmlElement[] { element });
                workbook.RemoveHideRows();
            }
            return workbook;
        }

        public MaterialSpec MaterialSpec
        {
            get { return m_MaterialSpec; }
            set { m_MaterialSpec = value; }
        }
        private MaterialSpec m_MaterialSpec;
    }
}
