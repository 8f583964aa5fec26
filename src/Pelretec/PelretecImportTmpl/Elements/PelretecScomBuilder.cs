/*
 * Reads one component file and turns it into catalogue nodes: a component from the [PARAM] part, a
 * data set of numbered design entries, a geometry set from the [MODEL] part, and a category and
 * Spco that hold and reference them. Build runs the steps in a fixed order because they share one
 * reader. BuildDdse starts from m_Reader.LastString, so the line BuildScom stopped on is parsed as
 * the first data entry. Variables from ':' lines are collected into one dictionary that both the
 * data part and the model part use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pelretec.FrameWork;
using System.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain;
using NHibernate.SqlCommand;
using NHibernate;
using System.IO;
using Pelretec.CommonTransaction;
using System.Text.RegularExpressions;

namespace Pelretec.PelretecImportTmpl.Elements
{
    public class PelretecScomBuilder : PelretecBuilder
    {
        private Component m_Scom = null;
        private GeometrySet m_GeometrySet = null;
        private DataSet m_DataSet = null;
        private Category m_Cate = null;
        private Spco m_spco = null;
        List<string> m_GlobalVariables = new List<string>();
        /// <summary>
        /// Name-to-value pairs from lines starting with ':' in the data and model parts; the first
        /// value for a name is kept, and the whole map is passed to the geometry processor.
        /// </summary>
        Dictionary<string, string> m_LocalVariables = new Dictionary<string, string>();
        
        public Category Cate
        {
            get { return m_Cate; }
        }
        public DataSet Datas
        {
            get { return m_DataSet; }
        }
        public GeometrySet GeSets
        {
            get { return m_GeometrySet; }
        }
        string m_strName = "";
        
        public PelretecScomBuilder(PelretecReader reader, string strName)
            : base(reader)
        {
            m_strName = strName;
        }
        public override bool Build()
        {
            BuildScom();
            BuildDdse();
            BuildGeometry();
            BuildCate();
            return true;
        }
        private bool BuildCate()
        {
            m_Cate = new Category();
            m_spco = new Spco();
            m_spco.Name = "Pelretec " + m_strName;
            m_spco.Tanswer = m_strName;
            return true;
        }
        private bool BuildScom()
        {
            // Without a [PARAM] marker no component is created, so Save later writes nothing for
            // this file.
            if (!SetPosition("[PARAM]"))
            {
                return false;
            }

            m_Scom = new Component();
            m_Scom.Name = m_strName;
            while (!m_Reader.IsEnd)
            {
                string strLine = m_Reader.ReadLine();
                strLine = strLine.Trim();
                if (strLine.Length > 0)
                {
                    // Commas count as colons, so a line with at least three fields, such as
                    // "X,Length,30", is a data entry and ends the parameter part. A line starting
                    // with ';' sets the description instead, and the last such line wins.
                    string[] strArr = strLine.Replace(",", ":").Split(':');
                    if (strLine[0] == ';')
                    {
                        strLine = strLine.Substring(1, strLine.Length - 1);
                        m_Scom.Description = strLine;
                    }
                    else if (strArr.Length >= 3 || FileFlag.IsSegment(strLine))
                    {
                        break;
                    }
                    else
                    {
                        // The match is case-insensitive, but the name is stored upper-cased with
                        // NAME= removed, and a name line also ends the parameter part.
                        strLine = strLine.ToUpper();
                        if (strLine.Contains("NAME="))
                        {
                            strLine = strLine.Replace("NAME=", "");
                            m_Scom.Name = strLine;
                            break;
                        }
                    }
                }
            }
            return true;
        }

        private bool BuildDdse()
        {
            m_DataSet = new DataSet();
            // If BuildScom stopped on a segment marker, there is no data part; the data set stays
            // empty but is still saved.
            if (FileFlag.IsSegment(m_Reader.LastString))
            {
                return false;
            }

            string strDWGPath = m_Reader.FileName;
            // A PLOT entry is added only when the reader's file exists. Its property is the
            // upper-cased file name with every GLE replaced by DWG, so C:\LIB\PUMP.GLE gives
            // PUMP.DWG. This entry gets no Number.
            if (File.Exists(strDWGPath))
            {
                strDWGPath = strDWGPath.ToUpper();
                strDWGPath = strDWGPath.Replace("GLE", "DWG");

                Data plotData = new Data();
                plotData.Purpose = "PLOT";
                plotData.Dproperty = Path.GetFileName(strDWGPath);
                m_DataSet.AddSub(plotData);
            }

            Data data = createData(m_Reader.LastString);
            // Design entries are numbered from 1 in the order they are added, and the carried-over
            // line counts when it parses.
            int nNumber = 1;
            if (data != null)
            {
                data.Number = nNumber;
                m_DataSet.AddSub(data);
                nNumber++;
            }

            while (!m_Reader.IsEnd)
            {
                // Any exception from a line is dropped, and reading moves on to the next line.
                try
                {
                    string strLine = m_Reader.ReadLine();
                    strLine = strLine.Trim();
                    if (strLine.Length <= 0)
                    {
                        continue;
                    }

                    if (FileFlag.IsSegment(strLine))
                    {
                        break;
                    }
                    
                    if (strLine[0] == ';')
                    {
                        continue;
                    }

                    if (strLine[0] == ':')
                    {
                        strLine = strLine.Substring(1, strLine.Length - 1);
                        string[] strArr = strLine.Split('=');
                        // A line without '=' throws on strArr[1] and is skipped by the catch
                        // below.
                        if (!m_LocalVariables.ContainsKey(strArr[0]))
                        {
                            m_LocalVariables.Add(strArr[0], strArr[1]);
                        }
                        continue;
                    }

                    data = createData(strLine);
                    if (data == null)
                    {
                        continue;
                    }
                    data.Number = nNumber;
                    nNumber++;
                    m_DataSet.AddSub(data);
                }
                catch
                {
                }
            }

            return true;
        }

        private Data createData(string strLine)
        {
            Data data = new Data();
            data.Purpose = "DESP";
            if (strLine == null)
            {
                return null;
            }

            strLine = strLine.Replace(",", ":");
            string[] strArr = strLine.Split(':');
            // A line with fewer than three fields is not a data entry.
            if (strArr.Length < 3)
            {
                return null;
            }

            
            string strDkey = strArr[0];
            strDkey = strDkey.Trim();
            // Each stand-alone letter from E W N S U D X Y Z is replaced by the whole trimmed key
            // plus 100, so the key X becomes X100 while DX stays DX. With "X,Length,30" the title
            // is X100=Length and the property is 30.
            data.DKey = Regex.Replace(strDkey, @"\b[EWNSUDXYZ]\b", strDkey + "100");
            data.Dtitle = string.Format("{0}={1}", data.DKey, strArr[1]);
            data.Dproperty = strArr[2];
            return data;
        }

        private bool BuildGeometry()
        {
            m_GeometrySet = GeometrySet.Create();
            // If the [MODEL] marker is absent, the geometry set stays empty but is still saved.
            if (!SetPosition("[MODEL]"))
            {
                return false;
            }

            while (!m_Reader.IsEnd)
            {
                string strLine = m_Reader.ReadLine();
                strLine = strLine.Trim();
                if (strLine.Length <= 0)
                {
                    continue;
                }

                if (FileFlag.IsSegment(strLine))
                {
                    break;
                }

                if (strLine[0] == ';')
                {
                    continue;
                }

                if (strLine[0] == ':')
                {
                    strLine = strLine.Substring(1, strLine.Length - 1);
                    string[] strArr = strLine.Split('=');
                    // As in BuildDdse, later repeats of a name are ignored; a line with no '='
                    // is skipped.
                    if (strArr.Length > 1 && !m_LocalVariables.ContainsKey(strArr[0]))
                    {
                        m_LocalVariables.Add(strArr[0], strArr[1]);
                    }
                    continue;
                }

                // Any other line is handed to the geometry processor together with the reader and
                // the variables gathered so far; only non-null results are added.
                var nodeObj = GeometryProcessor.Instance.Process(m_Reader, m_LocalVariables);
                if (nodeObj != null)
                {
                    m_GeometrySet.AddSub(nodeObj);
                }
            }

            return true;
        }

        public override void Save(NodeObject parent, NodeObject sele)
        {
            if (parent == null || m_Scom == null)
            {
                return;
            }

            //分类
            CommonTransInterface.CreateNodeToParent(m_Cate, parent, false);
            
            // The data and geometry sets are created under the category first, and their Id values
            // are copied into Dtref and Gmref before the component itself is created, so the
            // component is stored with both references.
            if (m_DataSet != null)
            {
                CommonTransInterface.CreateNodeToParent(m_DataSet, m_Cate, false);
                m_Scom.Dtref = m_DataSet.Id;
            }
            if (m_GeometrySet != null)
            {
                CommonTransInterface.CreateNodeToParent(m_GeometrySet, m_Cate, false);
                m_Scom.Gmref = m_GeometrySet.Id;
            }
            CommonTransInterface.CreateNodeToParent(m_Scom, m_Cate, false);

            //设置参数
            m_spco.Catref = m_Scom.Id;
            // The Spco goes under the selection node passed in and points at the component through
            // Catref, which is read after the component is created.
            CommonTransInterface.CreateNodeToParent(m_spco, sele, false);

        }
    }
}
