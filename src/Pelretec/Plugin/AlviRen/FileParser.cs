/*
 * Reads a line-based text model file and turns it into nodes, elements, grid lines, groups,
 * sections, units, offsets and thicknesses. Run reads the reader line by line and cuts the text
 * into sections wherever a subclass marks a start line. It hands each section's type and lines to
 * the subclass's ParserContext, which fills the protected fields that the public properties expose
 * afterwards. Sections are handed over in file order, so the lookup helpers only see data from
 * sections that came earlier. Shared helpers build elements and nodes from split fields and send
 * errors to ErrorManager.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Pelretec.Plugin.AlviRen
{
    public abstract class FileParser:IDisposable
    {        
        /// <summary>
        /// Source of all lines for Run; it stays null with the parameterless constructor until
        /// SetReader is called.
        /// </summary>
        protected TextReader m_TextReader;

        protected Unit m_Unit = new Unit();
        /// <summary>
        /// Null until a node section has been parsed, unlike most other collections, which start
        /// empty.
        /// </summary>
        protected List<PointNode> m_Points = null;
        protected List<Element> m_Elements = new List<Element>();
        protected GridLine m_GridLine = new GridLine();
        protected List<Group> m_NamedGroup = new List<Group>();
        protected List<Section> m_Sections = new List<Section>();
        /// <summary>
        /// Null until a thickness section has been parsed; keyed by thickness sequence number.
        /// </summary>
        protected Dictionary<int, Thickness> m_ThicknessDic = null;
        /// <summary>
        /// Null until an offset section has been parsed.
        /// </summary>
        protected List<Offset> m_ElementOffsets = null;


        /// <summary>
        /// Leaves the reader unset, so SetReader must be called before Run.
        /// </summary>
        public FileParser()
        {
        }
        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Closes the reader but keeps the reference, so Close can be called again through Dispose.
        /// </summary>
        public void Close()
        {
            if (m_TextReader != null)
            {
                m_TextReader.Close();
            }
        }

        public FileParser(string strFileName)
        {
            // Opens the file with the platform's default ANSI code page, not UTF-8.
            SetReader(new StreamReader(strFileName, Encoding.Default));
        }

        public FileParser(TextReader reader)
        {
            SetReader(reader);
        }

        protected void SetReader(TextReader reader)
        {
            m_TextReader = reader;
        }
        

        public Unit Unit
        {
            get { return m_Unit; }
            set { m_Unit = value; }
        }

        public List<PointNode> Points
        {
            get { return m_Points; }
        }

        public List<Element> Elements
        {
            get { return m_Elements; }
        }

        public GridLine GridLine
        {
            get { return m_GridLine; }
        }

        public List<Group> Group
        {
            get { return m_NamedGroup; }
        }

        public Dictionary<int, Thickness> ThicknessDic
        {
            get { return m_ThicknessDic; }
            set { m_ThicknessDic = value; }
        }
        public List<Section> Sections
        {
            get { return m_Sections; }
        }

        public List<Offset> ElementOffsets
        {
            get { return m_ElementOffsets; }
        }
  
        /// <summary>
        /// Lines before the first start line belong to no section and are dropped. The start line
        /// itself is kept as the first line of its section, so parsers must skip it.
        /// </summary>
        public void Run()
        {
            string strType = "";
            string strLines = null;
            List<string> strContext = null;

            while ((strLines=m_TextReader.ReadLine())!= null)
            {
                // A new start line ends the current section, which is parsed before the next one
                // is begun.
                if(IsStartContext(strLines))
                {
                    if (strContext != null)
                    {
                        ParserContext(strType, strContext);
                    }
                    strContext = new List<string>();
                    strType = GetParseType(strLines);
                }
                // This runs after the new list is created, so the start line is added to its own
                // section.
                if (strContext != null)
                {
                    strContext.Add(strLines);
                }
            }
            // The last section has no following start line to end it, so it is parsed here, once
            // the end of input is reached.
            if (strContext != null)
            {
                ParserContext(strType,strContext);
            }
        }

        /// <summary>
        /// Tells Run which lines open a new section.
        /// </summary>
        protected abstract bool IsStartContext(string strLine);
        /// <summary>
        /// Parses one section's lines, the start line included, and stores the result in the
        /// protected fields.
        /// </summary>
        protected abstract void ParserContext(string strType,List<string> strLines);
        /// <summary>
        /// Gets the section keyword from a start line; that keyword is passed to ParserContext.
        /// </summary>
        protected abstract string GetParseType(string strLine);

        /// <summary>
        /// Rejects lines starting with '*' (section headers), ';' or "TABLE:", and empty lines. The
        /// check is case-sensitive and looks only at the very first characters, so leading spaces
        /// defeat it.
        /// </summary>
        protected bool ShouldParse(string strLine)
        {
            if (strLine.StartsWith("*") || strLine.StartsWith(";") || strLine.StartsWith("TABLE:")||string.IsNullOrEmpty(strLine))
            {
                return false;
            }
            return true;
        }

        #region Parser Element及其子类

        /// <summary>
        /// Picks the element class from the type field. Fields 0 to 3 are the sequence, type,
        /// material and property numbers, and the node numbers start at field 4. Unknown types
        /// still give a base Element with just those four values.
        /// </summary>
        protected Element CreateElement(string strType,string[] strSplites)
        {
            switch (strType)
            {
                case "FRAME":
                case "BEAM":
                case "TRUSS":
                case "TENSTR":
                case "COMPIR":
                    return CreateFrameElement(strType, strSplites);
                case "PLATE":
                case "PLSTRS":
                case "PLSTRN":
                case "AXISYM":
                    return CreatePlateElement(strType, strSplites);
                case "SOLID":
                    return CreateSolidElement(strType, strSplites);
                default :
                    return CreateDefaultElement(strType, strSplites);
            }
        }

        /// <summary>
        /// Builds a frame from [sequence, start node, end node] only; type, material, property and
        /// angle stay at their defaults.
        /// </summary>
        protected Element CreateFrameElement(int[] nElementDatas)
        {
            FrameElement TheElement = new FrameElement();
            TheElement.Seq = nElementDatas[0];            
            TheElement.StartNode = nElementDatas[1];
            TheElement.EndNode = nElementDatas[2];     
            return TheElement;
        }

        /// <summary>
        /// Needs at least 7 fields: two node numbers at 4 and 5, and the angle at 6.
        /// </summary>
        private Element CreateFrameElement(string strType, string[] strSplites)
        {
            FrameElement TheElement = new FrameElement();
            SetElement(TheElement, strType, strSplites);
            TheElement.StartNode = int.Parse(strSplites[4]);
            TheElement.EndNode = int.Parse(strSplites[5]);
            TheElement.Angle = double.Parse(strSplites[6]);

            return TheElement;
        }

        /// <summary>
        /// Needs at least 8 fields, with four node numbers at 4 to 7.
        /// </summary>
        private Element CreatePlateElement(string strType, string[] strSplites)
        {
            PlanarElement TheElement = new PlanarElement();
            SetElement(TheElement, strType, strSplites);
            TheElement.FirstNode = int.Parse(strSplites[4]);
            TheElement.SecondNode = int.Parse(strSplites[5]);
            TheElement.ThirdNode = int.Parse(strSplites[6]);
            TheElement.ForthNode = int.Parse(strSplites[7]);
            return TheElement;
        }

        /// <summary>
        /// Needs at least 12 fields, with eight node numbers at 4 to 11.
        /// </summary>
        private Element CreateSolidElement(string strType, string[] strSplites)
        {
            SolidElement TheElement = new SolidElement();
            SetElement(TheElement, strType, strSplites);
            TheElement.Node1 = int.Parse(strSplites[4]);
            TheElement.Node2 = int.Parse(strSplites[5]);
            TheElement.Node3 = int.Parse(strSplites[6]);
            TheElement.Node4 = int.Parse(strSplites[7]);
            TheElement.Node5 = int.Parse(strSplites[8]);
            TheElement.Node6 = int.Parse(strSplites[9]);
            TheElement.Node7 = int.Parse(strSplites[10]);
            TheElement.Node8 = int.Parse(strSplites[11]);
            return TheElement;
        }

        private Element CreateDefaultElement(string strType, string[] strSplites)
        {
            Element TheElement = new Element();
            SetElement(TheElement, strType, strSplites);
            return TheElement;
        }

        /// <summary>
        /// Fills the fields that every element type has in the same positions.
        /// </summary>
        private void SetElement(Element element, string strType, string[] strSplites)
        {
            element.Seq = int.Parse(strSplites[0]);
            element.Type = strSplites[1];
            element.MatSeq = int.Parse(strSplites[2]);
            element.ProSeq = int.Parse(strSplites[3]);
        }
        #endregion

        #region Parser PointNode
        protected PointNode CreatePointNode(int nSeq, double dX, double dY, double dZ)
        {
            PointNode pointNode = new PointNode();
            pointNode.Point = new Pelretec.Graphics.GeometricProcessor.GePoint3d(dX, dY, dZ);
            pointNode.Seq = nSeq;
            return pointNode;
        }

        /// <summary>
        /// Expects [sequence, x, y, z]. The sequence is cast to int, so a value of 3.9 becomes 3.
        /// </summary>
        protected PointNode CreatePointNode(double[] nJointDatas)
        {
            PointNode pointNode = new PointNode();
            pointNode.Point = new Pelretec.Graphics.GeometricProcessor.GePoint3d(nJointDatas[1],
                            nJointDatas[2],
                            nJointDatas[3]);
            pointNode.Seq = (int)nJointDatas[0];
            return pointNode;
        } 
        #endregion

        #region 从已经读入的数据获取内容，即交叉引用
        /// <summary>
        /// Linear, case-sensitive search by exact name that returns the first match's sequence. It
        /// returns -1 and reports an error when the name is absent or the list is null.
        /// </summary>
        protected int GetSectionSeq(string strSctnName)
        {
            int result = -1;

            if( m_Sections != null)
            {
                for (int i = 0; i < m_Sections.Count; i++)
                {
                    if (m_Sections[i].Name.Equals(strSctnName))
                    {
                        result = m_Sections[i].Seq;
                        return result;
                    }
                }

                if (result == -1)
                {
                    string strErr = string.Format("名为{0}的Section不存在！", strSctnName);
                    ErrorManager.Error(strErr);
                }
            }
            else
            {
                string strErr = string.Format("Sections为空，截面！");
                ErrorManager.Error(strErr);
            }
            return result;
        }

        /// <summary>
        /// Returns the first element with the given sequence number, or null if none matches. That
        /// element must be a FrameElement, because the direct cast fails on any other type.
        /// </summary>
        protected FrameElement GetFrameElement(int nSeq)
        {
            if (m_Elements != null)
            {
                for (int i = 0; i < m_Elements.Count; i++)
                {
                    if (nSeq == m_Elements[i].Seq)
                    {
                        return (FrameElement)m_Elements[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Case-sensitive search by exact name; returns the first match, or null.
        /// </summary>
        protected Group GetGroup(string strGroupName)
        {
            if (m_NamedGroup != null)
            {
                for (int i = 0; i < m_NamedGroup.Count; i++)
                {
                    if (m_NamedGroup[i].Name.Equals(strGroupName))
                    {
                        return m_NamedGroup[i];
                    }
                }
            }
            return null;
        } 
        #endregion

        #region 错误处理

        /// <summary>
        /// Only reports through ErrorManager.Error. Whether parsing stops depends on that call, and
        /// the parse loops continue after calling it.
        /// </summary>
        protected static void ThrowError(string strError)
        {
            ErrorManager.Error(strError);
        }

        /// <summary>
        /// Message overload for a bad line; nLine is the line's position within its section,
        /// counting the header as 1.
        /// </summary>
        protected static void ThrowError(string strParseType, int nLine, string strLine)
        {
            ErrorManager.Error(string.Format("解析{0}的第{1}行数据{2}出错：无可用数据或格式不正确！", strParseType, nLine, strLine));
        }

        protected static void ThrowError(string strParseType, int nLine, string strLine,string strError)
        {
            ErrorManager.Error(string.Format("解析{0}的第{1}行数据{2}出错：{3}！", strParseType, nLine, strLine,strError));
        }
        #endregion        

        #region 元素解析写通用函数
        /// <summary>
        /// Builds a new Regex on every call; a null string gives false rather than an exception.
        /// </summary>
        protected bool IsMatchWith(string str,string pattern)
        {
            if (str == null)
            {
                return false;
            }
            return new System.Text.RegularExpressions.Regex(pattern).IsMatch(str);
        }

        /// <summary>
        /// Tests one character at a time against [0-9], so only ASCII digits count. For example,
        /// "ABC12" gives 3, and "ABC" or null gives -1.
        /// </summary>
        protected int GetIndexOfFirstDigit(string str)
        {
            if (str == null)
            {
                return -1;
            }

            for (int i = 0; i < str.Length; i++)
            {
                if (IsMatchWith(str.Substring(i, 1), "[0-9]"))
                {
                    return i;
                }
            }
            return -1;
        }
        #endregion
    }
}
