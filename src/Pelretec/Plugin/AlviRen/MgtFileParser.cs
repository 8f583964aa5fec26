/*
 * Reads a model text file whose sections each start with a line beginning with '*' followed by a
 * keyword that picks the parser for that section. For each known keyword, the section's lines pass
 * through ShouldParse, which drops the header, comment and blank lines. They are split on commas,
 * or on commas and spaces, and turned into nodes, elements, grid lines, groups, sections, the
 * unit, offsets or thicknesses. Each result replaces the matching base-class field. Unknown
 * keywords are ignored, and a keyword that appears again replaces what its earlier section
 * produced.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Pelretec.Plugin.AlviRen
{
    public class MgtFileParser:FileParser
    {
        public MgtFileParser()
        {
        }

        public MgtFileParser(string strFileName)
            : base(strFileName)
        {
        }
        public MgtFileParser(TextReader reader)
            :base(reader)
        {
        }

        /// <summary>
        /// Any line whose first character is '*' starts a section; a leading space hides the
        /// marker.
        /// </summary>
        protected override bool IsStartContext(string strLine)
        {
            return strLine.StartsWith("*");
        }

        /// <summary>
        /// Each case assigns a whole new collection, so a repeated keyword discards the earlier
        /// section's result instead of merging with it.
        /// </summary>
        protected override void ParserContext(string strType,List<string> strLines)
        {
            switch (strType)
            {
                case "NODE":
                    m_Points = ParseNodes(strLines);
                    break;
                case "ELEMENT":
                    m_Elements = ParseElemnets(strLines);
                    break;
                case "GRIDLINE":
                    m_GridLine = ParseGridLine(strLines);
                    break;
                case "GROUP":
                    m_NamedGroup = ParserNamedGroup(strLines);
                    break;
                case "SECTION":
                    m_Sections = ParserSection(strLines);
                    break;
                case "UNIT":
                    m_Unit = ParserUnit(strLines);
                    break;
                case "OFFSET":
                    m_ElementOffsets = ParserElementOffsets(strLines);
                    break;
                case "THICKNESS":
                    m_ThicknessDic = ParserThicknessList(strLines);
                    break;
                default :
                    break ;
            }
        }

        /// <summary>
        /// Takes the text between '*' and the first space. For example, "*NODE    ; Nodes" has its
        /// first space at index 5, so Substring(1, 4) gives "NODE", and "*UNIT" with no space gives
        /// "UNIT".
        /// </summary>
        protected override string GetParseType(string strLine)
        {
            int nFirstSpace = strLine.IndexOf(' ');
            if(nFirstSpace == -1)
            {
                return strLine.Substring(1);
            }
            
            return strLine.Substring(1, nFirstSpace - 1);
        }

        #region Parser Node
        /// <summary>
        /// The returned list is indexed by sequence number minus one, so it can contain null gaps.
        /// </summary>
        public List<PointNode> ParseNodes(List<string> strLines)
        {
            List<PointNode> pointNodes = new List<PointNode>();

            int nIndex = 0;
            foreach (string strLine in strLines)
            {
                // Counted before the skip test, so the reported line number includes the header
                // and comment lines of the section.
                nIndex++;

                if (!ShouldParse(strLine))
                {
                    continue;
                }

                string[] strSplites = strLine.Split(new char[] { ',',' ' }, StringSplitOptions.RemoveEmptyEntries);
                // A node line must have exactly four fields: sequence, X, Y and Z. Any other count
                // is reported and the line is skipped.
                if (strSplites.Length != 4)
                {
                    ThrowError("Node节点", nIndex, strLine);
                    continue;
                }
                
                try
                {
                    int nNodeSeq = int.Parse(strSplites[0]);
                    // Sequence numbers below 1 would give a negative list index, so they are
                    // rejected.
                    if (nNodeSeq < 1)
                    {
                        string strError = string.Format("序号{0}不正确",nNodeSeq);
                        ThrowError("Node节点", nIndex, strLine,strError);
                        continue ;
                    }
                    double dX = double.Parse(strSplites[1]);
                    double dY = double.Parse(strSplites[2]);
                    double dZ = double.Parse(strSplites[3]);
                    
                    // Pads the list with nulls so that node n lands at index n-1. For example,
                    // nodes 1 and 3 give [node1, null, node3]. A repeated sequence overwrites the
                    // earlier node.
                    while (pointNodes.Count < nNodeSeq)
                    {
                        pointNodes.Add(null);
                    }
                    PointNode pointNode = new PointNode();
                    pointNode.Point = new Pelretec.Graphics.GeometricProcessor.GePoint3d(dX, dY, dZ);
                    pointNode.Seq = nNodeSeq;
                    pointNodes[nNodeSeq - 1] = pointNode;
                }
                catch (Exception ex)
                {
                    ThrowError("Node节点", nIndex, strLine);
                    ErrorManager.Error(ex);
                }
            }

            return pointNodes;
        } 
        #endregion

        #region Parser FromElement
        public List<Element> ParseElemnets(List<string> strLines)
        {
            List<Element> elements = new List<Element>();

            int nIndex = 0;
            foreach (string strLine in strLines)
            {
                nIndex++;

                if (!ShouldParse(strLine))
                {
                    continue;
                }

                string[] strSplites = strLine.Split(new char[] { ',',' ' }, StringSplitOptions.RemoveEmptyEntries);

                // Lines with fewer than seven fields are skipped without any error report. Plate
                // and solid types need 8 and 12 fields, which CreateElement indexes directly.
                if (strSplites.Length < 7)
                {
                    continue;
                }

                string strType = strSplites[1];
                Element element = CreateElement(strType, strSplites);
                if (element != null)
                {
                    elements.Add(element);
                }

            }
            return elements;
        }

        #endregion
        #region Parser GridLine

        /// <summary>
        /// Recognises lines beginning with X=, Y= or NAME= after trimming. A repeated key replaces
        /// the earlier value, and other lines are ignored.
        /// </summary>
        public GridLine ParseGridLine(List<string> strLines)
        {
            GridLine gridLine = new GridLine();
            foreach (string strNodeLine in strLines)
            {
                if (!ShouldParse(strNodeLine))
                {
                    continue;
                }

                string strLine = strNodeLine.Trim();
                if (strLine.StartsWith("X="))
                {
                    gridLine.ListX = GetGridLineResult(strLine);
                }
                else if (strLine.StartsWith("Y="))
                {
                    gridLine.ListY = GetGridLineResult(strLine);
                }
                else if (strLine.StartsWith("NAME="))
                {
                    gridLine.Name = GetGridLineName(strLine);
                }
            }

            return gridLine;
        }

        private string GetGridLineName(string strLine)
        {
            // Returns everything after "NAME=" unchanged; the line was trimmed before this call.
            return strLine.Substring("NAME=".Length);
        }

        /// <summary>
        /// Parses the comma-separated numbers after the first '=' and sorts them in ascending
        /// order. For example, "X=3,1,2" gives [1, 2, 3].
        /// </summary>
        private List<double> GetGridLineResult(string strLine)
        {
            List<double> result = new List<double>();
            int nEqualSign = strLine.IndexOf("=");
            if (nEqualSign != -1)
            {
                string strNumbers = strLine.Substring(nEqualSign + 1);

                string[] stringSplites = strNumbers.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string strNumber in stringSplites)
                {
                    result.Add(double.Parse(strNumber));
                }
            }
            result.Sort();
            return result;
        } 
        #endregion

        #region Parser NamedGroup
        /// <summary>
        /// A trimmed line ending in a backslash continues onto the next line. The backslash is
        /// removed and the pieces are joined with no added separator, so any space before the
        /// backslash is what keeps the numbers apart. A group is built once a line without a
        /// backslash is reached.
        /// </summary>
        public List<Group> ParserNamedGroup(List<string> strLines)
        {
            List<Group> groups = new List<Group>();

            string strContent = "";
            for (int i = 0; i < strLines.Count; i++)
            {
                string strLine = strLines[i].Trim();
                if (!ShouldParse(strLine))
                {
                    continue;
                }

                strContent += strLine;
                if (strLine.EndsWith("\\"))
                {
                    strContent = strContent.Remove(strContent.Length - 1);

                }
                else
                {
                    // An unfinished continuation at the end of the section is never turned into a
                    // group.
                    groups.Add(CreateGroup(strContent));
                    strContent = "";
                }
            }
            return groups;
        }

        private const string BY = "by";
        private const string TO = "to";

        /// <summary>
        /// The comma-separated fields are the name, the node list and the element list, so at least
        /// three fields are required.
        /// </summary>
        private Group CreateGroup(string strLine)
        {
            Group group = new Group();

            string[] strSplites = strLine.Split(new char[] { ',' });
            group.Name = strSplites[0].Trim();
            group.Nodes = CreateGroupSeqList(strSplites[1]);
            group.Elements = CreateGroupSeqList(strSplites[2]);
            return group;
        }

        /// <summary>
        /// Space-separated tokens are either single numbers or ranges written with lowercase "to"
        /// and optional "by". For example, "5" gives 5, "3to5" gives 3, 4, 5, and "1to7by2" gives
        /// 1, 3, 5, 7.
        /// </summary>
        private List<int> CreateGroupSeqList(string strContext)
        {
            List<int> result = new List<int>();
            string[] strSplites = strContext.Split(new char[]{' '},StringSplitOptions.RemoveEmptyEntries);
            foreach(string strSp in strSplites)
            {
                int nToIndex = strSp.IndexOf(TO);
                if(nToIndex == -1)
                {
                    result.Add(int.Parse(strSp));
                    continue;
                }

                int nStart = int.Parse(strSp.Substring(0, nToIndex));
                string strAfterTo = strSp.Substring(nToIndex + TO.Length);
                int nBy = strAfterTo.IndexOf(BY);
                int nEnd = -1;
                int nStep = 1;     
                if(nBy == -1)
                {
                    nEnd = int.Parse(strAfterTo);
                }
                else
                {
                    nEnd = int.Parse(strAfterTo.Substring(0, nBy));                    
                    nStep = int.Parse(strAfterTo.Substring(nBy + BY.Length));
                }

                // A step below 1 would never reach the end of the range, so such ranges are
                // reported and skipped.
                if (nStep < 1)
                {
                    ThrowError(string.Format("Group序号范围{0}的步长{1}不正确！", strSp, nStep));
                    continue;
                }
                
                // The counter is a long so that adding the step cannot overflow int when the end
                // is near int.MaxValue. A start greater than the end adds nothing.
                for(long i=nStart ; i<=nEnd ;i+=nStep)
                {
                    result.Add((int)i);
                }                
            }
            return result;
        }
        #endregion

        #region Parse Section

        /// <summary>
        /// A section can span several lines. A line starts a new section when its type field is
        /// DBUSER or TAPERED, or when it looks like a header. All following lines are collected
        /// under it until the next start.
        /// </summary>
        private List<Section> ParserSection(List<string> strLines)
        {
            List<Section> secList = new List<Section>();
            List<string[]> substr = new List<string[]>();

            for (int i = 0; i < strLines.Count; i++)
            {
                string strLine = strLines[i];
                if (!ShouldParse(strLine))
                {
                    continue;
                }

                string[] strSplites = strLine.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                string strType = GetSectionType(strSplites);
                if (IsSectionType(strType) || IsSectionHeader(strSplites, strType))
                {
                    // The lines collected so far are turned into a section before a new group
                    // begins. On the first start line nothing has been collected yet, so no empty
                    // section is produced.
                    if (substr.Count > 0)
                    {
                        Section sect = CreateSection(substr);
                        secList.Add(sect);
                    }
                    substr = new List<string[]>();
                }
                // Lines before the first recognised start line also collect here, and
                // CreateSection will read the first of them as a header.
                substr.Add(strSplites);
            }
            if (substr.Count > 0)
            {
                Section sect = CreateSection(substr);
                secList.Add(sect);
            }
            return secList;
        }

        private string GetSectionType(string[] strSplites)
        {
            if (strSplites.Length < 2)
            {
                return "";
            }

            return strSplites[1].Trim();
        }

        /// <summary>
        /// A header has an integer first field and a non-empty, non-numeric second field. For
        /// example, "1, SB, ..." is a header, but "1, 0.5, ..." is not.
        /// </summary>
        private bool IsSectionHeader(string[] strSplites, string strType)
        {
            int nSeq;
            double dValue;
            return strType.Length > 0 && int.TryParse(strSplites[0].Trim(), out nSeq) && !double.TryParse(strType, out dValue);
        }

        private bool IsSectionType(string strType)
        {
            switch (strType)
            {
                case "DBUSER":
                case "TAPERED":
                    return true;
            }
            return false;
        }


        /// <summary>
        /// Only the first row of the group is read. It needs at least four fields: sequence, type,
        /// name and offset.
        /// </summary>
        private Section CreateSection(List<string[]> splitesList)
        {
            string strType = splitesList[0][1].Trim();
            switch (strType)
            {
                case "DBUSER":
                    return CreateDbUserSection(splitesList);
                case "TAPERED":
                    return CreateTaperedSection(splitesList);
                default:
                    return CreateDefaultSection(splitesList);
            }
        }

        private DbUserSection CreateDbUserSection(List<string[]> splitesList)
        {
            DbUserSection section = new DbUserSection();
            SetDefaultSection(section, splitesList[0]);
            return section;
        }

        private TaperedSection CreateTaperedSection(List<string[]> splitesList)
        {
            TaperedSection section = new TaperedSection();
            SetDefaultSection(section, splitesList[0]);
            return section;
        }

        private Section CreateDefaultSection(List<string[]> splitesList)
        {
            Section section = new Section();
            SetDefaultSection(section, splitesList[0]);
            return section;
        }

        private void SetDefaultSection(Section sctn, string[] strSplites)
        {
            sctn.Seq = int.Parse(strSplites[0]);
            sctn.Type = strSplites[1].Trim();
            sctn.Name = strSplites[2].Trim();
            sctn.Offset = strSplites[3].Trim();
        }
        #endregion

        #region Parser Unit
        /// <summary>
        /// Takes the force unit and length unit from the first line with at least two fields, then
        /// stops. With no such line, the default Unit is returned.
        /// </summary>
        private Unit ParserUnit(List<string> strLines)
        {
            Unit unit = new Unit();
            foreach (string strNodeLine in strLines)
            {
                if (!ShouldParse(strNodeLine))
                {
                    continue;
                }

                string[] strSplites = strNodeLine.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (strSplites.Length >= 2)
                {
                    unit.ForceUnit = strSplites[0];
                    unit.LengthUnit = strSplites[1];
                    break;
                }
            }

            return unit;
        } 
        #endregion

        #region Parser ElementOffset
        private List<Offset> ParserElementOffsets(List<string> strLines)
        {
            List<Offset> elementOffsetList = new List<Offset>();

            foreach (string strNodeLine in strLines)
            {
                if (!ShouldParse(strNodeLine))
                {
                    continue;
                }
                // Fields are split on commas only, and the type in field 1 decides the layout.
                // GLOBAL needs eight fields, with start and end vectors at 2 to 4 and 5 to 7.
                // ELEMENT has start and end scalars at 2 and 3. Any other type keeps only the
                // sequence and type.
                string[] strSplites = strNodeLine.Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);

                Offset elementOffset = null;
                string strType = strSplites[1].Trim();
                if (strType == "GLOBAL")
                {
                    GlobalOffset gOffset = new GlobalOffset();
                    gOffset.StartOffset = new Pelretec.Graphics.GeometricProcessor.GeVector3d(
                        double.Parse(strSplites[2])
                        ,double.Parse(strSplites[3])
                        ,double.Parse(strSplites[4]));
                    gOffset.EndOffset = new Pelretec.Graphics.GeometricProcessor.GeVector3d(
                        double.Parse(strSplites[5])
                        ,double.Parse(strSplites[6])
                        ,double.Parse(strSplites[7]));
                    elementOffset = gOffset;
                }
                else if (strType == "ELEMENT")
                {
                    ElementOffset eOffset = new ElementOffset();
                    elementOffset = eOffset;
                    eOffset.StartOffset = double.Parse(strSplites[2]);
                    eOffset.EndOffset = double.Parse(strSplites[3]);
                }
                else
                {
                    elementOffset = new Offset();
                }

                elementOffset.Seq = int.Parse(strSplites[0]);
                elementOffset.Type = strType;                
                
                elementOffsetList.Add(elementOffset);
            }

            return elementOffsetList;
        }

        #endregion
        #region Parser Thickness
        /// <summary>
        /// Only VALUE lines are used, and they need eight fields split on commas and spaces. The
        /// flags are true only for the exact text "YES". If a sequence number is repeated, the
        /// first entry is kept.
        /// </summary>
        private Dictionary<int, Thickness> ParserThicknessList(List<string> strLines)
        {
            Dictionary<int, Thickness> thicknessDic = new Dictionary<int, Thickness>();
            foreach (string strNodeLine in strLines)
            {
                if (!ShouldParse(strNodeLine))
                {
                    continue;
                }

                string[] strSplites = strNodeLine.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                
                string strType = strSplites[1];
                switch (strType)
                {
                    case "VALUE":
                        ValueThickness thickness = new ValueThickness();
                        thickness.Seq = int.Parse(strSplites[0]);
                        thickness.Type = strType;
                        thickness.Same = strSplites[2] == "YES" ? true : false;
                        thickness.ThicknessIn = double.Parse(strSplites[3]);
                        thickness.ThicknessOut = double.Parse(strSplites[4]);
                        thickness.Offset = strSplites[5] == "YES" ? true : false;
                        thickness.OffsetType = int.Parse(strSplites[6]);
                        thickness.OffsetValue = double.Parse(strSplites[7]);
                        if (!thicknessDic.ContainsKey(thickness.Seq))
                        {
                            thicknessDic.Add(thickness.Seq, thickness);
                        }
                        break;
                    default:
                        break;

                }
            }
            return thicknessDic;
        } 
        #endregion
    }
}
