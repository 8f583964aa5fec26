/*
 * Builds a paper-sized canvas panel from a draft specification. It adds a border cell, then
 * tables, model views, north arrows and DWG block references, placing each with Canvas left/bottom
 * offsets. Tables are created before the layout is final: CreateTable rewrites each table's Size
 * entry in the decompressed layout XML to fit the generated table height.
 * LayoutDesignerManager.UpdateLayout then recomputes that layout, and its result supplies the
 * sizes and locations of every table and component property. Progress messages go to the current
 * document's editor throughout.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml;
using System.Xml.Schema;

using Pelretec.Draft.DraftCommon;
using Pelretec.Draft.Specification;
using Pelretec.Draft.Layout;
using Pelretec.Draft.Arrangement;
using Pelretec.Excel;
using Pelretec.FrameWork;
using Pelretec.Layout.LayoutDesigner;
using Cell = Pelretec.Draft.Layout.Cell;
using Table = Pelretec.Draft.DraftCommon.Table;

namespace Pelretec.Draft.Transaction
{
    internal static class DrawingFactory
    {
        /// <summary>
        /// Throws ArgumentNullException when either argument is null. The factory creates every
        /// model view, and its type only changes the wording of the start message. Children are
        /// added in the order border, tables, model views, north arrows, block references, so later
        /// cells come after earlier ones in the panel's child list.
        /// </summary>
        public static Panel CreateDrawing(DraftSpec spec, ViewFactory factory)
        {
            if (spec == null || factory == null)
            {
                throw new ArgumentNullException();
            }

            // A PlanViewFactory gets the plan/section wording; any other factory type gets the
            // axonometric wording.
            WriteLine("\n>已启动'" + ((factory is PlanViewFactory) ? "平断面图" : "轴测图") + "'操作，请稍候...");

            Size size = spec.PlotAndLayoutSpec.PaperProperty.PaperMMSize;
            Panel panel = new Canvas();
            panel.Width = size.Width;
            panel.Height = size.Height;

            // The border cell sits at the origin and spans the whole paper, with its margins held
            // as a Border thickness.
            panel.Children.Add(CreateBreadth(spec));

            //处理表格
            if (spec.PlotAndLayoutSpec.ListTableViews.Count > 0)
            {
                WriteLine("正在生成表格...");
            }
            Dictionary<PropertyForViewOfTable, Table> dicKeyToTable =
                    new Dictionary<PropertyForViewOfTable, Table>();
            // CreateTable fills dicKeyToTable and returns the layout with each table's Size entry
            // adjusted. Tables whose workbook could not be created get no entry and so are never
            // placed.
            XmlElement newLayout = CreateTable(spec, dicKeyToTable, spec.PlotAndLayoutSpec.ListTableViews);
            // Positions are read from the updated layout, not the stored one, so adjusted table
            // heights can move the components around them.
            newLayout = LayoutDesignerManager.UpdateLayout(newLayout);
            foreach (PropertyForViewOfTable prop in dicKeyToTable.Keys)
            {
                Table t = dicKeyToTable[prop];
                Size tableSize;
                Point location;
                // The table's final size and location come from the updated layout's TableSize and
                // Location entries, replacing the size set in CreateTable.
                GetLocationAndSize(prop.Key, newLayout, "TableSize", out tableSize, "Location", out location);
                // The property's LeftBottomOfTable offset is added to the layout location. For
                // example, location (10,20) with offset (2,3) puts the table's bottom-left at
                // (12,23).
                Point leftBottom = new Point(location.X + prop.LeftBottomOfTable.X, location.Y + prop.LeftBottomOfTable.Y);
                t.SetWidth(tableSize.Width);
                t.SetHeight(tableSize.Height);
                Canvas.SetLeft(t, leftBottom.X);
                Canvas.SetBottom(t, leftBottom.Y);

                panel.Children.Add(t);
            }
            // 更新布局
            foreach (PropertyForComponent prop in spec.PlotAndLayoutSpec.ListAllComponentViews)
            {
                Size componentSize;
                Point pt;
                // A component with no matching Property in the layout receives Size.None and
                // Point.Origion, which are the defaults from GetLocationAndSize.
                GetLocationAndSize(prop.Key, newLayout, out componentSize, out pt);
                prop.Size = componentSize;
                prop.Location = pt;
            }


            IsoDimensionSpec dimSpec = spec.DimsionSpec;
            // The text height is initialized before any view is created or arranged. The same
            // ArrangementService instance then handles every model view.
            TextWidthManager.Initialize(dimSpec.TextHeight);
            ArrangementService service = new ArrangementService(dimSpec);
            foreach (PropertyForViewOfModel prop in spec.PlotAndLayoutSpec.ListModelViews)
            {
                WriteLine("正在生成'" + prop.Name + "'...");
                WriteLine("--生成图纸及标注...");

                // A null view is skipped, but its completion message is still written.
                View view = factory.CreateView(spec, prop);
                if (view != null)
                {
                    WriteLine("--处理标注碰撞...");
                    // Arrangement runs first, and GetLeftBottom then receives the view's width and
                    // height as they stand after arrangement.
                    service.Arrange(view);
                    Point leftBottom = prop.GetLeftBottom(view.Width, view.Height);
                    Canvas.SetLeft(view, leftBottom.X);
                    Canvas.SetBottom(view, leftBottom.Y);
                    panel.Children.Add(view);
                }
                WriteLine("--" + prop.Name + "处理完毕;");
            }


            // info north arrows
            foreach (PropertyForViewOfNorthArrow prop in spec.PlotAndLayoutSpec.ListNorthArrows)
            {
                // Returns null when the arrow's model view is not found. The stored Point of the
                // cell is used directly as its canvas left/bottom.
                Cell cell = CreateNorthArrow(spec, prop);
                if (cell != null)
                {
                    Canvas.SetLeft(cell, cell.Point.X);
                    Canvas.SetBottom(cell, cell.Point.Y);
                    panel.Children.Add(cell);
                }
            }

            // info dwg block ref
            foreach (PropertyForDWGBlock prop in spec.PlotAndLayoutSpec.ListDWGBlockViews)
            {
                Cell cell = CreateBlockRef(spec, prop);
                if (cell != null)
                {
                    Canvas.SetLeft(cell, cell.Point.X);
                    Canvas.SetBottom(cell, cell.Point.Y);
                    panel.Children.Add(cell);
                }
            }
            //处理需要从模型收集数据的表
            foreach (PropertyForViewOfTable e in dicKeyToTable.Keys)
            {
                // Because of the break, model data is imported for the first table that needs it
                // and no other. The data goes into the workbook that owns the table's worksheet,
                // after the table has already been placed.
                if (e.NeedDataInModelCreated)
                {
                    PropertyForViewOfModel prop = spec.PlotAndLayoutSpec.FindModelView(e.ModelName);
                    Workbook wb = (dicKeyToTable[e]).ExcelTable.OwnerWorksheet.OwnerWorkBook;
                    XmlElement iconData = DraftTableService.CreateTableIconData(prop);
                    wb.ImportData(new XmlElement[] { iconData });
                    break;
                }
            }
            WriteLine(">出图操作完毕；");
            return panel;
        }
        /// <summary>
        /// Appends a newline to each message. Texts that start with "\n" therefore print a blank
        /// line first.
        /// </summary>
        public static void WriteLine(string strText)
        {
            Application.DocumentManager.CurrentDocument.Editor.WriteMessage(strText + "\n");
        }

        #region new layout service
        /// <summary>
        /// Reads the "Size" and "Location" children of the component's Property element.
        /// </summary>
        private static void GetLocationAndSize(string strKey, XmlElement layout, out Size size, out Point location)
        {
            GetLocationAndSize(strKey, layout, "Size", out size, "Location", out location);
        }
        /// <summary>
        /// Finds the first Property element anywhere in the layout whose Key child equals strKey.
        /// Values are comma-separated pairs, so "120,80" gives width 120 and height 80. A value
        /// without a comma makes the index access throw.
        /// </summary>
        private static void GetLocationAndSize(string strKey, XmlElement layout, string strKeySize, out Size size, string strKeyLocation, out Point location)
        {
            // These defaults are returned unchanged unless both the size and the location nodes
            // exist.
            size = Size.None;
            location = Point.Origion;
            string strXPathSize = string.Format("//Property[Key='{0}']/{1}", strKey, strKeySize);
            string strXPathLocation = string.Format("//Property[Key='{0}']/{1}", strKey, strKeyLocation);
            XPathNavigator navigator = layout.CreateNavigator();
            XPathNodeIterator itSize = navigator.Select(strXPathSize);
            XPathNodeIterator itLocation = navigator.Select(strXPathLocation);
            if (itSize.MoveNext() && itLocation.MoveNext())
            {
                string strSize = itSize.Current.Value;
                string[] SizeInfo = strSize.Split(new char[] { ',' });

                string strPoint = itLocation.Current.Value;
                string[] PointInfo = strPoint.Split(new char[] { ',' });

                size.Width = double.Parse(SizeInfo[0]);
                size.Height = double.Parse(SizeInfo[1]);
                location.X = double.Parse(PointInfo[0]);
                location.Y = double.Parse(PointInfo[1]);
            }
        }

        /// <summary>
        /// Decompresses the base64 layout into an XmlDocument and builds one Table per table
        /// property. The Size values it rewrites are edited in place, so the returned
        /// DocumentElement carries them.
        /// </summary>
        private static XmlElement CreateTable(DraftSpec spec, 
            Dictionary<PropertyForViewOfTable, Table> dicKeyToTable, 
            List<PropertyForViewOfTable> tables)
        {
            string xml = StringOperation.Decompress(spec.DraftLayoutBase64String);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            foreach (PropertyForViewOfTable prop in tables)
            {
                Workbook wb = DraftTableService.Create(spec, prop);
                // A null workbook skips the property entirely: no dictionary entry and no layout
                // change.
                if (wb != null)
                {
                    //1
                    Size tableSizeInLayout;
                    Point tableLeftBottom;
                    GetLocationAndSize(prop.Key, doc.DocumentElement, "TableSize", out tableSizeInLayout, "Location", out tableLeftBottom);
                    Table table = new Table(wb.Worksheets[0].Table);
                    table.SetWidth(tableSizeInLayout.Width);
                    table.SetHeight(tableSizeInLayout.Height);
                    table.Revers = prop.ShowTableRevers;
                    table.StringOverTableBorder = spec.MaterialSpec.StringOverTableBorder;
                    // Pretreatment runs only after the size, Revers and StringOverTableBorder are
                    // set.
                    table.Pretreatment();
                    // Dictionary.Add throws if the same property appears twice in the list.
                    dicKeyToTable.Add(prop, table);
                    //2
                    XPathNavigator navigator = doc.CreateNavigator();
                    XPathNodeIterator itSize = navigator.Select(string.Format("//Property[Key='{0}']/TableSize", prop.Key));
                    // This iterator, despite its name, selects the Size node. That node's height
                    // is what gets rewritten below.
                    XPathNodeIterator itLocation = navigator.Select(string.Format("//Property[Key='{0}']/Size", prop.Key));
                    if (itSize.Count > 0 && itLocation.Count > 0)
                    {
                        itLocation.MoveNext();
                        itSize.MoveNext();

                        string strLocation = itLocation.Current.Value;
                        string[] LocationInfo = strLocation.Split(new char[] { ',' });
                        string strSize = itSize.Current.Value;
                        string[] SizeInfo = strSize.Split(new char[] { ',' });

                        // New Size height = old Size height + Scale × worksheet table height −
                        // TableSize height. For example, Size "200, 150", TableSize "200, 100",
                        // Scale 0.5 and sheet height 160 give 150 + 80 − 100 = 130.
                        double oldHeight = double.Parse(SizeInfo[1]);
                        double newHeight = double.Parse(LocationInfo[1]);
                        double dDltaH = table.Scale * wb.Worksheets[0].Table.Height;
                        newHeight = newHeight + dDltaH - oldHeight;
                        // The width text is kept as it was, and the height is truncated to an
                        // integer. The space after the comma still parses, because double.Parse
                        // accepts leading whitespace by default.
                        itLocation.Current.SetValue(string.Format("{0}, {1}", LocationInfo[0], (int)newHeight));
                    }
                }
            }
            return doc.DocumentElement;
        }
        /// <summary>
        /// The inner area is the paper size minus the margins. For a 420 mm width with 25 left and
        /// 5 right, the width is 390.
        /// </summary>
        private static Cell CreateBreadth(DraftSpec spec)
        {
            PropertyForPaper prop = spec.PlotAndLayoutSpec.PaperProperty;
            Breadth breadth = new Breadth();
            breadth.BackgroundFile = prop.PaperBackTemplete;
            breadth.OnlyShowTemplate = prop.OnlyShowTemplate;
            breadth.Width = prop.PaperMMSize.Width - prop.SpaceLeft - prop.SpaceRight;
            breadth.Height = prop.PaperMMSize.Height - prop.SpaceTop - prop.SpaceBottom;
            breadth.Border = new Thickness(prop.SpaceLeft, prop.SpaceTop, prop.SpaceRight, prop.SpaceBottom);
            breadth.Point = Point.Origion;
            return breadth;
        }
        private static Cell CreateNorthArrow(DraftSpec spec, PropertyForViewOfNorthArrow arrowProperty)
        {
            PropertyForViewOfModel prop = spec.PlotAndLayoutSpec.FindModelView(arrowProperty.ModelName);
            if (prop != null)
            {
                NorthArrow arrow = null;
                // ArrowWithAxis selects the XYZ arrow, and any other type the N arrow. The
                // direction is parsed from the model view's Direction string.
                if (arrowProperty.ArrowType == NorthArrowType.ArrowWithAxis)
                {
                    arrow = new NorthArrowForXYZ();
                }
                else
                {
                    arrow = new NorthArrowForN();
                }
                arrow.Direction = ProjectionConvert.FromString(prop.Direction);
                arrow.Point = arrowProperty.Location;
                arrow.ShowBox = arrowProperty.IncludeWithBox;
                return arrow;
            }
            return null;
        }
        
        /// <summary>
        /// Copies location, size and path from the property; this method never returns null.
        /// </summary>
        private static Cell CreateBlockRef(DraftSpec spec, PropertyForDWGBlock block)
        {
            DWGBlockCell cell = new DWGBlockCell();
            cell.Point = block.Location;
            cell.Width = block.Size.Width;
            cell.Height = block.Size.Height;
            cell.BlockPath = block.BlockPath;
            return cell;
        }
        #endregion
    }
}
