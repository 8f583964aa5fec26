/*
 * Reads a text model description section by section. A line starting with a letter opens a
 * section, and GetParseType reduces its heading to one of four type names. ParserContext then
 * hands that section's lines to the matching reader, which stores results in the inherited m_Unit,
 * m_Points and m_Elements, or for member properties in m_Sections and each element's ProSeq. Joint
 * and member sections accept single entries, ranged generators, and REPEAT lines that copy earlier
 * entries with offsets. Problems go to FileParser.ThrowError with the section name, the index of
 * the line within the section, and its text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Pelretec.Plugin.AlviRen;

namespace Pelretec.Plugin.AlviRen
{
    public class StdFileParser : FileParser
    {
        public StdFileParser(string strFileName)
            : base(strFileName)
        {

        }

        public StdFileParser(TextReader reader)
            : base(reader)
        {

        }

        /// <summary>
        /// A line opens a new section only when it begins with an ASCII letter, so a heading like
        /// "JOINT COORDINATES" does and a digit-led data line like "1 0 0 0" does not.
        /// </summary>
        protected override bool IsStartContext(string strLine)
        {
            if (IsMatchWith(strLine, "^[A-Za-z]+"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each recognized section replaces the earlier result, so a second JOINT COORDINATES
        /// section discards the first one's joints. MEMBER PROPERTY instead keeps adding to
        /// m_Sections. Any other type is ignored.
        /// </summary>
        protected override void ParserContext(string strType, List<string> strLines)
        {
            switch (strType)
            {
                case "UNITS":
                    m_Unit = ParseUnit(strLines);
                    break;
                case "JOINT COORDINATES":
                    m_Points = ParseJoints(strLines);
                    break;
                case "MEMBER INCIDENCES":
                    m_Elements = ParseElements(strLines);
                    break;
                case "MEMBER PROPERTY":
                    ParseElementsSctn(strLines);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Headings match by prefix, so "UNIT MM KN" and "UNITS" both give "UNITS", and "JOINT
        /// COORDINATES CARTESIAN" gives "JOINT COORDINATES". The four names returned are exactly
        /// the cases ParserContext handles; any other heading comes back trimmed and falls to its
        /// default case.
        /// </summary>
        protected override string GetParseType(string strLine)
        {
            if (strLine.StartsWith("UNIT"))
            {
                return "UNITS";
            }
            else if (strLine.StartsWith("JOINT COORD"))
            {
                return "JOINT COORDINATES";
            }
            else if (strLine.StartsWith("MEMBER INCI"))
            {
                return "MEMBER INCIDENCES";
            }
            else if (strLine.StartsWith("MEMBER PROPERTY"))
            {
                return "MEMBER PROPERTY";
            }
            return strLine.Trim();
        }

        /// <summary>
        /// Takes the second space-separated token of each line starting with UNIT, so "UNIT MM KN"
        /// yields "MM". A later UNIT line overrides an earlier one, and ForceUnit is not filled
        /// here.
        /// </summary>
        private Unit ParseUnit(List<string> strLines)
        {
            Unit unit = new Unit();

            foreach (string strline in strLines)
            {
                if (strline.StartsWith("UNIT"))
                {
                    unit.LengthUnit = strline.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1];
                }
            }
            // Reported when no line supplied a length unit. Assigning LengthUnit has already set
            // the scale that Unit.LengthTomm applies.
            if (unit.LengthUnit == null || unit.LengthUnit.Equals(""))
            {
                FileParser.ThrowError("单位解析不成功！");
            }
            
            return unit;
        }

        /// <summary>
        /// Each joint sits at index Seq-1, with null gaps for unused numbers. ltLastPs holds the
        /// joints from the latest data line for a following REPEAT to copy. It is cleared after
        /// every REPEAT or REPEAT ALL, so a second repeat needs a new data line first.
        /// </summary>
        private List<PointNode> ParseJoints(List<string> strLines)
        {
            List<PointNode> pList = new List<PointNode>();

            List<PointNode> ltLastPs = null;

            for (int i = 0; i < strLines.Count; i++)
            {
                string strLine = strLines[i];
                // REPEAT ALL must be tested before REPEAT, because it also starts with "REPEAT"
                // and would otherwise be read as a plain repeat.
                if (strLine.StartsWith("REPEAT ALL"))
                {
                    if (pList.Count == 0)
                    {
                        FileParser.ThrowError("JOINT COORDINATES", i, strLine, "REPEAT ALL之前没有可解析的Joint");
                    }
                    else
                    {
                        ParseRepeatAllJoints(pList, strLine, i);
                        ltLastPs = null;
                    }
                }
                else if (strLine.StartsWith("REPEAT"))
                {
                    if (ltLastPs == null)
                    {
                        FileParser.ThrowError("JOINT COORDINATES", i, strLine, "REPEAT之前没有可解析的Joint");
                    }
                    else
                    {
                        ParseRepeatJoints(pList, ltLastPs, strLine, i);
                        ltLastPs = null;
                    }
                }
                else if (IsMatchWith(strLine, "^[0-9]*"))
                {
                    ltLastPs = ParseLineJoints(strLine,i);

                    for (int j = 0; j < ltLastPs.Count; j++)
                    {
                        // Pads up to the joint's sequence number and then writes into index
                        // Seq-1, so a repeated number replaces the joint already there.
                        while (pList.Count < ltLastPs[j].Seq)
                        {
                            pList.Add(null);
                        }
                        // Example: joint 5 arriving first adds five nulls and then fills index 4;
                        // joints 1 to 4 stay null until defined.
                        pList[ltLastPs[j].Seq - 1] = ltLastPs[j];
                    }
                }
                else
                {
                    FileParser.ThrowError("JOINT COORDINATES", i, strLine);
                }
            }
            return pList;
        }

        /// <summary>
        /// Snapshots the non-null joints so ParseRepeatJoints copies a fixed set. If it were given
        /// list itself, its copy loop would also walk the joints it is appending.
        /// </summary>
        private void ParseRepeatAllJoints(List<PointNode> list, string strLine,int i)
        {
            List<PointNode> ltTemp = new List<PointNode>();
            for (int j = 0; j < list.Count; j++)
            {
                if (list[j] != null)
                {
                    ltTemp.Add(list[j]);
                }
            }
            ParseRepeatJoints(list, ltTemp, strLine, i);
        }

        private void ParseRepeatJoints(List<PointNode> list, List<PointNode> ltLineJoints, string strLine,int i)
        {
            // Takes the text from the position GetIndexOfFirstDigit returns and expects exactly
            // four values: copy count, then Dx, Dy and Dz. The count is already known to be a
            // whole number from GetJointDatas.
            string strDatas = strLine.Substring(GetIndexOfFirstDigit(strLine));
            string[] strArray = strDatas.Split(new char[]{' '},StringSplitOptions.RemoveEmptyEntries);
            if (strArray.Length != 4)
            {
                FileParser.ThrowError("JOINT COORDINATES", i, strLine);
                return;
            }
            double[] datas = GetJointDatas(strArray);

            if (datas == null)
            {
                FileParser.ThrowError("JOINT COORDINATES", i, strLine);
                return;
            }

            //数量，Dx,Dy,Dz;
            int nCount = (int)datas[0];
            if (nCount <= 0)
            {
                FileParser.ThrowError("JOINT COORDINATES", i, strLine);
                return;
            }
            double Dx = datas[1];
            double Dy = datas[2];
            double Dz = datas[3];
            // Exactly one offset must be nonzero, so each copy shifts along one axis; "REPEAT 2 0
            // 0 0" or "REPEAT 2 1 1 0" is rejected.
            if (!((Dx != 0 && Dy == 0 && Dz == 0) || (Dx == 0 && Dy != 0 && Dz == 0) || (Dx == 0 && Dy == 0 && Dz != 0)))
            {
                FileParser.ThrowError("JOINT COORDINATES", i, strLine);
                return;
            }

            // The last entry of list is never null and, because entries sit at index Seq-1, holds
            // the highest number so far. New joints are numbered on from it, which keeps each one
            // at index Seq-1 as it is appended.
            int nLastSeq = list[list.Count - 1].Seq;

            // Coordinates are copied into arrays so the offsets can accumulate without changing
            // the source PointNode objects.
            List<double[]> ltPoints = new List<double[]>();
            for (int j = 0; j < ltLineJoints.Count; j++)
            {
                ltPoints.Add(new double[3]);
                ltPoints[j][0] = ltLineJoints[j].Point.X;
                ltPoints[j][1] = ltLineJoints[j].Point.Y;
                ltPoints[j][2] = ltLineJoints[j].Point.Z;
            }
            // Each pass shifts every copy again, so the offset builds up. Example: joints 1 and 2
            // at x 0 and 1 with "REPEAT 2 0 3 0" give joints 3 and 4 at y 3, then joints 5 and 6
            // at y 6.
            for (int j = 0; j < nCount; j++)
            {
                for (int k = 0; k < ltLineJoints.Count; k++)
                {
                    nLastSeq++;
                    ltPoints[k][0] += Dx;
                    ltPoints[k][1] += Dy;
                    ltPoints[k][2] += Dz;
                    list.Add(CreatePointNode(nLastSeq,ltPoints[k][0],ltPoints[k][1],ltPoints[k][2]));
                }
            }
        }

        /// <summary>
        /// Splits the line on ';' into groups. Four values (number x y z) give one joint. Eight
        /// values (first number x y z, last number x y z) give every joint from the first number to
        /// the last, evenly spaced along a single axis.
        /// </summary>
        private List<PointNode> ParseLineJoints(string strLine, int i)
        {
            List<PointNode> ltLines = new List<PointNode>();

            foreach (string strDatas in strLine.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string tempStr = strDatas.Trim();
                double[] datas = GetJointDatas(tempStr.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                if (datas == null)
                {
                    FileParser.ThrowError("JOINT COORDINATES", i, strLine);
                    continue;
                }

                switch (datas.Length)
                {
                    case 4:
                        PointNode nJoint = CreatePointNode(datas);
                        ltLines.Add(nJoint);
                        break;
                    case 8:
                        // Example: "1 0 0 0 5 8 0 0" gives nCount 5 and Dx 8/4 = 2, so joints 1 to
                        // 5 sit at x 0, 2, 4, 6 and 8. A last number below the first gives nCount
                        // below 1 and is rejected.
                        int nCount = (int)(datas[4] - datas[0] + 1);
                        if (nCount < 1)
                        {
                            FileParser.ThrowError("JOINT COORDINATES", i, strLine);
                            continue;
                        }

                        int nSeq = (int)datas[0];
                        double x1 = datas[1];
                        double y1 = datas[2];
                        double z1 = datas[3];
                        double Dx = (datas[5] - datas[1]) / (datas[4] - datas[0]);
                        double Dy = (datas[6] - datas[2]) / (datas[4] - datas[0]);
                        double Dz = (datas[7] - datas[3]) / (datas[4] - datas[0]);

                        if (!((Dx != 0 && Dy == 0 && Dz == 0) || (Dx == 0 && Dy != 0 && Dz == 0) || (Dx == 0 && Dy == 0 && Dz != 0)))
                        {
                            FileParser.ThrowError("JOINT COORDINATES", i, strLine);
                            continue;
                        }
                        for (int j = 0; j < nCount; j++)
                        {
                            nJoint = CreatePointNode(nSeq, x1, y1, z1);
                            ltLines.Add(nJoint);

                            nSeq++;
                            x1 += Dx;
                            y1 += Dy;
                            z1 += Dz;
                        }

                        break;
                    default:
                        FileParser.ThrowError("JOINT COORDINATES", i, strLine);
                        break;
                }
            }
            return ltLines;
        }

        /// <summary>
        /// Returns null unless every token parses as a double, and the first and, when present,
        /// fifth tokens also parse as whole numbers, since those are joint numbers. double.TryParse
        /// without a provider uses the current culture's decimal separator. An empty token array
        /// yields an empty result, which callers reject by its length.
        /// </summary>
        private double[] GetJointDatas(string[] strJointDatas)
        {
            double[] datas = new double[strJointDatas.Length];
            int temp;

            if (strJointDatas.Length > 0)
            {
                if (!int.TryParse(strJointDatas[0], out temp))
                {
                    return null;
                }
            }
            if (strJointDatas.Length > 4)
            {
                if (!int.TryParse(strJointDatas[4], out temp))
                {
                    return null;
                }
            }
            for (int i = 0; i < strJointDatas.Length; i++)
            {
                if ( !double.TryParse(strJointDatas[i], out datas[i]))
                {
                    return null;
                }
            }
            return datas;
        }

        /// <summary>
        /// Elements are appended in reading order rather than placed by number, so this list has no
        /// null gaps. REPEAT handling mirrors ParseJoints, including testing REPEAT ALL first and
        /// clearing ltLastEs after each repeat.
        /// </summary>
        private List<Element> ParseElements(List<string> strLines)
        {
            List<Element> eList = new List<Element>();

            List<Element> ltLastEs = null;

            for (int i = 0; i < strLines.Count; i++)
            {
                string strLine = strLines[i];
                if (strLine.StartsWith("REPEAT ALL"))
                {
                    if (eList.Count == 0)
                    {
                        FileParser.ThrowError("MEMBER INCIDENCES", i, strLine, "REPEAT ALL之前没有可解析的Element");
                    }
                    else
                    {
                        ParseRepeatAllElements(eList, strLine, i);
                        ltLastEs = null;
                    }
                }
                else if (strLine.StartsWith("REPEAT"))
                {
                    if (ltLastEs == null)
                    {
                        FileParser.ThrowError("MEMBER INCIDENCES", i, strLine, "REPEAT之前没有可解析的Element");
                    }
                    else
                    {
                        ParseRepeatElements(eList, ltLastEs, strLine, i);
                        ltLastEs = null;
                    }
                }
                else if (IsMatchWith(strLine, "^[0-9]*"))
                {
                    ltLastEs = ParseLineElements(strLine, i);
                    for (int j = 0; j < ltLastEs.Count; j++)
                    {
                        eList.Add(ltLastEs[j]);
                    }
                }
                else
                {
                    FileParser.ThrowError("MEMBER INCIDENCES", i, strLine);
                }
            }
            return eList;
        }

        /// <summary>
        /// Copies the whole gap-free list so the repeat works over a fixed snapshot while new
        /// elements are appended.
        /// </summary>
        private void ParseRepeatAllElements(List<Element> list, string strLine, int i)
        {
            List<Element> ltTemp = new List<Element>();
            for (int j = 0; j < list.Count; j++)
            {
                ltTemp.Add(list[j]);
            }
            ParseRepeatElements(list, ltTemp, strLine, i);
        }

        /// <summary>
        /// Expects three whole numbers: copy count, then the increments added to the start node and
        /// to the end node on each copy. Unlike joints, any increments, zero included, are
        /// accepted. Each repeated element is cast to FrameElement, so any other Element kind fails
        /// the cast.
        /// </summary>
        private void ParseRepeatElements(List<Element> list, List<Element> ltLineElements, string strLine, int i)
        {
            string strDatas = strLine.Substring(GetIndexOfFirstDigit(strLine));
            string[] strArray = strDatas.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (strArray.Length != 3)
            {
                FileParser.ThrowError("JOINT COORDINATES", i, strLine);
                return;
            }
            int[] datas = GetElementDatas(strArray);

            if (datas == null)
            {
                FileParser.ThrowError("JOINT COORDINATES", i, strLine);
                return;
            }

            int nCount = datas[0];
            if (nCount <= 0)
            {
                FileParser.ThrowError("JOINT COORDINATES", i, strLine);
                return;
            }
            // Numbers continue from the last element's Seq. Example: element 1 joining nodes 1 and
            // 2 with "REPEAT 2 2 2" adds element 2 joining 3 and 4, then element 3 joining 5 and
            // 6.
            int nLastSeq = list[list.Count - 1].Seq;
            int Dx = datas[1];
            int Dy = datas[2];

            List<int[]> ltPoints = new List<int[]>();

            for (int j = 0; j < ltLineElements.Count; j++)
            {
                ltPoints.Add(new int[2]);
                FrameElement fe = (FrameElement)ltLineElements[j];
                ltPoints[j][0] = fe.StartNode;
                ltPoints[j][1] = fe.EndNode;
            }

            for (int j = 0; j < nCount; j++)
            {
                for (int k = 0; k < ltLineElements.Count; k++)
                {
                    nLastSeq++;
                    ltPoints[k][0] += Dx;
                    ltPoints[k][1] += Dy;
                    list.Add(CreateFrameElement(new int[]{nLastSeq,ltPoints[k][0],ltPoints[k][1]}));
                }
            }
        }

        /// <summary>
        /// Splits on ';'. Three values (number, start node, end node) give one element. Four add a
        /// last number and generate elements up to it, with both nodes rising by 1 each step. Six
        /// also give the start-node and end-node increments.
        /// </summary>
        private List<Element> ParseLineElements(string strLine, int i)
        {
            List<Element> ltLines = new List<Element>();

            foreach (string strDatas in strLine.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string tempStr = strDatas.Trim();
                int[] datas = GetElementDatas(tempStr.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                if (datas == null)
                {
                    FileParser.ThrowError("MEMBER INCIDENCES", i, strLine);
                    continue;
                }

                switch (datas.Length)
                {
                    case 3:
                        {
                            ltLines.Add(CreateFrameElement(datas));
                        }
                        break;
                    case 4:
                    case 6:
                        {
                            // Example: "1 1 2 4" gives elements 1 (1-2), 2 (2-3), 3 (3-4) and 4
                            // (4-5), while "1 1 2 3 2 2" gives 1 (1-2), 2 (3-4) and 3 (5-6).
                            int nCount = datas[3] - datas[0] + 1;
                            if (nCount < 1)
                            {
                                FileParser.ThrowError("MEMBER INCIDENCES", i, strLine);
                                continue;
                            }

                            int nSeq = datas[0];
                            int nStart = datas[1];
                            int nEnd = datas[2];
                            int Dx = 1;
                            int Dy = 1;

                            if (datas.Length == 6)
                            {
                                Dx = datas[4];
                                Dy = datas[5];
                            }
                            for (int j = 0; j < nCount; j++)
                            {
                                ltLines.Add(CreateFrameElement(new int[] { nSeq, nStart, nEnd }));

                                nSeq++;
                                nStart += Dx;
                                nEnd += Dy;
                            }
                        }

                        break;
                    default:
                        FileParser.ThrowError("MEMBER INCIDENCES", i, strLine);
                        break;
                }
            }
            return ltLines;
        }

        /// <summary>
        /// Returns null when any token is not a whole number. An empty token array gives an empty
        /// array, which callers reject by length.
        /// </summary>
        private int[] GetElementDatas(string[] strElementDatas)
        {
            int[] datas = new int[strElementDatas.Length];
            for (int i = 0; i < strElementDatas.Length; i++)
            {
                if (!int.TryParse(strElementDatas[i], out datas[i]))
                {
                    return null;
                }
            }
            return datas;
        }

        /// <summary>
        /// Collects element numbers in elementSeqs until a TABLE or UPTABLE keyword assigns them to
        /// a new section. In "a TO b", a was already added, so the range adds a+1 through b.
        /// TAPERED or a word starting with PRIS discards the collected numbers without making a
        /// section.
        /// </summary>
        private void ParseElementsSctn(List<string> strLines)
        {
            List<int> elementSeqs = new List<int>();

            // nStart is the last plain number read and is reset to 0 after each range, so TO must
            // follow a number directly: in "1 TO 3 TO 5" the second TO is reported.
            int nStart = 0;
            int nEnd = 0;

            for (int i = 0; i < strLines.Count; i++)
            {
                string strLine = strLines[i];

                if (!IsMatchWith(strLine, "^[0-9]+"))
                {
                    FileParser.ThrowError("MEMBER INCIDENCES", i, strLine);
                    continue;
                }

                string[] strDatas = strLine.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                int nData;
                for (int j = 0; j < strDatas.Length; j++)
                {
                    if (int.TryParse(strDatas[j], out nData))
                    {
                        elementSeqs.Add(nData);
                        nStart = nData;
                        continue;
                    }

                    switch (strDatas[j])
                    {
                        case "TO":
                            if (nStart < 1)
                            {
                                // The token after a misplaced TO is stepped over so it is not
                                // taken as an element number.
                                j++;
                                FileParser.ThrowError("MEMBER INCIDENCES", i, strLine);
                                continue;
                            }
                            j++;
                            if (!int.TryParse(strDatas[j], out nData))
                            {
                                FileParser.ThrowError("MEMBER INCIDENCES", i, strLine);
                                continue;
                            }
                            nEnd = nData;
                            for (int k = nStart + 1; k <= nEnd; k++)
                            {
                                elementSeqs.Add(k);
                            }
                            nStart = 0;
                            nEnd = 0;
                            break;
                        case "TABLE":
                            // The section name is two tokens after the keyword, and the rest of
                            // the line is then ignored. Example: "1 TO 3 5 TABLE ST SEC1" assigns
                            // elements 1, 2, 3 and 5 to a section named SEC1.
                            j += 2;
                            SetSection(strDatas[j], elementSeqs);
                            elementSeqs = new List<int>();
                            j = strDatas.Length;
                            break;
                        case "UPTABLE":
                            j += 2;
                            SetSection(strDatas[j], elementSeqs);
                            elementSeqs = new List<int>();
                            j = strDatas.Length;
                            break;
                        case "TAPERED":
                            elementSeqs = new List<int>();
                            j = strDatas.Length;
                            break;
                        default:
                            if (strDatas[j].StartsWith("PRIS"))
                            {
                                elementSeqs = new List<int>();
                                j = strDatas.Length;
                                break;
                            }
                            else if (strDatas[j].Equals("-"))
                            {
                                // A "-" ends the line but keeps elementSeqs, so its numbers join
                                // those on the next line before the assignment.
                                j = strDatas.Length;
                                break;
                            }
                            FileParser.ThrowError("MEMBER INCIDENCES", i, strLine);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Every call adds a new section, even for a name already used, and numbers it by its
        /// 1-based position in m_Sections, because Seq is read after the Add. Element numbers that
        /// GetFrameElement cannot find are reported and skipped, and a later section naming the
        /// same element overwrites its ProSeq.
        /// </summary>
        private void SetSection(string secName, List<int> nElementSeqs)
        {
            Section section = new Section();
            m_Sections.Add(section);
            section.Name = secName;
            section.Seq = m_Sections.Count;
            for (int i = 0; i < nElementSeqs.Count; i++)
            {
                FrameElement element = GetFrameElement(nElementSeqs[i]);
                if (element == null)
                {
                    ErrorManager.Error(string.Format("序号为{0}的Element不存在!", nElementSeqs[i]));
                    continue;
                }
                element.ProSeq = section.Seq;
            }
        }
    }
    /// <summary>
    /// Three values, 0, 1 and -1; the two nonzero members differ only in sign.
    /// </summary>
    public enum CombinatedResult
    {
        eNotCombinated = 0,
        eNormalCombinated = 1,
        eInvertCombinated = -1
    }
}
