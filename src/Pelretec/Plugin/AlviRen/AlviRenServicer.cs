/*
 * Turns the model data held by a FileParser into a Struct tree: an optional grid-line FrameWork,
 * then a FrameWork with one SubFrameWork per parsed group and a trailing SubFrameWork for members
 * in no group. The member sub-frameworks hold Pane objects for planar elements and StructSection
 * objects for frame elements. Section properties are resolved before the member framework is
 * built. Each parsed Section runs through the configured SectionMaps, whose expressions are
 * evaluated against a SectionContext and whose resulting names are looked up as Spco objects
 * through the PersistAccessor. Each lookup appends a line to an OK or error list that
 * SectionInfoList reports. Node coordinates, global offsets and read thicknesses are multiplied by
 * the parser unit's LengthScale, and element offsets are indexed by element Seq on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pelretec.Plugin.AlviRen;
using Pelretec.Design.StructDomain;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork.BaseType;
using RalriNo;
using Pelretec.Catalogue.CatalogueDomain;

namespace Pelretec.Plugin.AlviRen
{
    using FrameWork = Pelretec.Design.StructDomain.FrameWork;

    /// <summary>
    /// Keeps parser-derived caches (offsets and section properties) between calls, so one instance
    /// serves one conversion, and its message lists keep growing across calls.
    /// </summary>
    class AlviRenServicer
    {
        InputConfig m_InputConfig;
        PersistAccessor m_Accessor;
        FileParser m_mgtFileParser;
        AlviRenConfig m_Config;
        /// <summary>
        /// Maps each element Seq to its offsets in parser order; it stays null until SetSctnOffset
        /// first finds a non-null offset list, and after that it is never rebuilt.
        /// </summary>
        Dictionary<int, List<Offset>> m_OffsetDic;
        /// <summary>
        /// Maps each section Seq to its resolved property; it is null until CreateSectionProperties
        /// runs and stays null when the parser has no sections, in which case FindSectionProperty
        /// returns null for every Seq.
        /// </summary>
        Dictionary<int, SectionProperty> m_SectionDic;
        List<int> m_SctnShot = new List<int>();

        /// <summary>
        /// Messages from section lookups; nothing in this class clears either list, so repeated
        /// runs on one instance accumulate duplicate lines.
        /// </summary>
        List<string> m_SectionErrorList = new List<string>();
        List<string> m_SectionOKList = new List<string>();


        /// <summary>
        /// Only stores the four references; later methods dereference the parser and its Unit
        /// without null checks.
        /// </summary>
        public AlviRenServicer(FileParser parser, PersistAccessor acessor, AlviRenConfig config, InputConfig inputConfig)
        {
            m_mgtFileParser = parser;
            m_Accessor = acessor;
            m_Config = config;
            m_InputConfig = inputConfig;
        }

        //创建整个结构设计
        public Struct CreateNode()
        {
            // The root takes its name and position straight from the input config; the grid and
            // the member framework are the only children added to it here.
            Struct elm = new Struct();
            elm.Name = m_InputConfig.PrefixName;
            elm.Pos = m_InputConfig.Pos;

            // The grid FrameWork is added before the member framework, so it comes first among the
            // root's subs when both exist.
            if (m_InputConfig.CreateGridLine)
            {
                NodeObject node = CreateGridLine();
                if (node != null)
                {
                    elm.AddSub(node);
                }
            }

            // Must run before CreateFramework, because CreateSctnByFrameElement reads m_SectionDic
            // through FindSectionProperty; with the dictionary unset, every section would be built
            // without Spref, Jusline or Desparam.
            CreateSectionProperties();
            
            NodeObject framework = CreateFramework();

            elm.AddSub(framework);
            return elm;
        }

        //用ElementSeq查找组
        private int FindGroupByElementSeq(int nSeq, List<Group> groups)
        {
            // Returns the index of the first group whose Elements contain the Seq, or -1 for a
            // null list or no match, so a Seq listed in two groups lands only in the earlier one.
            // The index is used directly on framework.SubObjects, which works because
            // CreateFrameworkByGroups adds one sub-framework per group, in this same list order,
            // before anything else is added.
            if (groups == null)
            {
                return -1;
            }

            for(int nGroupIndex = 0; nGroupIndex < groups.Count; nGroupIndex++)
            {
                Group group = groups[nGroupIndex];
                if (group.Elements.Contains(nSeq))
                {
                    return nGroupIndex;
                }
            }

            return -1;
        }

        //用组把FrameWork初始化
        private FrameWork CreateFrameworkByGroups(List<Group> groups)
        {
            // With a prefix P, the framework is named P/Framework and each group sub-framework
            // P/GroupName; for example, prefix A and group G1 give A/Framework and A/G1. With a
            // null or empty prefix, the framework keeps that null or empty name and the subs
            // become /GroupName.
            string strPrexName = m_InputConfig.PrefixName;

            string path = strPrexName;
            if (string.IsNullOrEmpty(strPrexName))
            {
                strPrexName = "";
            }
            else
            {
                path += "/Framework";
            }
            
            FrameWork framework = new FrameWork();
            framework.Name = path;

            // An empty or missing group list yields a framework with no subs, and CreateFramework
            // then places every member in its ungrouped sub-framework.
            if (groups == null || groups.Count == 0)
            {

                return framework;
            }

            foreach (Group group in groups)
            {
                SubFrameWork subFramework = new SubFrameWork();

                subFramework.Name = strPrexName + "/" + group.Name;
                                
                framework.AddSub(subFramework);
            }

            return framework;
        }

        /// <summary>
        /// Shifts the section's end points by every offset recorded for element nSeq. All of them
        /// are summed into one start vector and one end vector before the section is moved once. A
        /// section with no recorded offsets, or a parser with no offset list, is left as it is.
        /// </summary>
        private void SetSctnOffset(int nSeq, StructSection sctn)
        {
            if (sctn == null)
            {
                return;
            }

            if (m_OffsetDic == null)
            {
                List<Offset> offsets = m_mgtFileParser.ElementOffsets;
                // Returning here leaves m_OffsetDic null, so the parser's list is read again on
                // the next call.
                if (offsets == null)
                {
                    return;
                }

                m_OffsetDic = new Dictionary<int, List<Offset>>();
                foreach (Offset offset in offsets)
                {
                    // Several offsets can share one Seq; they are kept together in reading order.
                    if (m_OffsetDic.ContainsKey(offset.Seq))
                    {
                         
                        List<Offset> sctnOffsets = m_OffsetDic[offset.Seq];
                        sctnOffsets.Add(offset);
                    }
                    else
                    {
                        List<Offset> sctnOffsets = new List<Offset>();
                        sctnOffsets.Add(offset);
                        m_OffsetDic.Add(offset.Seq, sctnOffsets);
                    }
                }
            }
            
            if (m_OffsetDic.ContainsKey(nSeq))
            {
                List<Offset> sctnOffsets = m_OffsetDic[nSeq];
                GeVector3d start = GeVector3d.OrignAxis;
                GeVector3d end = GeVector3d.OrignAxis;

                foreach (Offset sctnOffset in sctnOffsets)
                {
                    if (sctnOffset is GlobalOffset)
                    {
                        GlobalOffset gOffset = sctnOffset as GlobalOffset;
                        // Global offsets are in the parser's length unit and are scaled like the
                        // node coordinates.
                        GeVector3d startMove = gOffset.StartOffset * GetLengthScale();
                        GeVector3d endMove = gOffset.EndOffset * GetLengthScale();
                        // The transform is applied to this entry's offsets only, before they are
                        // added to the running totals.
                        if (!gOffset.GlobalCoordSys)//如果不是世界坐标系，把偏心矢量转化到世界坐标
                        {
                            GeTransformation3d tranform = sctn.GetTransform(null);
                            startMove = tranform * startMove;
                            endMove = tranform * endMove;
                        }
                        start += startMove;
                        end += endMove;
                    }
                    else if (sctnOffset is ElementOffset)
                    {
                        ElementOffset eOffset = sctnOffset as ElementOffset;
                        // The axis comes from the positions before this call's shifts, since the
                        // section only moves after the loop. A positive StartOffset pulls the
                        // start toward the end, and a positive EndOffset pulls the end toward the
                        // start. For a member from (0,0,0) to (1000,0,0) with offsets 50 and 30,
                        // the result runs from (50,0,0) to (970,0,0). These values are applied as
                        // stored, without the length scale, and members 0.001 long or shorter are
                        // skipped.
                        GeVector3d sectionMove = sctn.EndPosition - sctn.StartPosition;
                        if (sectionMove.Magnitude > 0.001)
                        {
                            sectionMove.Normalize();
                            start += sectionMove * (eOffset.StartOffset);
                            end -= sectionMove * (eOffset.EndOffset);
                        }
                    }
                }

                sctn.StartPosition += start;
                sctn.EndPosition += end;
            }
        }

        /// <summary>
        /// Builds the member framework in two passes, planar elements first and frame elements
        /// second, so within each group panes come before sections. Members whose Seq is in no
        /// group go to a separate sub-framework, which is appended after the group subs only if it
        /// received something.
        /// </summary>
        private FrameWork CreateFramework()
        {
            List<Group> groups = m_mgtFileParser.Group;

            FrameWork framework = CreateFrameworkByGroups(groups);

            SubFrameWork subFramework = new SubFrameWork();
            
            List<PointNode> points = m_mgtFileParser.Points;
            List<Element> elements = m_mgtFileParser.Elements;
            List<FrameElement> frameElements = null;

            // With Combinate set, frame members come from CombinateElementServer working on all
            // points and elements, and raw FrameElement entries in the loop below are skipped;
            // otherwise each raw FrameElement is converted as it is.
            if (m_InputConfig.Combinate)
            {
                CombinateElementServer server = new CombinateElementServer();
                frameElements = server.Create(points, elements);
            }
            else
            {
                frameElements = new List<FrameElement>();
            }

            foreach (Element element in elements)
            {
                // Only planar elements produce a node in this loop; frame elements are merely
                // collected for the second pass.
                NodeObject node = null;
                if ((element is FrameElement) && !m_InputConfig.Combinate)
                {
                    frameElements.Add(element as FrameElement);
                }
                else if (element is PlanarElement)
                {
                    node = CreatePaneByPlanarElement(element as PlanarElement);
                }

                int nGroupIndex = FindGroupByElementSeq(element.Seq, groups);
                if (node != null)
                {
                    if (nGroupIndex == -1)
                    {
                        subFramework.AddSub(node);
                    }
                    else
                    {
                        framework.SubObjects[nGroupIndex].AddSub(node);
                    }
                }
            }

            foreach (FrameElement frameEle in frameElements)
            {
                StructSection sctn = CreateSctnByFrameElement(frameEle);
                
                // Offsets are looked up by the Seq of the frame element being converted, which in
                // combined mode is the Seq carried by the server's output.
                SetSctnOffset(frameEle.Seq, sctn);

                int nGroupIndex = FindGroupByElementSeq(frameEle.Seq, groups);
                // A section that failed to build is dropped here without a message; any exception
                // behind it was already logged by CreateSctnByFrameElement.
                if (sctn != null)
                {
                    if (nGroupIndex == -1)
                    {
                        subFramework.AddSub(sctn);
                    }
                    else
                    {
                        framework.SubObjects[nGroupIndex].AddSub(sctn);
                    }
                }
            }

            if (subFramework.SubObjects.Count > 0)
            {
                framework.AddSub(subFramework);
            }
            return framework;
        }

        /// <summary>
        /// Returns null after logging the exception when a node number is out of range or anything
        /// else throws. Returns null without logging when either point entry is null.
        /// </summary>
        private StructSection CreateSctnByFrameElement(FrameElement frameEle)
        {
            try
            {
                List<PointNode> points = m_mgtFileParser.Points;

                StructSection sctn = new StructSection();
                // Node numbers are 1-based indices into the parser's point list: node 1 is
                // points[0].
                PointNode startNode = points[frameEle.StartNode - 1];
                PointNode endNode = points[frameEle.EndNode - 1];
                if(startNode == null
                    || endNode == null)
                {
                    return null;
                }
                GePoint3d start = startNode.Point * GetLengthScale();
                GePoint3d end = endNode.Point * GetLengthScale();
                sctn.StartPosition = start;
                sctn.EndPosition = end;
                // Bangle starts from the element's own angle. Vertical members then get the
                // configured extra angle, added when the member points along +Z and subtracted
                // when it points along -Z.
                sctn.Bangle = frameEle.Angle;
                GeVector3d tmp = end - start;
                // Members 0.01 long or shorter get neither a direction nor the vertical
                // adjustment.
                if (tmp.Magnitude > 0.01)
                {
                    GeDirection3d direction = (GeDirection3d)tmp; 
                    sctn.StartDrn = direction;
                    sctn.EndDrn = -direction;

                    if (tmp.IsCodirectionalTo(GeVector3d.ZAxis))
                    {
                        sctn.Bangle += m_InputConfig.Angle;
                    }

                    if (tmp.IsOppositeTo(GeVector3d.ZAxis))
                    {
                        sctn.Bangle -= m_InputConfig.Angle;
                    }
                }

                // A single wrap brings sums from the vertical adjustment back into -180..180: 170
                // plus a configured 30 gives 200, which is stored as -160. Exactly 180 and -180
                // are kept.
                if (sctn.Bangle > 180.0)
                {
                    sctn.Bangle -= 360.0;
                }
                else if (sctn.Bangle < -180.0)
                {
                    sctn.Bangle += 360.0;
                }
                
                // Without a resolved property, the section keeps its default Spref, Jusline and
                // Desparam.
                SectionProperty property = FindSectionProperty(frameEle.ProSeq);
                if (property != null)
                {
                    sctn.Spref = property.Spref;
                    sctn.Jusline = property.Offset;
                    if (property.DesignParam != null 
                        && property.DesignParam.Count != 0)
                    {
                        // Each section gets the Clone result rather than the property's own list,
                        // because several elements can share one ProSeq.
                        sctn.Desparam = property.DesignParam.Clone() as StdArrayList;
                    }
                }

                // Records the element Seq and the property Seq; element 12 with property 3 gives
                // 12-3.
                sctn.Description = string.Format("{0}-{1}", frameEle.Seq, frameEle.ProSeq);
                return sctn;
            }
            catch (Exception e)
            {
                ErrorManager.Error(e);
                return null;
            }
        }

        /// <summary>
        /// Builds a flat plate from three or four element nodes. The pane is placed in a local
        /// frame at the first node, and its outline vertices are given in that frame. Any
        /// exception, including an out-of-range node number, yields null with nothing logged.
        /// </summary>
        private Pane CreatePaneByPlanarElement(PlanarElement palElem)
        {
            try
            {
                Dictionary<int,Thickness> thicknessDic = m_mgtFileParser.ThicknessDic;
  
                //根据用户单位，转化为毫米
                double thickness = 50;
                // Without a thickness entry for ProSeq, the plate keeps 50 and no offset, and that
                // 50 is not multiplied by the length scale.
                double dOffset = 0;
                if (thicknessDic != null 
                    && thicknessDic.ContainsKey(palElem.ProSeq))
                {
                    // An entry of another Thickness type makes this cast null, so the next line
                    // throws and the catch below returns null, dropping that plate.
                    ValueThickness tmpThickness = thicknessDic[palElem.ProSeq] as ValueThickness;
                    if (tmpThickness.Offset)
                    {
                        dOffset = tmpThickness.OffsetValue * GetLengthScale();
                    }
                    thickness = tmpThickness.ThicknessIn * GetLengthScale();
                }

                List<PointNode> points = m_mgtFileParser.Points;
                PointNode firstNode = points[palElem.FirstNode - 1];
                PointNode secondNode = points[palElem.SecondNode - 1];
                PointNode thirdNode = points[palElem.ThirdNode - 1];
                if(firstNode == null
                    || secondNode == null
                    || thirdNode == null)
                {
                    return null;
                }
                GePoint3d first = firstNode.Point * GetLengthScale();
                GePoint3d second = secondNode.Point * GetLengthScale();
                GePoint3d third = thirdNode.Point * GetLengthScale();

                GeVector3d firSecVec = second - first;
                GeDirection3d firSecDir = firSecVec.Direction;//第一、二点的XAxis
                GeDirection3d firThirdDir = (third - first).Direction;//第一、第三点的YAxis
                // The normal is the cross product of the first-to-second and first-to-third
                // directions, turned over when its Z component is negative. Plates therefore face
                // up whatever the node winding, and vertical plates, whose dot product is 0, keep
                // the cross product's sign.
                GeDirection3d firForthDir = firSecDir.Crossed(firThirdDir); 
                if (firForthDir.Dot(GeDirection3d.DZ) < 0.0)
                {
                     firForthDir =-firForthDir;
                }
                GeGeneralCoordinateSystem3d localSys = new GeGeneralCoordinateSystem3d(first, firForthDir, firSecDir);
                GeTransformation3d globalReal = GeTransformation3d.Displacement(GeGeneralCoordinateSystem3d.WCS, localSys);

                Pane pane = new Pane();
                // The offset is set in Pos before TransformBy, so it goes through the same
                // transform as the pane.
                pane.Pos = new GePoint3d(0, 0, dOffset);
                pane.TransformBy(globalReal);

                // Vertices are stored relative to the pane: the inverse transform maps each world
                // node back into the local frame.
                GeTransformation3d reInverse = globalReal.Inverted();

                Ploo ploo = new Ploo();
                ploo.Height = thickness;
                ploo.PaneAlignment = PaneAlignment.Center;
                
                StructVertex structVertex = new StructVertex();
                structVertex.Type = PdmsTypeManager.PAVE;
                structVertex.Pos = reInverse * first;
                ploo.AddSub(structVertex);

                structVertex = new StructVertex();
                structVertex.Type = PdmsTypeManager.PAVE;
                structVertex.Pos = reInverse * second;
                ploo.AddSub(structVertex);

                structVertex = new StructVertex();
                structVertex.Type = PdmsTypeManager.PAVE;
                structVertex.Pos = reInverse * third;
                ploo.AddSub(structVertex);

                // ForthNode 0 marks a three-node element; any other value adds a fourth vertex,
                // again read as a 1-based index.
                if (palElem.ForthNode != 0)
                {
                    PointNode forthNode = points[palElem.ForthNode - 1];
                    GePoint3d forth = forthNode.Point * GetLengthScale();

                    structVertex = new StructVertex();
                    structVertex.Type = PdmsTypeManager.PAVE;
                    structVertex.Pos = reInverse * forth;
                    ploo.AddSub(structVertex);
                }
                pane.AddSub(ploo);

                return pane;
            }
            catch (Exception )
            {
                return null;
            }
        }

        /// <summary>
        /// Read from the parser's Unit on every call, so the unit must be set before any geometry
        /// is built.
        /// </summary>
        private double GetLengthScale()
        {
            Unit unit = m_mgtFileParser.Unit;
            return unit.LengthScale;
        }

        /// <summary>
        /// Converts a length through the Unit's own LengthTomm conversion instead of multiplying by
        /// LengthScale.
        /// </summary>
        private double GetSpecifyLengthUnitValue(double dValue)
        {
            Unit unit = m_mgtFileParser.Unit;
            return unit.LengthTomm(dValue);
        }

        /// <summary>
        /// Builds two sub-frameworks of flat lines at Z 0: one line per X value spanning the first
        /// to the last Y value, then one line per Y value spanning the first to the last X value.
        /// With X 0, 6000, 12000 and Y 0, 8000, that is three lines from y 0 to 8000 and two lines
        /// from x 0 to 12000, before scaling. The first and last entries are used, not the minimum
        /// and maximum. A missing grid, or an empty list on either axis, gives null.
        /// </summary>
        private FrameWork CreateGridLine()
        {
            GridLine gridLine = m_mgtFileParser.GridLine;
            if (gridLine == null)
            {
                return null;
            }

            List<double> listX = gridLine.ListX;
            List<double> listY = gridLine.ListY;
            if (listX.Count < 1
                || listY.Count < 1)
            {
                return null;
            }

            FrameWork frameWork = new FrameWork();
            frameWork.Name = gridLine.Name;

            double dStartX = listX[0];
            double dEndX = listX[listX.Count - 1];
            double dStartY = listY[0];
            double dEndY = listY[listY.Count - 1];
            SubFrameWork subFrame = new SubFrameWork();
            foreach (double x in listX)
            {
                double dX = (double)x;
                StructSection sctn = new StructSection();
                sctn.StartPosition = new GePoint3d(dX, dStartY, 0) * GetLengthScale();
                sctn.EndPosition = new GePoint3d(dX, dEndY, 0) * GetLengthScale();

                subFrame.AddSub(sctn);
            }
            frameWork.AddSub(subFrame);

            subFrame = new SubFrameWork();
            foreach (double y in listY)
            {
                double dY = (double)y;
                StructSection sctn = new StructSection();
                sctn.StartPosition = new GePoint3d(dStartX, dY, 0) * GetLengthScale();
                sctn.EndPosition = new GePoint3d(dEndX, dY, 0) * GetLengthScale();

                subFrame.AddSub(sctn);
            }
            frameWork.AddSub(subFrame);

            return frameWork;
        }

        /// <summary>
        /// Returns null both before CreateSectionProperties has run and for a Seq that had no
        /// property built.
        /// </summary>
        SectionProperty FindSectionProperty(int nSeq)
        {
            if (m_SectionDic == null)
            {
                return null;
            }

            if (m_SectionDic.ContainsKey(nSeq))
            {
                return m_SectionDic[nSeq];
            }

            return null;
        }

        /// <summary>
        /// Each call replaces the dictionary. Dictionary.Add throws on a repeated Seq when
        /// properties are built for both, and nothing here catches it, so the exception leaves
        /// CreateNode.
        /// </summary>
        public void CreateSectionProperties()
        {
            List<Section> sections = m_mgtFileParser.Sections;
            if (sections == null)
            {
                m_SectionErrorList.Add("不存在截面信息");
                return;
            }

            m_SectionDic = new Dictionary<int, SectionProperty>();
            foreach (Section sctn in sections)
            {
                SectionProperty property = CreateSectionProperty(sctn);
                // A null property, which happens when there is no config or it has no section
                // maps, leaves that section out of the dictionary.
                if (property != null)
                {
                    m_SectionDic.Add(sctn.Seq, property);
                }
            }
        }

        /// <summary>
        /// Tries the configured maps in order and lets the first one whose Condition evaluates to
        /// true set Spref, DesignParam and Offset; later maps are not evaluated once one matches.
        /// If none matches, the returned property carries only its Seq. An exception from one map,
        /// such as a Condition that is not a bool, is logged and the next map is tried.
        /// </summary>
        SectionProperty CreateSectionProperty(Section sctn)
        {
            if (m_Config == null
                || m_Config.SectionMaps.Count == 0)
            {
                return null;                
            }

            Dictionary<string,string> dic = new Dictionary<string,string>();
            // Expressions see the section's name as NAME and its offset text as OFFSET, and these
            // entries take precedence over map variables of the same name in SectionContext.RunId.
            dic.Add("NAME",sctn.Name);
            dic.Add("OFFSET",sctn.Offset);

            SectionContext context = new SectionContext(dic);
            SectionProperty property = new SectionProperty();
            property.Seq = sctn.Seq;
            foreach (SectionMap sctnMap in m_Config.SectionMaps)
            {
                try
                {
                    // Variables are rebuilt for every map so one map's definitions do not carry
                    // over to the next; of several variables with one name, only the first is
                    // kept.
                    Dictionary<string, string> tmpVariables = new Dictionary<string, string>();
                    if (sctnMap.Variables != null)
                    {
                        foreach (Variable var in sctnMap.Variables)
                        {
                            if (!tmpVariables.ContainsKey(var.Name))
                            {
                                tmpVariables.Add(var.Name, var.Express);
                            }
                        }
                    }

                    context.Variables = tmpVariables;

                    bool produce = (bool)ExpParser.ParseExp(sctnMap.Condition, context);
                    if (produce)
                    {
                        // 采用表达式
                        if (sctnMap.NameMapType == MapType.OnlyUserExpress)
                        {
                            SetSectionByNameExpress(property, sctnMap, context);
                        }
                        else if (sctnMap.NameMapType == MapType.OnlyUserMap)// 采用映射
                        {
                            SetSectionByMap(property, sctn.Name, sctnMap.DbMap);
                        }
                        else if (sctnMap.NameMapType == MapType.UserExpressBeforeMap)//先使用表达式，表达式错误则采用映射
                        {
                            // A failed expression has already added an error line before the map
                            // is tried, so one section can end up with both an error line and an
                            // OK line.
                            if (!SetSectionByNameExpress(property, sctnMap, context))
                            {
                                SetSectionByMap(property, sctn.Name, sctnMap.DbMap); 
                            }
                        }
                        else if (sctnMap.NameMapType == MapType.UserMapBeforeExpress)// 先采用映射表，表中不存在采用表达式
                        {
                            if (!SetSectionByMap(property, sctn.Name, sctnMap.DbMap))
                            {
                                SetSectionByNameExpress(property, sctnMap, context);
                            }
                        }

                        // Offset is resolved even when the name lookup failed, and a failed offset
                        // resolution gives an empty string.
                        property.Offset = GetOffset(sctn.Offset, sctnMap.OffsetExpress, sctnMap.OffsetMapType, context,sctnMap.OffsetMap);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    ErrorManager.Error(ex);
                }
            }

            return property;
        }

        /// <summary>
        /// Built afresh on every read: a header, the OK lines, two blank lines, a second header,
        /// then the error lines.
        /// </summary>
        public List<string> SectionInfoList
        {
            get
            {
                List<string> infoList = new List<string>();
                infoList.Add("/*************正确截面信息******************/");
                infoList.AddRange(m_SectionOKList);
                infoList.Add("");
                infoList.Add("");
                infoList.Add("/*************错误截面信息******************/");
                infoList.AddRange(m_SectionErrorList);

                return infoList;
            }
        }

        /// <summary>
        /// Evaluates the map's NameExpress to a catalogue name and looks it up as an Spco. Returns
        /// true as soon as the Spco exists, even if some parameter expressions failed. Returns
        /// false, with an error line, when the Spco is missing or an expression throws.
        /// </summary>
        bool SetSectionByNameExpress(SectionProperty property, SectionMap sctnMap, SectionContext context)
        {
            try 
            {
                //解析表达式，得到ID
                string strName = (string)ExpParser.ParseExp(sctnMap.NameExpress, context);
                Spco spco = m_Accessor.Get(strName) as Spco;
                if (spco != null)
                {

                    string info = string.Format("Madis中的截面{0}在PDMS数据库中找到对应的等级{1}", context.Dic["NAME"], strName);
                    m_SectionOKList.Add(info);

                    property.Spref = spco.Id;

                    //获得参数

                    StdArrayList tmpDesparam = null;
                    List<string> tmpDesparamExpress = sctnMap.DesignParamExpress;
                    if (tmpDesparamExpress != null && tmpDesparamExpress.Count != 0)
                    {
                        tmpDesparam = new StdArrayList();
                        // A failing parameter expression is logged and stands as 0.0, so later
                        // values keep their positions.
                        for (int nIndex = 0; nIndex < tmpDesparamExpress.Count; nIndex++)
                        {
                            try
                            {
                                string strParam = tmpDesparamExpress[nIndex];
                                double tmpParam = (double)ExpParser.ParseExp(strParam, context);
                                tmpDesparam.Add(tmpParam);
                            }
                            catch (Exception ex)
                            {
                                ErrorManager.Error(ex);
                                tmpDesparam.Add(0.0);
                            }
                        }
                    }

                    StdArrayList desparam = null;
                    if (spco.CatalogueComponent != null)
                    {
                        desparam = spco.CatalogueComponent.GetDesiParam();
                        property.DesignParam = desparam;
                    }

                    // Expression values overwrite the catalogue's design parameters by position.
                    // Values past the catalogue list's length are dropped, and with no catalogue
                    // component they are discarded and DesignParam stays unset. desparam is the
                    // same object just stored in property.DesignParam, so the overwrites show
                    // there.
                    if (desparam != null && tmpDesparam != null)
                    {
                        for (int nIndex = 0; nIndex < tmpDesparam.Count; nIndex++)
                        {
                            if (desparam.Count > nIndex)
                            {
                                desparam[nIndex] = tmpDesparam[nIndex];
                            }
                        }
                    }

                    return true;
                }

                string errorInfo = string.Format("Madis中的截面{0}在PDMS数据库中找不到对应的等级{1}", context.Dic["NAME"],  strName);
                m_SectionErrorList.Add(errorInfo);
                return false;
            }
            catch(Exception ex)
            {
                ErrorManager.Error(ex);
                string info = string.Format("Madis中的截面{0}在PDMS数据库中找不到对应的等级,其表达式{1}有错误", context.Dic["NAME"], sctnMap.NameExpress);
                m_SectionErrorList.Add(info);

                return false;
            }
        }

        /// <summary>
        /// Only the first entry whose TeltevelName equals the section name is considered; if its
        /// PdmsName is not found, the method returns false without trying later entries. A name
        /// with no entry at all adds a no-mapping error line.
        /// </summary>
        bool SetSectionByMap(SectionProperty property, string strName, List<NamedMap> list)
        {
            foreach (NamedMap tmpMap in list)
            {
                if (tmpMap.TeltevelName != strName)
                {
                    continue;
                }

                Spco secPref = m_Accessor.Get(tmpMap.PdmsName) as Spco;

                if (secPref != null)
                {
                    string info = string.Format("Madis中的截面{0}在PDMS数据库中找到对应的等级{1}", strName, tmpMap.PdmsName);
                    m_SectionOKList.Add(info);

                    property.Spref = secPref.Id;

                    //获得参数
                    if (secPref.CatalogueComponent != null)
                    {
                        property.DesignParam = secPref.CatalogueComponent.GetDesiParam();
                    }

                    // Unlike the expression route, mapped parameters beyond the catalogue list's
                    // length are appended rather than dropped.
                    List<double> tmpDesparams = tmpMap.GetDesignParams();
                    if (tmpDesparams != null
                        && property.DesignParam != null)
                    {
                        for (int nIndex = 0; nIndex < tmpDesparams.Count; nIndex++)
                        {
                            if (property.DesignParam.Count > nIndex)
                            {
                                property.DesignParam[nIndex] = tmpDesparams[nIndex];
                            }
                            else
                            {
                                property.DesignParam.Add(tmpDesparams[nIndex]);
                            }
                        }
                    }

                    return true;
                }

                string errorInfo = string.Format("Madis中的截面{0}根据配置在PDMS数据库中找不到对应的等级{1}", strName, tmpMap.PdmsName);
                m_SectionErrorList.Add(errorInfo);
                return false;
            }

            m_SectionErrorList.Add(string.Format("Madis中的截面{0}没有在配置映射中添加映射", strName));
            return false;
        }

        /// <summary>
        /// Chooses the offset source from offsetType alone, with no fallback. Both expression types
        /// only evaluate strOffsetExpress, and both map types only return the PdmsName of the first
        /// entry whose TeltevelName equals strOffset. No match, any other type, or an exception
        /// gives an empty string.
        /// </summary>
        private string GetOffset(string strOffset, string strOffsetExpress, MapType offsetType, SectionContext context,List<NamedMap> list)
        {
            try
            {
                if (offsetType == MapType.OnlyUserExpress
                    || offsetType == MapType.UserExpressBeforeMap)
                {
                    return (string)ExpParser.ParseExp(strOffsetExpress, context);
                }
                else if (offsetType == MapType.OnlyUserMap
                    || offsetType == MapType.UserMapBeforeExpress)
                {
                    foreach (NamedMap tmpMap in list)
                    {
                        if (tmpMap.TeltevelName == strOffset)
                        {
                            return tmpMap.PdmsName;
                        }
                    }
                }                
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }

            return "";
        }

        /// <summary>
        /// Resolved data for one parsed section, keyed by Seq: Spref and DesignParam come from the
        /// catalogue lookup, and Offset becomes the section's Jusline.
        /// </summary>
        class SectionProperty
        {
            ObjectId m_Spref;
            public ObjectId Spref
            {
                get { return m_Spref; }
                set { m_Spref = value; }
            }

            string m_strOffset;

            public string Offset
            {
                get { return m_strOffset; }
                set { m_strOffset = value; }
            }

            int m_nSeq;

            public int Seq
            {
                get { return m_nSeq; }
                set { m_nSeq = value; }
            }

            StdArrayList m_DesignParam;

            public StdArrayList DesignParam
            {
                get { return m_DesignParam; }
                set { m_DesignParam = value; }
            }
        }
    }


    /// <summary>
    /// Resolves identifiers for ExpParser, checking the fixed dictionary first and then the map's
    /// variables. Variable expressions are evaluated with this same context, so they can use NAME,
    /// OFFSET or other variables.
    /// </summary>
    class SectionContext : ContextHandleStrategy
    {
        Dictionary<string, string> m_Variables;

        Dictionary<string, string> m_Dic;

        public SectionContext(Dictionary<string, string> dic)
        {
            m_Dic = dic;
        }

        

        public Dictionary<string, string> Variables
        {
            get { return m_Variables; }
            set { m_Variables = value; }
        }

        public Dictionary<string, string> Dic
        {
            get { return m_Dic; }
            set { m_Dic = value; }
        }
       

        public override Variant RunId(string strId)
        {
            if (m_Dic != null && m_Dic.ContainsKey(strId))
            {
                return m_Dic[strId];
            }
            else if (m_Variables != null && m_Variables.ContainsKey(strId))
            {
                return ExpParser.ParseExp(m_Variables[strId], this);
            }

            // Unknown identifiers throw; the callers catch this and either log it or treat the
            // expression as failed.
            throw new Exception(string.Format("Id {0} can't find ", strId));
            
        }

        /// <summary>
        /// Identifiers with a reference object and the Rpro forms are not supported, and each of
        /// these overloads always throws.
        /// </summary>
        public override Variant RunId(string strId, object refObj)
        {
            throw new Exception("Id can't find ");
        }

        public override Variant RunRproId(string strRpro, string strId)
        {
            throw new Exception("Id can't find ");
        }

        public override Variant RunRproId(string strRpro, string strId, object refObj)
        {
            throw new Exception("Id can't find ");
        }
       
    }
}
