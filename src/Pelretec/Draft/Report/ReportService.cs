/*
 * Builds material reports from a set of selected nodes and outputs them as spreadsheet files or as
 * drawings in the current graphic space. The nodes are turned into one model and serialized to XML
 * in memory. Each checked table spec then runs its XSLT stylesheets over that stream, splits the
 * result into pages and fills a freshly parsed copy of its template workbook per page. The page
 * workbooks are merged into one workbook per table. CreateReports must run first, because it
 * stores the config, nodes, graphic space and icon template path in fields that every output and
 * drawing helper reads.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Xsl;
using System.IO;
using System.Drawing;
using Pelretec.FrameWork;
using Pelretec.Draft.Specification;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Excel;
using Pelretec.Draft.UI;
using Pelretec.Draft.DraftCommon;
using Pelretec.Draft.Layout;

namespace Pelretec.Draft.Report
{
    /// <summary>
    /// Each call to CreateReports overwrites the stored config, nodes, graphic space and icon
    /// template path, so the private helpers always work with the values of the latest call.
    /// </summary>
    public sealed class ReportService
    {
        //报表设置
        private ReportsConfig m_reportSpec;
        //被选择进行报表统计的节点列表
        private List<Pelretec.FrameWork.NodeObject> m_listReportNodes;
        //报表对话框
        dlgReports m_dlgReports = new dlgReports();
        /// <summary>
        /// Set from the iGS argument of CreateReports; OutputToCad draws frames, icon tables and
        /// data tables into it and sets its current layer and text style.
        /// </summary>
        IGraphicSpace GraphicSpace;
        //图签模板文件路径
        private string m_strIconTemplatePath = string.Empty;


        /// <summary>
        /// 将指定流写入文件
        /// </summary>
        /// <param name="strFileName"></param>
        /// <param name="stream"></param>
        private static void WriteFile(string strFileName, MemoryStream stream)
        {
            // FileMode.Create replaces an existing file of the same name.
            FileStream fileStream = new FileStream(strFileName, FileMode.Create);
            // GetBuffer returns the whole internal buffer, which can be longer than the written
            // data, so only stream.Length bytes are copied out.
            byte[] bytes = stream.GetBuffer();
            fileStream.Write(bytes, 0, (int)stream.Length);
            fileStream.Close();
        }

        /// <summary>
        /// 输出报表（公开的主方法）
        /// </summary>
        /// <param name="reportSpec"></param>
        /// <param name="nodeList"></param>
        public void CreateReports(ReportsConfig reportSpec, List<Pelretec.FrameWork.NodeObject> nodeList, IGraphicSpace iGS)
        {
            // All arguments are checked before any field is assigned, so a rejected call leaves
            // the state of the previous run in place.
            if (nodeList == null || nodeList.Count == 0)
            {
                throw new ArgumentException("未指定要参与报表统计的节点！");
            }

            if (reportSpec == null)
            {
                throw new ArgumentNullException("无效的报表规则！");
            }

            if (iGS == null)
            {
                throw new ArgumentNullException("无效的图形空间！");
            }

            this.ReportSpec = reportSpec;
            this.ReportNodes = nodeList;
            GraphicSpace = iGS;
            // Cleared on every run; it is set again only when a checked 图签 spec with an existing
            // template file is met in the loop below, which switches CreateIcon on.
            IconTemplatePath = string.Empty;

            // Messages go through WriteMessageToCAD, which does nothing if no document editor is
            // open.
            WriteMessageToCAD("\n\n已启动PDMAX报表操作，请稍候...\n---------------------------------------------------------\n");

            //将管路系统写入模型
            MaterialWorld world = CreateGlobalModel(reportSpec.MaterialSpec, nodeList);

            //将整个管路系统模型写入MemoryStream
            MemoryStream worldStream = GetGlobalStream(world);

            //创建Xslt转换相关参数
            XsltSettings xslt_settings = GetXsltSetting(reportSpec);
            // One argument list serves every stylesheet of every table, passing LengthUnit and
            // DecimalNumber from the material spec.
            XsltArgumentList argList = GetXsltArgument(reportSpec);

            //用于存储每个选中生成的表格
            Dictionary<ReportsConfig.TableSpec, Workbook> dicWorkbookToSpec = new Dictionary<ReportsConfig.TableSpec, Workbook>();
            //对报表规则中的每一项表格分别利用Xslt变换，导入模板存储到XML文件中
            foreach (ReportsConfig.TableSpec tableSpec in reportSpec.TableSpecs)
            {
                // A null spec is logged and skipped without a dictionary entry, so it does not
                // count toward the total reported at the end.
                if (tableSpec == null)
                {
                    ErrorManager.Error("REPORT ERROR: 读取报表规则为空！");
                    continue;
                }

                //未选中表格则continue
                if (!tableSpec.Checked) continue;

                // The 图签 spec yields no table of its own; it only supplies the icon template path
                // used when drawing into CAD. If its file is missing, the path stays empty and no
                // icon tables are drawn.
                if (tableSpec.Name == "图签")
                {
                    if (System.IO.File.Exists(tableSpec.TempletePath))
                    {
                        IconTemplatePath = tableSpec.TempletePath;
                    }
                    continue;
                }


                //执行Xslt变换
                IList<XmlElement> xmlElements = GetXsltTranslatorData(tableSpec, xslt_settings, argList, worldStream);

                //将变换出来的XML拆分成Pages
                IList<IList<XmlElement>> pages = this.GetImportPageData(xmlElements);

                // Stays null if there are no pages, or if every page's template fails to parse or
                // has no maps; the null is still stored below and later reported as a failed
                // table.
                Workbook workbookWillFiling = null;
                // The template is parsed again for each page, so every page is imported into an
                // unfilled copy.
                foreach (IList<XmlElement> pageElements in pages)
                {
                    //准备Excel模版，用于存放xml数据
                    Workbook workbook = ExcelXmlDocument.PraseExcel(tableSpec.TempletePath);
                    if (workbook == null)
                    {
                        this.WriteMessageToCAD(string.Format("解析表格模板'{0}'失败，无法生成表格！\n", tableSpec.TempletePath));
                        continue;
                    }

                    // A template without XML maps has nowhere to receive data, so the page is
                    // dropped without a message.
                    if (workbook.MapInfo == null || workbook.MapInfo.Maps == null || workbook.MapInfo.Maps.Count == 0) continue;

                    //预处理包含Map的行
                    workbook.PretreatmentMapping();

                    //将XML文件内容导入模板表格中
                    workbook.ImportData(pageElements);

                    // The first usable page becomes the base workbook and each later page is
                    // merged into it with CombinWorkBook.
                    if (workbookWillFiling == null)
                    {
                        workbookWillFiling = workbook;
                    }
                    else
                    {
                        workbookWillFiling.CombinWorkBook(workbook);
                    }
                }

                dicWorkbookToSpec.Add(tableSpec, workbookWillFiling);
                int nCount = workbookWillFiling != null ? workbookWillFiling.Worksheets.Count : 0;
                // Sheets are named after the spec, with an index from the second sheet on: for a
                // spec named Pipe with three sheets, they become Pipe, Pipe1, Pipe2.
                for (int nIndex = 0; nIndex < nCount; nIndex++)
                {
                    if (nIndex == 0)
                        workbookWillFiling.Worksheets[nIndex].Name = tableSpec.Name;
                    else
                        workbookWillFiling.Worksheets[nIndex].Name = tableSpec.Name + nIndex.ToString();
                }
            }

            //写入输出，是保存成Excel文件，还是重新绘制到AutoCAD中
            OutputResult(reportSpec.ReportToAutoCAD, dicWorkbookToSpec);
        }

        /// <summary>
        /// 创建模型
        /// </summary>
        /// <param name="spec"></param>
        /// <param name="nodes"></param>
        /// <returns></returns>
        private MaterialWorld CreateGlobalModel(MaterialSpec spec, List<Pelretec.FrameWork.NodeObject> nodes)
        {
            // The factory is built with the material spec, and CreateWorld turns the node list
            // into the single model that all stylesheets read.
            GlobalModelFactory factory = new GlobalModelFactory(spec);
            return factory.CreateWorld(nodes);
        }

        /// <summary>
        /// 将整个管路系统模型文件
        /// </summary>
        /// <param name="world"></param>
        /// <returns></returns>
        private MemoryStream GetGlobalStream(MaterialWorld world)
        {
            MemoryStream worldStream = new MemoryStream();
            // The serializer is built from the runtime type of the world object, so a derived
            // model type is written with its own members.
            XmlSerializer worldSerializer = new XmlSerializer(world.GetType());
            worldSerializer.Serialize(worldStream, world);

            // Rewound so the first reader starts at the root; GetXsltTranslatorData rewinds again
            // before each transform.
            worldStream.Position = 0;

            return worldStream;
        }

        /// <summary>
        /// 获取报表对应的Xslt转换文件路径集合
        /// </summary>
        /// <param name="tableSpec"></param>
        /// <returns></returns>
        private List<string> GetXsltFiles(ReportsConfig.TableSpec tableSpec)
        {
            List<string> Xslts = new List<string>();
            List<string> ltXslt = null;

            // A spec's own stylesheet list wins; only when it is empty is the list that
            // DraftConfig keeps for the table name used.
            if (tableSpec.XsltFileList.Count != 0)
            {
                ltXslt = tableSpec.XsltFileList;
            }
            else
            {
                DraftConfig config = DraftConfig.Instance;
                ltXslt = config.GetXsltList(tableSpec.Name);
            }

            // Returns an empty list rather than null when no list is found; the table then gets no
            // data and its workbook stays null in CreateReports.
            if (ltXslt == null) return Xslts;

            foreach (String strXsltPath in ltXslt)
            {
                // Each configured path is expanded with PathConvert.GetFullpath before it is
                // loaded.
                Xslts.Add(PathConvert.GetFullpath(strXsltPath));
            }
            return Xslts;
        }

        /// <summary>
        /// 批量执行Xslt转换，获取转换后的数据
        /// </summary>
        /// <param name="tableSpec"></param>
        /// <param name="xslt_settings"></param>
        /// <param name="argList"></param>
        /// <param name="stream"></param>
        /// <returns></returns>
        private IList<XmlElement> GetXsltTranslatorData(ReportsConfig.TableSpec tableSpec, 
            XsltSettings xslt_settings, XsltArgumentList argList, MemoryStream stream)
        {
            IList<String> Xslts = this.GetXsltFiles(tableSpec);
            
            IList<XmlElement> data = new List<XmlElement>();
            
            foreach (string strXsltPath in Xslts)
            {
                // A stylesheet is compiled for every file of every table on each run; nothing is
                // cached between calls.
                XslCompiledTransform xslt = new XslCompiledTransform();
                xslt.Load(strXsltPath, xslt_settings, new XmlUrlResolver());
                // The shared model stream is rewound because the previous transform read it to the
                // end.
                stream.Position = 0;
                XmlReader inputReader = XmlReader.Create(stream);

                MemoryStream outputStream = new MemoryStream();
                XmlWriter outputWriter = XmlWriter.Create(outputStream);
                // The result goes to a memory stream and is reloaded as an XmlDocument, so only
                // its root element is kept for paging.
                xslt.Transform(inputReader, argList, outputWriter);

                outputStream.Position = 0;
                XmlDocument document = new XmlDocument();
                document.Load(outputStream);

                // The order of elements follows the order of the stylesheet list, which becomes
                // the order of pages.
                data.Add(document.DocumentElement);
            }
            return data;
        }

        /// <summary>
        /// 创建Xslt转换参数
        /// </summary>
        /// <param name="reportSpec"></param>
        private XsltArgumentList GetXsltArgument(ReportsConfig reportSpec)
        {
            // Parameters are added with an empty namespace URI, so stylesheets read them as plain
            // $LengthUnit and $DecimalNumber.
            XsltArgumentList list=new XsltArgumentList();
            reportSpec.MaterialSpec.LengthUnit.ToString();
            list.AddParam("LengthUnit", "", reportSpec.MaterialSpec.LengthUnit.ToString());
            list.AddParam("DecimalNumber", "", reportSpec.MaterialSpec.DecimalNumber);
            return list;
        }

        /// <summary>
        /// 创建Xslt设置
        /// </summary>
        /// <param name="reportSpec"></param>
        /// <returns></returns>
        private XsltSettings GetXsltSetting(ReportsConfig reportSpec)
        {
            XsltSettings settings = new XsltSettings();
            // EnableScript lets the stylesheets contain embedded script blocks.
            settings.EnableScript = true;
            return settings;
        }

        /// <summary>
        /// 解析文档中所有的Pages
        /// </summary>
        /// <param name="xmlElements"></param>
        /// <returns></returns>
        private IList<IList<XmlElement>> GetImportPageData(IList<XmlElement> xmlElements)
        {
            // Each root named PageElements gives one page per PageElement child, holding that
            // child's element children; every other root goes into one shared page added last. For
            // roots [PageElements with two PageElement children, Summary] the pages are [first,
            // second, [Summary]]. Text and comment nodes are skipped, and empty input yields no
            // pages.
            IList<IList<XmlElement>> pages = new List<IList<XmlElement>>();
            IList<XmlElement> blankPage = new List<XmlElement>();
            foreach (XmlElement element in xmlElements)
            {
                if (element.Name == "PageElements")
                {
                    foreach(XmlNode node in element.ChildNodes)
                    {
                        if ((node as XmlElement) != null && node.Name == "PageElement")
                        {
                            XmlElement pageElement = (node as XmlElement);
                            IList<XmlElement> subElements = new List<XmlElement>();
                            foreach (XmlNode subNode in pageElement.ChildNodes)
                            {
                                if ((subNode as XmlElement) != null)
                                {
                                    subElements.Add(subNode as XmlElement);
                                }
                            }                            
                            pages.Add(subElements);
                        }
                    }
                }
                else
                {
                    blankPage.Add(element);
                }
            }

            if (blankPage.Count > 0)
            {
                pages.Add(blankPage);
            }            
            return pages;
        }

        /// <summary>
        /// 输出最终输出的报表结果（输出到excel文件还是直接到Autocad）--每个工况对应一个报表
        /// </summary>
        /// <param name="isTocad"></param>
        /// <param name="dicWorkbookToSpec"></param>
        private void OutputResult(bool isTocad, Dictionary<ReportsConfig.TableSpec, Workbook> dicWorkbookToSpec)
        {
            //输出到CAD
            if (isTocad)
            {
                // Both output paths skip and report null workbooks themselves; the count below is
                // only for the closing message.
                OutputToCad(dicWorkbookToSpec);
            }
            else
            {
                OutputAsExcelFile(dicWorkbookToSpec);
            }

            // Null workbooks count toward the total but not toward success: three entries with one
            // null report 2 of 3.
            int nSuccessCount = 0;
            foreach (KeyValuePair<ReportsConfig.TableSpec, Workbook> pair in dicWorkbookToSpec)
            {
                if (pair.Value == null)
                {
                    continue;
                }
                nSuccessCount++;
            }

            this.WriteMessageToCAD(string.Format("本次报表操作成功生成{0}个表格（总计{1}个）。\n", nSuccessCount, dicWorkbookToSpec.Count));
        }

        /// <summary>
        /// 打印消息
        /// </summary>
        /// <param name="strMsg"></param>
        public void WriteMessageToCAD(string strMsg)
        {
            try
            {
                // Each link of the document, editor chain is checked so that a run without an open
                // document prints nothing instead of failing.
                if (Application.DocumentManager != null && Application.DocumentManager.CurrentDocument != null &&
                    Application.DocumentManager.CurrentDocument.Editor != null)
                {
                    Application.DocumentManager.CurrentDocument.Editor.WriteMessage(strMsg);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so a messaging error never stops report
                // output.
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 指定报表生成规则创建一个图框的图框信息
        /// </summary>
        /// <returns></returns>
        private Pelretec.Draft.DraftCommon.Table CreateIconTable()
        {
            // Called once per table to measure the icon height and again for each extra page; it
            // returns null when no icon template path was set by CreateReports.
            Workbook workbook = this.CreateIconTable(ReportSpec.MaterialSpec, null, this.IconTemplatePath);

            if (workbook != null)
            {
                // Only the first worksheet of the icon template is used, scaled by the global
                // draft scale.
                Pelretec.Draft.DraftCommon.Table iconTable = new Pelretec.Draft.DraftCommon.Table(workbook.Worksheets[0].Table);
                iconTable.Scale = DraftConfig.Instance.Scale;
                return iconTable;
            }

            return null;
        }

        /// <summary>
        /// 生成图签对应的表格
        /// </summary>
        /// <param name="mSpec"></param>
        /// <param name="nodes"></param>
        /// <param name="strTemplatePath"></param>
        /// <returns></returns>
        private Workbook CreateIconTable(MaterialSpec mSpec, List<NodeObject> nodes, string strTemplatePath)
        {
            // An empty path means no icon table; a template that cannot be parsed throws, unlike
            // table templates, where a parse failure is only reported.
            if (strTemplatePath == null || strTemplatePath == "")
            {
                return null;
            }

            Workbook workbook = ExcelXmlDocument.PraseExcel(strTemplatePath);

            if (workbook == null)
            {
                throw new Exception("解析图签表格模板失败！给定的模板文件为: " + strTemplatePath);
            }

            // The icon data always uses scale 1, the current date and empty content.
            workbook.ImportData(new XmlElement[] { CreateIconData(1, null, string.Empty) });

            return workbook;
        }

        /// <summary>
        /// 生成图签对应Xml数据
        /// </summary>
        /// <param name="dScale"></param>
        /// <param name="strTime"></param>
        /// <param name="draftContent"></param>
        /// <returns></returns>
        public XmlElement CreateIconData(double dScale, string strTime, string draftContent)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement rootRecord = doc.CreateElement("图签");
            XmlElement element = doc.CreateElement("比例");
            rootRecord.AppendChild(element);
            // Scales below 1 are written as a ratio of one to the inverse, above or equal as value
            // to one: 0.01 gives 1:100, 2 gives 2:1 and 1 gives 1:1.
            if (dScale < 1)
            {
                element.InnerText = "1:" + (1 / dScale).ToString();
            }
            else
            {
                element.InnerText = dScale.ToString() + ":1";
            }
            element = doc.CreateElement("时间");
            rootRecord.AppendChild(element);
            // A null or empty time is replaced with today's date formatted as year, month and day.
            if (strTime == null || strTime == string.Empty)
            {
                strTime = DateTime.Now.ToString("yyyy年MM月dd日");
            }
            element.InnerText = strTime;
            element = doc.CreateElement("内容");
            rootRecord.AppendChild(element);
            element.InnerText = draftContent;
            // The root is attached to its document so the returned element belongs to a complete
            // XmlDocument.
            doc.AppendChild(rootRecord);

            return rootRecord;
        }

        /// <summary>
        /// 使用Excel打开最终输出图表
        /// </summary>
        /// <param name="strExcelFilePath"></param>
        /// <param name="workbook"></param>
        public void OpenWithExcel(string strExcelFilePath, Workbook workbook)
        {
            try
            {
                // The path arrives without an extension, and the file is looked up with a .xml
                // suffix added.
                if (!File.Exists(strExcelFilePath + ".xml"))
                {
                    this.WriteMessageToCAD("无法使用Excel打开文件'" + strExcelFilePath + "'，信息: 该文件不存在！\n");
                }
                else if (!ExcelXmlDocument.OpenExcelAsXls(strExcelFilePath, workbook))
                {
                    this.WriteMessageToCAD("尝试使用Excel打开文件'" + strExcelFilePath + "'失败，请确认是否安装有Excel2003及以上版本！\n");
                }
            }
            catch (Exception ex)
            {
                // Errors while opening are logged only, so a failure to launch the viewer does not
                // interrupt the remaining tables.
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 输出表格到Excel文件
        /// </summary>
        /// <param name="dicWorkbookToSpec"></param>
        private void OutputAsExcelFile(Dictionary<ReportsConfig.TableSpec, Workbook> dicWorkbookToSpec)
        {
            string strOutputDir = ReportSpec.TableSaveDirectory;
            // The target directory is created when missing, so the first save does not fail on a
            // new path.
            if (!Directory.Exists(strOutputDir))
            {
                Directory.CreateDirectory(strOutputDir);
            }
            if (!strOutputDir.EndsWith("\\"))
            {
                strOutputDir += "\\";
            }
            // Every file of one run shares a timestamp prefix: for directory D:\Reports and table
            // Pipe the file becomes D:\Reports\yyyyMMdd_HHmmss_Pipe.Xml.
            strOutputDir += DateTime.Now.ToString("yyyyMMdd_HHmmss") + "_";

            //待合并到表格文件
            Workbook willCombinWorkbook = null;
            foreach (KeyValuePair<ReportsConfig.TableSpec, Workbook> pair in dicWorkbookToSpec)
            {
                if (pair.Value == null)
                {
                    this.WriteMessageToCAD("表格'" + pair.Key.Name + "'生成失败，详细信息请查看Pdmax最新日志(命令: OpenLog)。\n");
                    continue;
                }

                // In combined mode nothing is saved inside the loop; every successful workbook is
                // merged into the first one, whose object receives the others, and one file is
                // written after the loop.
                if (ReportSpec.CombinAsOneExcelFile)
                {
                    //将第一个表格文件XML文件加载进Excel中
                    if (willCombinWorkbook == null)
                    {
                        willCombinWorkbook = pair.Value;
                    }
                    else
                    {
                        willCombinWorkbook.CombinWorkBook(pair.Value);
                    }
                    this.WriteMessageToCAD("已生成表格: " + pair.Key.Name + "；\n");
                    continue;
                }

                // Separate mode writes one file per table named after its spec.
                string strExcelFilePath = strOutputDir + pair.Key.Name;
                ExcelXmlDocument.SaveAsXML(pair.Value, strExcelFilePath + ".Xml");
                this.WriteMessageToCAD("已生成Excel表格: " + strExcelFilePath + "\n");
                if (ReportSpec.OpenWithExcel)
                {
                    OpenWithExcel(strExcelFilePath, pair.Value);
                }
            }

            // Null means combined mode was off or every workbook was null, so no combined file is
            // written.
            if (willCombinWorkbook != null)
            {
                string strExcelFilePath = strOutputDir + "PDMAX报表";
                ExcelXmlDocument.SaveAsXML(willCombinWorkbook, strExcelFilePath + ".Xml");
                this.WriteMessageToCAD("已将表格合并到Excel文件: " + strExcelFilePath + "\n");
                if (ReportSpec.OpenWithExcel)
                {
                    OpenWithExcel(strExcelFilePath, willCombinWorkbook);
                }
            }
        
        }

        /// <summary>
        /// 将计算输出结果绘制到CAD界面中
        /// </summary>
        /// <param name="dicWorkbookToSpec"></param>
        private void OutputToCad(Dictionary<ReportsConfig.TableSpec, Workbook> dicWorkbookToSpec)
        {
            try
            {
                // The text style is created once, before any table is drawn, so every table uses
                // the same style.
                IGraphicSpace iGp = GraphicSpace;
                //输出到Cad中，创建文字样式
                CreateTextStyle(iGp);

                // Running bottom edge shared across tables: each table's row of frames is placed
                // below the previous one, moving toward negative Y.
                double dbBottom = 0;
                foreach (KeyValuePair<ReportsConfig.TableSpec, Workbook> pair in dicWorkbookToSpec)
                {
                    if (pair.Value == null)
                    {
                        this.WriteMessageToCAD("表格'" + pair.Key.Name + "'生成失败，信息信息请查看Pdmax日志(命令: OpenLog)；\n");
                        continue;
                    }

                    OutputToCad(pair, iGp, ref dbBottom);

                    this.WriteMessageToCAD("表格'" + pair.Key.Name + "'生成成功；\n");
                }

                this.WriteMessageToCAD(" \n");
            }
            catch (Exception ex)
            {
                // An exception here is logged and ends drawing of the remaining tables.
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 输出表格内数据到Cad
        /// </summary>
        /// <param name="pair"></param>
        /// <param name="iGS"></param>
        /// <param name="dBottom"></param>
        private void OutputToCad(KeyValuePair<ReportsConfig.TableSpec, Workbook> pair, IGraphicSpace iGS, ref double dBottom)
        {
            PropertyForPaper propData = ReportSpec.PaperSpec;
            //创建图框
            Breadth breadth = this.CreateBreadth(pair.Key.Transverse);
            // Lowers the baseline by one frame height plus the top margin before this table's
            // frames are placed.
            dBottom -= (breadth.Height + propData.SpaceTop);

            //得到图签表的宽高
            double dbScale = DraftConfig.Instance.Scale;
            // Built here mainly to measure its height; later pages build their own copies in the
            // loop.
            Pelretec.Draft.DraftCommon.Table iconTable = this.CreateIconTable();
            if (iconTable != null)
            {
                iconTable.SetWidth(breadth.Width);
            }
            // The unscaled height feeds the splitting limit, while the scaled height is used for
            // placement in drawing units.
            double dbIconTableHeight = GetIconTableHeight(iconTable);
            double dbIconTableHeightWithScale = dbIconTableHeight * dbScale;

            bool isRevers = pair.Key.Revers;
            TableSpliter spliter = new TableSpliter();
            // Each piece may fill the frame height in table units minus the icon table: frame
            // height 277, scale 2 and icon height 30 give 277 / 2 − 30 = 108.5.
            List<Pelretec.Draft.DraftCommon.Table> tableList = spliter.Splite(pair.Value, breadth.Height / dbScale - dbIconTableHeight);
            //画图框
            for (int nIndex = 0; nIndex < tableList.Count; nIndex++)
            {
                // One layer per page, named from the table and a 1-based page number such as Pipe1
                // and Pipe2; it is made current only when a record is returned.
                ILayerTableRecord iLayer = iGS.GetLayerTableRecord(string.Format("{0}{1}", pair.Key.Name, nIndex + 1), true);
                if (iLayer != null)
                {
                    iGS.CurrentLayer = iLayer.Name;
                }

                // Frames run left to right: with width 180, SpaceLeft 25 and SpaceRight 5 the step
                // is 180 + 50 + 5 = 235, so page 0 starts at 25 and page 1 at 260.
                double dbLeft = nIndex * (breadth.Width + propData.SpaceLeft * 2 + propData.SpaceRight) + propData.SpaceLeft;
                breadth.Point = new Pelretec.Draft.DraftCommon.Point(dbLeft, dBottom);
                // Only the last page of a table gets the inner gray border.
                this.ShowBreadth(iGS, breadth, nIndex == tableList.Count - 1);

                //如果需要，绘制图签
                if (CreateIcon && iconTable != null)
                {
                    // Each later page gets a new icon table, so every page has its own instance to
                    // position and show.
                    if (nIndex > 0)
                    {
                        iconTable = this.CreateIconTable();
                    }
                    //宽度要这样设置！！！
                    iconTable.SetWidth(breadth.Width);
                    //如果是横向
                    if (isRevers)
                    {
                        iconTable.Point = breadth.Point;
                    }
                    else
                    {
                        iconTable.Point = new Pelretec.Draft.DraftCommon.Point(dbLeft, dBottom + breadth.Height - dbIconTableHeightWithScale);
                    }
                    iconTable.Show(iGS);
                }

                //写数据
                Pelretec.Draft.DraftCommon.Table draftTable = tableList[nIndex];
                draftTable.Scale = dbScale;
                draftTable.Revers = isRevers;
                // Width follows the frame, and scale and Revers are copied from the frame and spec
                // before placement.
                draftTable.SetWidth(breadth.Width);
                //设置绘制表格的左上角坐标!!!左上角坐标左上角坐标
                if (isRevers)
                {
                    // Reversed: the data table starts just above the icon table, offset by its
                    // scaled height.
                    draftTable.Point = new Pelretec.Draft.DraftCommon.Point(dbLeft, dBottom + dbIconTableHeight * dbScale);
                }
                else
                {
                    double dbTableHeight = draftTable.ExcelTable.Height * dbScale;
                    // Not reversed: the point is lowered by the scaled icon height and the scaled
                    // table height from the frame top, so the table lies directly under the icon
                    // table.
                    draftTable.Point = new Pelretec.Draft.DraftCommon.Point(dbLeft, dBottom + breadth.Height - dbIconTableHeightWithScale - dbTableHeight);
                }
                draftTable.Show(iGS);
            }

            // After the last page, the baseline drops by SpaceBottom + SpaceLeft as the gap before
            // the next table's row of frames.
            dBottom = dBottom - (propData.SpaceBottom + propData.SpaceLeft);
        }

        /// <summary>
        /// 输出报表到Cad之前创建报表文字样式
        /// </summary>
        /// <param name="iGp"></param>
        private void CreateTextStyle(IGraphicSpace iGp)
        {
            try
            {
                string strStyleName = "ReportTextStyle";
                // The style named ReportTextStyle is fetched or created, and its fonts and height
                // are taken from the report config.
                ITextStyleTableRecord iStyle = iGp.GetTextStyleTableRecord(strStyleName, true);
                iStyle.BigFontFileName = ReportSpec.TextStyle.TextStyleBig;
                iStyle.FileName = ReportSpec.TextStyle.TextStyle;
                iStyle.TextSize = ReportSpec.TextStyle.TextHeight;
                // Characters are narrowed to 0.8 of their normal width.
                iStyle.XScale = 0.8;
                iGp.CurrentTextStyle = strStyleName;
            }
            catch (Exception ex)
            {
                // A failure is logged only, and drawing continues with whatever text style is
                // current.
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 创建图框
        /// </summary>
        /// <param name="bTransverse"></param>
        /// <returns></returns>
        private Breadth CreateBreadth(bool bTransverse)
        {
            PropertyForPaper propData = ReportSpec.PaperSpec;
            Breadth breadth = new Breadth();
            // The frame is the paper minus the margins: a 210 × 297 sheet with margins 25, 5, 5, 5
            // gives 180 wide and 287 high.
            breadth.Border = new Thickness(propData.SpaceLeft, propData.SpaceTop, propData.SpaceRight, propData.SpaceBottom);
            double dbWidth, dbHeight;
            dbWidth = propData.PaperMMSize.Width - propData.SpaceLeft - propData.SpaceRight;
            dbHeight = propData.PaperMMSize.Height - propData.SpaceTop - propData.SpaceBottom;
            // Transverse swaps the two sides, so the same sheet gives a frame 287 wide and 180
            // high; the margins are not swapped.
            if (bTransverse)
            {
                breadth.Width = dbHeight;
                breadth.Height = dbWidth;
            }
            else
            {
                breadth.Width = dbWidth;
                breadth.Height = dbHeight;
            }
            return breadth;
        }

        /// <summary>
        /// 绘制图框
        /// </summary>
        /// <param name="iGs"></param>
        /// <param name="breadth"></param>
        /// <param name="bShowInnerBorder"></param>
        private void ShowBreadth(IGraphicSpace iGs, Breadth breadth, bool bShowInnerBorder)
        {
            double dbLeft, dbTop, dbWidth, dbHeight, dbBLeft, dbBTop, dbBRight, dbBBottom;
            dbLeft = breadth.Point.X;
            dbTop = breadth.Point.Y;
            dbWidth = breadth.Width;
            dbHeight = breadth.Height;
            dbBLeft = breadth.Border.Left;
            dbBTop = breadth.Border.Top;
            dbBRight = breadth.Border.Right;
            dbBBottom = breadth.Border.Bottom;

            GmSet set = new GmSet();

            // The gray inner rectangle starts at Point and spans Width by Height, closed by
            // repeating its first corner.
            if (bShowInnerBorder)
            {
                Gm3dPolyline polyline1 = new Gm3dPolyline();
                polyline1.PolylineType = PolylineType.BallPolyline;
                polyline1.Color = new Pelretec.Graphics.GeometricModel.Color(System.Drawing.Color.Gray);
                polyline1.PointList.Add(new GePoint3d(dbLeft, dbTop, 0));
                polyline1.PointList.Add(new GePoint3d(dbLeft, dbTop + dbHeight, 0));
                polyline1.PointList.Add(new GePoint3d(dbLeft + dbWidth, dbTop + dbHeight, 0));
                polyline1.PointList.Add(new GePoint3d(dbLeft + dbWidth, dbTop, 0));
                polyline1.PointList.Add(new GePoint3d(dbLeft, dbTop, 0));
                set.Add(polyline1);
            }

            // The yellow outer rectangle grows the frame by each border margin on its own side and
            // is always drawn.
            Gm3dPolyline polyline = new Gm3dPolyline();
            polyline.PolylineType = PolylineType.BallPolyline;
            polyline.Color = new Pelretec.Graphics.GeometricModel.Color(System.Drawing.Color.Yellow);
            ////左下角
            polyline.PointList.Add(new GePoint3d(dbLeft - dbBLeft, dbTop - dbBBottom, 0));

            ////左上角
            polyline.PointList.Add(new GePoint3d(dbLeft - dbBLeft, dbTop + dbHeight + dbBTop, 0));

            ////右上角
            polyline.PointList.Add(new GePoint3d(dbLeft + dbWidth + dbBRight, dbTop + dbHeight + dbBTop, 0));

            ////右下角
            polyline.PointList.Add(new GePoint3d(dbLeft + dbWidth + dbBRight, dbTop - dbBBottom, 0));
            polyline.PointList.Add(new GePoint3d(dbLeft - dbBLeft, dbTop - dbBBottom, 0));
            set.Add(polyline);
            // Both rectangles are shown in one call through a single geometry set.
            iGs.Show(set, null);
        }

        /// <summary>
        /// 获取图签表格的高度
        /// </summary>
        /// <param name="iconTable"></param>
        /// <returns></returns>
        private double GetIconTableHeight(Pelretec.Draft.DraftCommon.Table iconTable)
        {
            // Returns 0 when no icon template was set or the table has no Excel table, so
            // splitting and placement then use the full frame height.
            if (!CreateIcon || iconTable == null || iconTable.ExcelTable == null) return 0;

            return iconTable.ExcelTable.Height;
        }

        #region 公共属性
        private ReportsConfig ReportSpec
        {
            get { return m_reportSpec; }
            set { m_reportSpec = value; }
        }

        private List<NodeObject> ReportNodes
        {
            get { return m_listReportNodes; }
            set { m_listReportNodes = value; }
        }

        private bool CreateIcon
        {
            get
            {
                // True once CreateReports has found an existing 图签 template path; reset to false
                // at the start of every run.
                return m_strIconTemplatePath != string.Empty;
            }
        }

        private string IconTemplatePath
        {
            get
            {
                return m_strIconTemplatePath;
            }
            set
            {
                m_strIconTemplatePath = value;
            }
        }
        #endregion
    }
}
