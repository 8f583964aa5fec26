/*
 * Reads a tabular model text file made of blocks, each headed by a line starting with "TABLE:" and
 * a quoted title, and fills the base-class fields with the unit, sections, named groups, joints,
 * frame elements, frame offsets and per-frame section and angle data. IsStartContext and
 * GetParseType recognise a header and extract its title, and ParserContext sends the block's lines
 * to the parser for that title. Every data line is read as space-separated Key=Value pairs whose
 * value may be quoted. The offset, section-assignment and angle-assignment parsers need
 * m_Elements, and section assignment also needs m_Sections. Group assignment needs m_NamedGroup,
 * so those tables must be parsed first.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Pelretec.Plugin.AlviRen
{
    /// <summary>
    /// Madis的.s2k文件的解析器
    /// </summary>
    public class S2kFileParser:FileParser
    {        
        /// <summary>
        /// Header prefix shared by IsStartContext and GetParseType; its length is what GetParseType
        /// cuts off.
        /// </summary>
        static string m_strSign = "TABLE:";        

        /// <summary>
        /// Both constructors only pass the source on to FileParser.
        /// </summary>
        public S2kFileParser(string strFileName) 
            : base(strFileName) { }

        public S2kFileParser(TextReader reader)
            : base(reader) { }     

        protected override bool IsStartContext(string  strLine)
        {
            // The match is case-sensitive and anchored at the first character, so a header with
            // leading spaces is not recognised.
            return (strLine.StartsWith(m_strSign));
        }

        protected override void ParserContext(string strType, List<string> strLines)
        {
            // Titles must match exactly after GetParseType strips the prefix and quotes; unknown
            // tables are ignored. Each case assigns its field anew, so a repeated table replaces
            // the earlier result rather than adding to it.
            switch (strType)
            {
                case "PROGRAM CONTROL":
                    m_Unit = ParseUnit(strLines);
                    break;
                case "FRAME SECTION PROPERTIES 01 - GENERAL":
                    m_Sections = ParseSections(strLines);
                    break;           
                case "GROUPS 1 - DEFINITIONS":
                    m_NamedGroup = ParseGroupsDefntns(strLines);
                    break;
                case "GROUPS 2 - ASSIGNMENTS":
                    ParseGroupsAsnments(strLines);
                    break;
                case "JOINT COORDINATES":
                    m_Points = ParseJoints(strLines);
                    break;
                case "CONNECTIVITY - FRAME":
                    m_Elements = ParseFrames(strLines);
                    break;
                case "FRAME INSERTION POINT ASSIGNMENTS":
                    m_ElementOffsets = ParseFrameOffsets(strLines);
                    break;
                case "FRAME SECTION ASSIGNMENTS":
                    ParseFrmSctnAsnmts(strLines);
                    break;
                case "FRAME LOCAL AXES ASSIGNMENTS 1 - TYPICAL":
                    ParseFrmAngleAsnmts(strLines);
                    break;
                default:
                    break;
            }
        }

        protected override string GetParseType(string strLine)
        {
            // Example: `TABLE:  "JOINT COORDINATES"` loses the six prefix characters, then
            // surrounding spaces, then the quotes, giving JOINT COORDINATES.
            string I_strLine = strLine.Substring(m_strSign.Length);
            I_strLine = I_strLine.Trim();
            return I_strLine.Trim('"');
        }

        private Unit ParseUnit(List<string> strLines)
        {
            Unit unit = new Unit();
            int index;
            foreach (string I_strLine in strLines)
            {
                // Every line is scanned and the last CurrUnits line wins.
                index = GetStartIndex(I_strLine, "CurrUnits=");
                if (index != -1)
                {
                    // The value is split on commas and the second item becomes the length unit, so
                    // `CurrUnits="KN, m, C"` yields "m"; a value without a comma makes the index 1
                    // out of range.
                    unit.LengthUnit = GetValue(I_strLine, index).Split(",".ToCharArray())[1].Trim();
                }
            }
            // An empty or absent unit is reported through ThrowError; if that returns, the Unit is
            // still returned with no length unit.
            if (unit.LengthUnit == null || unit.LengthUnit.Equals(""))
            {
                FileParser.ThrowError("没有找到CurrUnits属性，单位解析不成功！");
            }
            return unit;
        }
        /// <summary>
        /// 将#JOINT COORDINATES转换为list<Point>
        /// </summary>
        private List<PointNode> ParseJoints(List<string> strLines)
        {
            List<PointNode> points = new List<PointNode>();
            int curLineNum = 0;
            int index;
            int nNodeSeq;
            string strNodeSeq;
            double dbX;
            string strX;
            double dbY;
            string strY;
            double dbZ;
            string strZ;
            PointNode point;
            foreach (string I_line in strLines)
            {
                // Counted from 1 here, while the other table parsers report the 0-based list
                // index.
                curLineNum++;

                // ShouldParse is the base-class filter; rejected lines are skipped without an
                // error.
                if (!ShouldParse(I_line))
                    continue;

                index = GetStartIndex(I_line, "Joint=");
                if (index == -1)
                {
                    // Each failed check reports the line through ThrowError and, if that returns,
                    // drops only this line.
                    FileParser.ThrowError("JOINT COORDINATES", curLineNum, I_line);
                    continue;
                }

                strNodeSeq = GetValue(I_line, index);
                if (!(int.TryParse(strNodeSeq, out nNodeSeq) && nNodeSeq >= 0))
                {
                    FileParser.ThrowError("JOINT COORDINATES", curLineNum, I_line, "序号不正确");
                    continue;
                }

                index = GetStartIndex(I_line, "GlobalX=");
                if (index == -1)
                {
                    FileParser.ThrowError("JOINT COORDINATES", curLineNum, I_line, "没有GlobalX");
                    continue;
                }

                strX = GetValue(I_line, index);
                // double.TryParse uses the current culture, so the decimal separator expected in
                // the file follows the machine settings.
                if (!(double.TryParse(strX, out dbX)))
                {
                    FileParser.ThrowError("JOINT COORDINATES", curLineNum, I_line, "GlobalX数据有错误");
                    continue;
                }

                index = GetStartIndex(I_line, "GlobalY=");
                if (index == -1)
                {
                    FileParser.ThrowError("JOINT COORDINATES", curLineNum, I_line, "没有GlobalY");
                    continue;
                }

                strY = GetValue(I_line, index);
                if (!(double.TryParse(strY, out dbY)))
                {
                    FileParser.ThrowError("JOINT COORDINATES", curLineNum, I_line, "GlobalY数据有错误");
                    continue;
                }

                index = GetStartIndex(I_line, "GlobalZ=");
                if (index == -1)
                {
                    FileParser.ThrowError("JOINT COORDINATES", curLineNum, I_line, "没有GlobalZ");
                    continue;
                }

                strZ = GetValue(I_line, index);
                if (!(double.TryParse(strZ, out dbZ)))
                {
                    FileParser.ThrowError("JOINT COORDINATES", curLineNum, I_line, "GlobalZ数据有错误");
                    continue;
                }

                // The list is indexed by joint number and padded with nulls, so gaps in numbering
                // leave null entries. Example: joints 0 and 3 give a list of four with nulls at 1
                // and 2.
                while(points.Count <= nNodeSeq) 
                    points.Add(null);

                point = new PointNode();
                point.Point = new Pelretec.Graphics.GeometricProcessor.GePoint3d(dbX, dbY, dbZ);
                // Seq is the file number plus one, which is why frame end nodes are shifted by one
                // too; a repeated joint number overwrites the earlier point.
                point.Seq = nNodeSeq + 1;
                points[nNodeSeq] = point;

            }
            return points;
        }
        private List<Section> ParseSections(List<string> strLines)
        {
            List<Section> sections = new List<Section>();
            Section section;

            for (int i = 0; i < strLines.Count; i++)
            {
                string I_line = strLines[i];
                int index;

                // Checks use the 0-based index i as the reported line number.
                index = GetStartIndex(I_line, "SectionName=");
                if (index == -1)
                {
                    FileParser.ThrowError("FRAME SECTION PROPERTIES 01 - GENERAL", i, I_line, "不存在SectionName属性");
                    continue;
                }
                string strName = GetValue(I_line, index);

                index = GetStartIndex(I_line, "Material=");
                if (index == -1)
                {
                    FileParser.ThrowError("FRAME SECTION PROPERTIES 01 - GENERAL", i, I_line, "不存在Material属性");
                    continue;
                }
                string strMaterial = GetValue(I_line, index);

                index = GetStartIndex(I_line, "Shape=");
                if (index == -1)
                {
                    FileParser.ThrowError("FRAME SECTION PROPERTIES 01 - GENERAL", i, I_line, "不存在Shape属性");
                    continue;
                }
                string strShape = GetValue(I_line, index);

                section = new Section();
                section.Name = strName;
                // The Material value is kept in Type; Offset is always "NA" for sections from this
                // table.
                section.Type = strMaterial;
                section.Shape = strShape;
                section.Offset = "NA";
                // Seq is 1-based in order of accepted lines, so a rejected line does not leave a
                // gap.
                section.Seq = sections.Count + 1;

                sections.Add(section);
            }
            return sections;
        }

        private List<Element> ParseFrames(List<string> strLines)
        {
            List<Element> frames = new List<Element>();

            for (int i = 0; i < strLines.Count; i++)
            {
                string I_line = strLines[i];
                int index;

                index = GetStartIndex(I_line, "Frame=");
                if (index == -1)
                {
                    FileParser.ThrowError("CONNECTIVITY - FRAME", i, I_line, "不存在Frame属性");
                    continue;
                }
                string strSeq=GetValue(I_line, index);
                int nSeq;
                if (!(int.TryParse(strSeq, out nSeq) && nSeq >= 0))
                {
                    FileParser.ThrowError("CONNECTIVITY - FRAME", i, I_line, "序号不正确");
                    continue;
                }

                index = GetStartIndex(I_line, "JointI=");
                if (index == -1)
                {
                    FileParser.ThrowError("CONNECTIVITY - FRAME", i, I_line, "不存在JointI属性");
                    continue;
                }
                string strI = GetValue(I_line, index);
                int nStartNode;
                if (!(int.TryParse(strI, out nStartNode)))
                {
                    FileParser.ThrowError("CONNECTIVITY - FRAME", i, I_line, "JointI数据有错误");
                    continue;
                }

                index = GetStartIndex(I_line, "JointJ=");
                if (index == -1)
                {
                    FileParser.ThrowError("CONNECTIVITY - FRAME", i, I_line, "不存在JointJ属性");
                    continue;
                }
                string strJ = GetValue(I_line, index);
                int nEndNode;
                if (!(int.TryParse(strJ, out nEndNode)))
                {
                    FileParser.ThrowError("CONNECTIVITY - FRAME", i, I_line, "JointJ数据有错误");
                    continue;
                }

                FrameElement element=new FrameElement();
                // The frame number is stored as is, while JointI and JointJ get one added to match
                // PointNode.Seq from ParseJoints. Frames keep file order in the list.
                element.Seq=nSeq;
                element.StartNode=nStartNode+1;
                element.EndNode = nEndNode + 1;

                frames.Add(element);
            }
            return frames;
        }

        private List<Offset> ParseFrameOffsets(List<string> strLines)
        {
            List<Offset> frmOffsets=new List<Offset>();

            // Needs the frame table parsed first; on failure it returns null, which ParserContext
            // stores in m_ElementOffsets.
            if (m_Elements == null)
            {
                ThrowError("Elements为空，请先解析CONNECTIVITY - FRAME！");
                return null;
            }

            string strLineName="FRAME INSERTION POINT ASSIGNMENTS";
            for (int i = 0; i < strLines.Count; i++)
            {
                string I_line = strLines[i];
                
                // Lines without a CoordSys key are skipped silently, unlike the other missing
                // keys, which are reported.
                int index = GetStartIndex(I_line, "CoordSys=");
                if(index==-1)
                    continue;

                int nFrame;
                if (!TryGetIntValue(strLineName, i, I_line, "Frame", out nFrame))
                    continue;

                string strCoordSys=GetValue(I_line, index);

                double dStartOffsetX;
                if (!TryGetDoubleValue(strLineName, i, I_line, "JtOffsetXI", out dStartOffsetX))
                    continue;

                double dStartOffsetY;
                if (!TryGetDoubleValue(strLineName, i, I_line, "JtOffsetYI", out dStartOffsetY))
                    continue;

                double dStartOffsetZ;
                if (!TryGetDoubleValue(strLineName, i, I_line, "JtOffsetZI", out dStartOffsetZ))
                    continue;

                double dEndOffsetX;
                if (!TryGetDoubleValue(strLineName, i, I_line, "JtOffsetXJ", out dEndOffsetX))
                    continue;

                double dEndOffsetY;
                if (!TryGetDoubleValue(strLineName, i, I_line, "JtOffsetYJ", out dEndOffsetY))
                    continue;

                double dEndOffsetZ;
                if (!TryGetDoubleValue(strLineName, i, I_line, "JtOffsetZJ", out dEndOffsetZ))
                    continue;

                GlobalOffset offset = new GlobalOffset();
                // Seq holds the raw frame number, the same numbering as FrameElement.Seq.
                offset.Seq = nFrame;
                offset.Type = "GLOBAL";                
                offset.StartOffset = new Pelretec.Graphics.GeometricProcessor.GeVector3d(dStartOffsetX, dStartOffsetY, dStartOffsetZ);
                offset.EndOffset = new Pelretec.Graphics.GeometricProcessor.GeVector3d(dEndOffsetX, dEndOffsetY, dEndOffsetZ);
                // Only the exact text "Local" changes GlobalCoordSys; any other value leaves
                // whatever GlobalOffset sets by default.
                if (strCoordSys.Equals("Local"))
                {
                    offset.GlobalCoordSys = false;
                }

                frmOffsets.Add(offset);
            }

            return frmOffsets;
        }

        /// <summary>
        /// Merges two sequences by frame number: it assumes m_Elements and the assignment lines are
        /// both in ascending frame order and walks them together with i_Element as the element
        /// cursor.
        /// </summary>
        private bool ParseFrmSctnAsnmts(List<string> strLines)
        {
            if (m_Elements == null)
            {
                ThrowError("Elements为空，请先解析CONNECTIVITY - FRAME！");
                return false;
            }

            if (m_Sections == null)
            {
                ThrowError("Sections为空，请先解析FRAME SECTION PROPERTIES 01 - GENERAL！");
                return false;
            }

            int i_Element = 0;
            int j_prop = 0;
            for (int i = 0; i < strLines.Count; i++)
            {
                // Once every element has been matched or passed, the method stops and returns
                // false, ignoring any remaining lines.
                if (m_Elements.Count - 1 < i_Element)
                {
                    return false;
                }
                string I_line = strLines[i];
                int index = GetStartIndex(I_line, "Frame=");
                if (index == -1)
                {
                    FileParser.ThrowError("FRAME SECTION ASSIGNMENTS", i, I_line, "不存在Frame属性");
                    continue;
                }
                string strFrame = GetValue(I_line, index);
                int nFrame;
                if (!(int.TryParse(strFrame, out nFrame) && nFrame >= 0))
                {
                    FileParser.ThrowError("FRAME SECTION ASSIGNMENTS", i, I_line, "序号不正确");
                    continue;
                }

                // j_prop is counted here and undone on a re-read, but nothing in this method reads
                // it.
                j_prop++;

                index = GetStartIndex(I_line, "AnalSect=");
                if (index == -1)
                {
                    FileParser.ThrowError("FRAME SECTION ASSIGNMENTS", i, I_line, "不存在AnalSect属性");
                    continue;
                }
                string strAnalSect = GetValue(I_line, index);

                // Example: elements 1, 2, 4 and lines for frames 1, 3, 4. Frame 1 matches element
                // 1. For frame 3, element 2 is lower, so the cursor advances and the line is read
                // again. Element 4 is higher, so the frame 3 line is dropped. Frame 4 then matches
                // element 4.
                if (m_Elements[i_Element].Seq == nFrame)
                {
                    // The cast holds for lists built by ParseFrames, which adds only FrameElement
                    // objects.
                    FrameElement frmElement = (FrameElement)m_Elements[i_Element];
                    frmElement.ProSeq = GetSectionSeq(strAnalSect);

                    i_Element++;
                }
                else if (m_Elements[i_Element].Seq < nFrame)
                {
                    // i-- makes the for loop read the same line again against the next element;
                    // when the element number is higher than the line's frame, neither branch runs
                    // and the line is dropped.
                    i_Element++;
                    j_prop--;
                    i--;
                }

            }
            return true;
        }

        /// <summary>
        /// Unlike section assignment, each line looks its frame up by number with GetFrameElement,
        /// so line order does not matter. A later line for the same frame overwrites the angle.
        /// </summary>
        private bool ParseFrmAngleAsnmts(List<string> strLines)
        {
            if (m_Elements == null)
            {
                ThrowError("Elements为空，请先解析CONNECTIVITY - FRAME！");
                return false;
            }

            for (int i = 0; i < strLines.Count; i++)
            {
                string I_line = strLines[i];
                int index;

                index=GetStartIndex(I_line,"Frame=");
                if (index == -1)
                {
                    FileParser.ThrowError("FRAME LOCAL AXES ASSIGNMENTS 1 - TYPICAL", i, I_line, "不存在Frame属性");
                    continue;
                }
                string strFrame=GetValue(I_line,index);
                int nFrame;
                if (!(int.TryParse(strFrame, out nFrame) && nFrame >= 0))
                {
                    FileParser.ThrowError("FRAME LOCAL AXES ASSIGNMENTS 1 - TYPICAL", i, I_line, "序号不正确");
                    continue;
                }

                // Lines whose frame number is not found are reported and skipped.
                FrameElement frmElement = GetFrameElement(nFrame);
                if (frmElement == null)
                {
                    string strError = String.Format("Elements中不存在序号为{0}的FrameElement！", nFrame);
                    FileParser.ThrowError("FRAME LOCAL AXES ASSIGNMENTS 1 - TYPICAL", i, I_line, strError);
                    continue;                    
                }

                index = GetStartIndex(I_line, "Angle=");
                if (index == -1)
                {
                    FileParser.ThrowError("FRAME LOCAL AXES ASSIGNMENTS 1 - TYPICAL", i, I_line, "不存在Angle属性");
                    continue;
                }
                string strAngle = GetValue(I_line, index);
                double dAngle;
                if (!(double.TryParse(strAngle, out dAngle)))
                {
                    FileParser.ThrowError("FRAME LOCAL AXES ASSIGNMENTS 1 - TYPICAL", i, I_line, "Angle数据不正确");
                    continue;
                }

                frmElement.Angle = dAngle;
            }
            return true;
        }

        private List<Group> ParseGroupsDefntns(List<string> strLines)
        {
            List<Group> groups = new List<Group>();

            // One Group per line in file order; a name that appears twice produces two groups.
            for (int i = 0; i < strLines.Count; i++)
            {
                string I_line = strLines[i];
                int index;

                index = GetStartIndex(I_line, "GroupName=");
                if (index == -1)
                {
                    FileParser.ThrowError("GROUPS 1 - DEFINITIONS", i, I_line, "不存在GroupName属性");
                    continue;
                }

                string strGroupName = GetValue(I_line, index);

                Group group = new Group();
                group.Name = strGroupName;

                groups.Add(group);
            }

            return groups;
        }

        private bool ParseGroupsAsnments(List<string> strLines)
        {
            // Needs the group definitions parsed first, since every line is resolved to an
            // existing Group by name.
            if (m_NamedGroup == null)
            {
                ThrowError("NamedGroup为空，请先解析GROUPS 1 - DEFINITIONS！");
                return false;
            }
            for (int i = 0; i < strLines.Count; i++)
            {
                string I_line = strLines[i];
                int index;
                index = GetStartIndex(I_line, "GroupName=");
                if (index == -1)
                {
                    FileParser.ThrowError("GROUPS 2 - ASSIGNMENTS", i, I_line, "不存在GroupName属性");
                    continue;                    
                }

                string strGroupName=GetValue(I_line, index);
                Group group=GetGroup(strGroupName);
                if(group==null)
                {
                    string strError=string.Format("名为{0}的Group不存在！",strGroupName);
                    FileParser.ThrowError("GROUPS 2 - ASSIGNMENTS", i, I_line, strError);
                    continue;
                }

                index = GetStartIndex(I_line, "ObjectLabel=");
                if (index == -1)
                {
                    FileParser.ThrowError("GROUPS 2 - ASSIGNMENTS", i, I_line, "不存在ObjectLabel属性");
                    continue;
                }

                string strObjectLabel=GetValue(I_line, index);
                int nObjectLabel;
                // Labels are stored as read, without the plus-one shift used for joint and frame
                // end-node numbers.
                if (!(int.TryParse(strObjectLabel, out nObjectLabel) && nObjectLabel >= 0))
                {
                    FileParser.ThrowError("GROUPS 2 - ASSIGNMENTS", i, I_line, "ObjectLabel属性不正确");
                    continue;
                }

                index = GetStartIndex(I_line, "ObjectType=");
                if (index == -1)
                {
                    FileParser.ThrowError("GROUPS 2 - ASSIGNMENTS", i, I_line, "不存在ObjectType属性");
                    continue;
                }

                string strObjectType = GetValue(I_line, index);
                // The ObjectType comparison is exact and case-sensitive; only Frame and Joint are
                // accepted, and anything else is reported and skipped.
                if (strObjectType.Equals("Frame"))
                {                    
                    group.Elements.Add(nObjectLabel);
                }
                else if (strObjectType.Equals("Joint"))
                {
                    group.Nodes.Add(nObjectLabel);
                }
                else
                {
                    FileParser.ThrowError("GROUPS 2 - ASSIGNMENTS", i, I_line, "ObjectType属性不正确");
                    continue;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the position just after the key, or -1 if the key or line is missing. Example:
        /// in `Joint=3 GlobalX=1.5`, "GlobalX=" is found at 8 and 16 is returned. The search is a
        /// plain substring match anywhere in the line.
        /// </summary>
        private static int GetStartIndex(string strLine, string value)
        {
            int index = -1;
            if (strLine != null)
            {
                index = strLine.IndexOf(value);
            }
            if (index != -1)
            {
                index += value.Length;
            }
            return index;
        }

        /// <summary>
        /// start must point inside the line. A quoted value runs to the next quote; an unquoted one
        /// runs to the next space or to the end of the line. Example: `Shape="I Section"` gives I
        /// Section, and `Angle=30` at the end of a line gives 30.
        /// </summary>
        private static string GetValue(string strLine, int start)
        {
            string I_value = "";
            int length;
            if (strLine[start] == '\"')
            {
                start++;
                // With no closing quote, IndexOf returns -1 and the length goes negative, so
                // Substring throws.
                length = strLine.IndexOf("\"", start) - start;
                I_value = strLine.Substring(start, length).Trim();
            }
            else
            {
                length = strLine.IndexOf(" ", start) - start;
                if (length < 0)
                {
                    I_value = strLine.Substring(start).Trim();
                }
                else
                {
                    I_value = strLine.Substring(start, length).Trim();
                }
            }
            return I_value;
        
        }

        /// <summary>
        /// Appends "=" itself, so callers pass the bare key name. Accepts only integers of zero or
        /// more and reports every other case through ThrowError.
        /// </summary>
        private static bool TryGetIntValue(string strLineName, int nLineNum, string strLine, string strProperty, out int nProperty)
        {
            strProperty += "=";
            int index;

            index = GetStartIndex(strLine, strProperty);
            if (index == -1)
            {
                FileParser.ThrowError(strLineName, nLineNum, strLine, String.Format("不存在" + strProperty + "属性"));
                // -1 is set only when the key is missing. When parsing fails, nProperty keeps what
                // int.TryParse left: 0 for text, or the negative number, for example -2 for
                // "Frame=-2".
                nProperty = -1;
                return false;
            }

            string strValue = GetValue(strLine, index);
            if (!(int.TryParse(strValue, out nProperty) && nProperty >= 0))
            {
                FileParser.ThrowError(strLineName, nLineNum, strLine, String.Format("属性" + strProperty + "不正确"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same lookup as TryGetIntValue but without a sign check, so negative offsets are
        /// accepted. A missing key sets -1.0, and a parse failure leaves what double.TryParse
        /// wrote.
        /// </summary>
        private static bool TryGetDoubleValue(string strLineName, int nLineNum, string strLine, string strProperty, out double dProperty)
        {
            strProperty += "=";
            int index;

            index = GetStartIndex(strLine, strProperty);
            if (index == -1)
            {
                FileParser.ThrowError(strLineName, nLineNum, strLine, String.Format("不存在" + strProperty + "属性"));
                dProperty = -1.0;
                return false;
            }            

            string strValue = GetValue(strLine, index);
            if (!double.TryParse(strValue, out dProperty))
            {
                FileParser.ThrowError(strLineName, nLineNum, strLine, String.Format("属性" + strProperty + "不正确"));
                return false;
            }
            return true;            
        }
    }
}
