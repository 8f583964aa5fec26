/*
 * A base class for factories that turn a layout key string into a drawing Cell. CreateCell sends
 * the key to protected virtual builders. The north arrow and the border are built here from the
 * DraftSpec, while the table builders return null unless a subclass overrides them. Subclasses
 * fill m_XmlElements, partly through InitIconTable; CreateTable then imports every collected
 * element into an Excel template workbook and wraps its first worksheet as a Table. Both
 * constructors load DraftConfig.Instance, but only the spec overload sets m_Spec, which every
 * spec-reading builder dereferences.
 */
using System.Collections.Generic;
using Pelretec.Draft.DraftCommon;
using Pelretec.Draft.Specification;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Draft.Layout
{
    /// <summary>
    /// 图元创建工厂
    /// </summary>
    public abstract class AbstractCellFactory : ICellFactory
    {
        /// <summary>
        /// 图纸布局说明
        /// </summary>
        protected DraftSpec m_Spec;
        /// <summary>
        /// 图纸布局配置
        /// </summary>
        protected DraftConfig m_DraftConfig;

        /// <summary>
        /// Leaves m_Spec null, so any later call that reads the spec throws a
        /// NullReferenceException unless a subclass assigns it first.
        /// </summary>
        public AbstractCellFactory()
        {
            InitConfig();
        }

        public AbstractCellFactory(DraftSpec spec)
        {
            m_Spec = spec;
            InitConfig();
        }

        protected void InitConfig()
        {
            // Stores whatever DraftConfig.Instance returns; CreateTable checks it for null before
            // using its Scale.
            m_DraftConfig = DraftConfig.Instance;
        }

        /// <summary>
        /// 初始化生成表格所需的数据
        /// </summary>
        protected abstract void Init();

        /// <summary>
        /// 保存表格数据的XML文档
        /// </summary>
        protected IList<System.Xml.XmlElement> m_XmlElements = new List<System.Xml.XmlElement>();

        /// <summary>
        /// Builds a 会签 element with 比例 and 时间 children and adds it to m_XmlElements. Each call adds
        /// another element.
        /// </summary>
        protected void InitIconTable()
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            System.Xml.XmlElement ele = doc.CreateElement("会签");
            //比例
            System.Xml.XmlElement xmlEle = doc.CreateElement("比例");
            // With no model views, 比例 stays empty but is still appended, so the element always has
            // both children.
            if (m_Spec.PlotAndLayoutSpec.ListModelViews.Count > 0)
            {
                double dScale = m_Spec.PlotAndLayoutSpec.ListModelViews[0].Scale;
                // Scales below 1 are written as a reduction, and the rest as an enlargement. For
                // example, 0.25 gives "1:4", 2 gives "2:1" and 1 gives "1:1".
                if (dScale < 1)
                    xmlEle.InnerText = "1:" + (1 / dScale).ToString();
                else
                    xmlEle.InnerText = dScale.ToString() + ":1";
            }
            ele.AppendChild(xmlEle);
            //时间
            xmlEle = doc.CreateElement("时间");
            xmlEle.InnerText = m_Spec.DataTime;
            ele.AppendChild(xmlEle);

            // The element stays owned by this local document, which the list keeps reachable
            // through the element.
            doc.AppendChild(ele);

            m_XmlElements.Add(ele);
        }

        /// <summary>
        /// 按图纸套格生成图元时可用的一些标准比例尺
        /// </summary>
        static double[] m_ScaleArray = new double[]{
                    5, 3, 2, 1, 0.5, 1 / 3.0, 0.25, 0.2, 1 / 6.0, 0.125, 0.1, 1 / 12.0, 
                    1 / 15.0, 0.05, 0.04, 1 / 30.0, 0.025, 0.02, 1 / 60.0, 0.0125, 0.01};

        /// <summary>
        /// 修正为可用的比例尺
        /// </summary>
        /// <param name="dCanScale">计算的比例</param>
        /// <returns>可用的比例</returns>
        protected double TrimScale(double dCanScale)
        {
            // The list runs from largest to smallest, so this picks the first standard scale
            // strictly below the input. For example, 0.3 gives 0.25, while exactly 0.25 gives 0.2
            // because the comparison is strict. An input of 10 gives 5, and anything at or below
            // 0.01 is returned unchanged.
            foreach (double dScale in m_ScaleArray)
            {
                if (dCanScale > dScale)
                    return dScale;
            }
            return dCanScale;
        }

        #region ICellFactory 成员

        /// <summary>
        /// 创建基本格式的图元
        /// </summary>
        /// <param name="strCell">图元标识</param>
        /// <returns>图元</returns>
        public virtual Cell CreateCell(string strCell)
        {
            // Keys are matched case-sensitively. A null or unlisted key matches no case and yields
            // null. "PipeTable" is served by CreateMaterial.
            switch (strCell)
            {
                case "NorthArrow":
                    return CreateNorthArrow();
                case "Breadth":
                    return CreateBreadth();
                case "PipeTable":
                    return CreateMaterial();
                case "Icon":
                    return CreateIcon();
                case "NozzleTable":
                    return CreateNozzleTable();
                case "ValveTable":
                    return CreateValveTable();
            }
            return null;
        }

        #endregion

        /// <summary>
        /// 创建基本格式的北向箭头图元
        /// </summary>
        /// <returns>北向箭头图元</returns>
        protected virtual Cell CreateNorthArrow()
        {
            GmSet modelData = new GmSet();
            
            NorthArrow northArrow = null;
            // Only the first north arrow entry and the first model view are read, so both lists
            // must contain at least one item.
            PropertyForViewOfNorthArrow propNorthArrow = m_Spec.PlotAndLayoutSpec.ListNorthArrows[0];
            if (propNorthArrow.ArrowType == NorthArrowType.ArrowWithAxis)
            {
                northArrow = new NorthArrowForXYZ();
            }
            else
            {
                northArrow = new NorthArrowForN();
            }
            // The view's direction name goes through ProjectionConvert.FromString: a standard view
            // name maps through its table, and any other text must be "x,y,z".
            northArrow.Direction = ProjectionConvert.FromString(m_Spec.PlotAndLayoutSpec.ListModelViews[0].Direction);
            northArrow.ShowBox = propNorthArrow.IncludeWithBox;

            return northArrow;
        }

        /// <summary>
        /// 创建基本格式的边框图元
        /// </summary>
        /// <returns>边框图元</returns>
        protected virtual Cell CreateBreadth()
        {
            Breadth breadth = new Breadth();
            breadth.BackgroundFile = m_Spec.PlotAndLayoutSpec.PaperProperty.PaperBackTemplete;

            PropertyForPaper propPaper = m_Spec.PlotAndLayoutSpec.PaperProperty;
            // The drawable area is the paper minus its margins. For example, a paper width of 420
            // with left 25 and right 5 gives 390.
            breadth.Width = propPaper.PaperMMSize.Width - propPaper.SpaceLeft - propPaper.SpaceRight;
            breadth.Height = propPaper.PaperMMSize.Height - propPaper.SpaceTop - propPaper.SpaceBottom;

            // Thickness takes its arguments in the order left, top, right, bottom, matching the
            // margins used above.
            breadth.Border = new Thickness(
                        propPaper.SpaceLeft, propPaper.SpaceTop,
                        propPaper.SpaceRight, propPaper.SpaceBottom);
            return breadth;
        }

        protected bool IsReverse()
        {
            // True only for the FromBottomToTop material table display type.
            return (m_Spec.MaterialSpec.MaterialTableShowType == MaterialTableShowType.FromBottomToTop);
        }

        /// <summary>
        /// 创建基本格式的管口表格图元
        /// </summary>
        /// <returns>管口表格图元</returns>
        protected virtual Cell CreateNozzleTable()
        {
            return null;
        }

        /// <summary>
        /// 创建基本格式的阀门表格图元
        /// </summary>
        /// <returns>阀门表格图元</returns>
        protected virtual Cell CreateValveTable()
        {
            return null;
        }

        /// <summary>
        /// 创建基本格式的物资表表格图元
        /// </summary>
        /// <returns>物资表表格图元</returns>
        protected virtual Cell CreateMaterial()
        {
            return null;
        }

        /// <summary>
        /// 创建基本格式的会签栏表格图元
        /// </summary>
        /// <returns>会签栏表格图元</returns>
        protected virtual Cell CreateIcon()
        {
            return null;
        }

        /// <summary>
        /// 根据可以打开的样板Excel生成表格的模板
        /// </summary>
        /// <param name="strExcelPath">样板文件路径</param>
        /// <param name="bReverse">是否反延</param>
        /// <returns>表格模板图元</returns>
        protected Cell CreateTable(string strExcelPath, bool bReverse)
        {
            // If the template cannot be parsed, book is null and the method returns null.
            Excel.Workbook book = Excel.ExcelXmlDocument.PraseExcel(strExcelPath);
            if (book != null)
            {
                // Every element collected so far is imported in list order, so the data-filling
                // steps must run before this call.
                foreach (System.Xml.XmlElement ele in m_XmlElements)
                {
                    book.ImportData(ele);
                }

                // Only the first worksheet of the template becomes the table.
                Table table = new Table(book.Worksheets[0].Table);
                table.Revers = bReverse;
                // Without a config, the table keeps its own default scale.
                if (m_DraftConfig != null)
                    table.Scale = m_DraftConfig.Scale;
                table.StringOverTableBorder = m_Spec.MaterialSpec.StringOverTableBorder;

                return table;
            }

            return null;
        }
    }
}
