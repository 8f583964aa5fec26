/*
 * Converts one or more section text files into a macro script. The constructor reads each listed
 * file into StruProfile objects, one per name line and parameter line pair, and sets up three
 * catalogue search keys. SaveToFile then scans the file named by CateFile for the block that
 * starts at each key. It writes a macro that creates the STCA category, copies each block it
 * found, adds one SPRF per profile that refers to those blocks, and ends with a SPEC holding one
 * SPCO per profile. STCA, SPEC and CateFile must be set before SaveToFile is called.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.FrameWork;

namespace Pelretec.Plugin.STAADReader
{
    /// <summary>
    /// Max支持的UTB文件转换工具
    /// </summary>
    class UtbConverter
    {
        /// <summary>
        /// Profiles in the order they were read, across all files; a name that repeats gives a
        /// second entry.
        /// </summary>
        List<StruProfile> m_sprfList = new List<StruProfile>();
        string m_strSTCA;
        string m_strSPEC;
        string m_strCateFile; //类型库文件
        bool m_append=false; //追加数据

        /// <summary>
        /// SaveToFile reads entries 0, 1 and 2 by index as the Pstref, Gstref and Dtref sources, so
        /// the order set up in the constructor must not change.
        /// </summary>
        List<CateContext> m_ListCateContext=new List<CateContext>();

        public UtbConverter(string strUtbFiles)
        {
            // Paths are separated by ';', and empty entries are dropped, so "a.utb;;b.utb;" reads
            // two files.
            string[] csFilesArray = strUtbFiles.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string strFileName in csFilesArray)
            {
                // A path that cannot be opened throws from here and stops the constructor.
                using (StreamReader colsrdFile = new StreamReader(strFileName))
                {
                    // <args>
                    // first and second lines are the extra head of the utb file. 
                    // the second is type specify
                    // </args>
                    string strTemp = colsrdFile.ReadLine();
                    //Section Type
                    string strSEC_TYPE = colsrdFile.ReadLine();
                    // Each section takes two lines, a name line then a parameter line; an odd
                    // trailing line has no parameter line and is ignored.
                    while (!colsrdFile.EndOfStream)
                    {
                        //SEC Name
                        strTemp = colsrdFile.ReadLine().Trim();
                        
                        strSEC_TYPE = colsrdFile.ReadLine();
                        if (strSEC_TYPE == null)
                        {
                            break;
                        }
                        strSEC_TYPE = strSEC_TYPE.Trim();

                        try
                        {
                            // Parameters are separated by any run of spaces. For example, the name
                            // line "B1" followed by "100 50  5.5" gives Name "/B1" and Param [100,
                            // 50, 5.5].
                            string[] arrPara = strSEC_TYPE.Split(new char[] { ' ' },StringSplitOptions.RemoveEmptyEntries);

                            StruProfile sprf=NodeObject.CreateInstance(PdmsTypeManager.SPRF) as StruProfile;
                            sprf.Name= "/" + strTemp;
                            sprf.Param = new Pelretec.FrameWork.BaseType.StdArrayList();
                            foreach (var dblPara in arrPara)
                            {
                                // double.Parse uses the current culture and throws on text that is
                                // not a number. The section is then skipped, because the Add below
                                // is never reached.
                                sprf.Param.Add(double.Parse(dblPara));
                            }
                            m_sprfList.Add(sprf);
                        }
                        catch (System.Exception ex)
                        {
                            // The error is reported and reading goes on with the next pair of
                            // lines.
                            ErrorManager.Error(ex);
                        }
                    }
                }
            }
            {
                // The search keys are upper case because CreateCateFile compares them against
                // upper-cased catalogue lines.
                CateContext cateContext = new CateContext();
                cateContext.FindText = "NEW PTSSET";
                cateContext.HasBeenHandle = false;
                m_ListCateContext.Add(cateContext);

                cateContext = new CateContext();
                cateContext.FindText = "NEW GMSSET";
                cateContext.HasBeenHandle = false;
                m_ListCateContext.Add(cateContext);

                cateContext = new CateContext();
                cateContext.FindText = "NEW DTSET";
                cateContext.HasBeenHandle = false;
                m_ListCateContext.Add(cateContext);
            }
        }

    
        public void SaveToFile(string strMacroFile)
        {
            // This must run first, because the HasBeenHandle flags and Name values it fills in
            // decide which blocks and reference lines are written below.
            CreateCateFile();

            // Any existing macro file is overwritten.
            using (StreamWriter swriter = new StreamWriter(strMacroFile, false, Encoding.Default))
            {
                //catalog type
                swriter.WriteLine(m_strSTCA);
                swriter.WriteLine("handle (2, 109)");
                swriter.WriteLine("/*");
                swriter.WriteLine("NEW CATA");
                swriter.WriteLine("NEW STSE");
                swriter.WriteLine("NEW STCA " + m_strSTCA);
                swriter.WriteLine("END");
                swriter.WriteLine("END");
                swriter.WriteLine("END");
                swriter.WriteLine("EndHandle");

                // Only blocks found in the catalogue file are copied, each one word for word under
                // its own name line.
                foreach (CateContext cContext in m_ListCateContext)
                {
                    if (cContext.HasBeenHandle)
                    {
                        swriter.WriteLine(cContext.Name);
                        swriter.WriteLine("handle (2, 109)");
                        swriter.WriteLine(cContext.MarcText);
                        swriter.WriteLine("EndHandle");
                    }
                }

                foreach (StruProfile item in m_sprfList)
                {
                    swriter.WriteLine(item.Name);
                    swriter.WriteLine("handle (2, 109)");
                    swriter.WriteLine("NEW SPRF " + item.Name);
                    swriter.WriteLine("GTYP BEAM");
                    // A reference line is written only when its block was found, so a profile can
                    // end up with none of the three.
                    if (m_ListCateContext[0].HasBeenHandle)
                    {
                        swriter.WriteLine("Pstref " + m_ListCateContext[0].Name);
                    }
                    if (m_ListCateContext[1].HasBeenHandle)
                    {
                        swriter.WriteLine("Gstref " + m_ListCateContext[1].Name);
                    }
                    if (m_ListCateContext[2].HasBeenHandle)
                    {
                        swriter.WriteLine("Dtref " + m_ListCateContext[2].Name);
                    }

                    swriter.WriteLine("END");
                    swriter.WriteLine("EndHandle");
                }
                //specification type 
                swriter.WriteLine(m_strSTCA);
                swriter.WriteLine(m_strSPEC);
                swriter.WriteLine("handle (2, 109)");
                swriter.WriteLine("/*");
                swriter.WriteLine("NEW SPWL");
                swriter.WriteLine("NEW SPEC " + m_strSPEC);
                swriter.WriteLine("END");
                swriter.WriteLine("END");
                swriter.WriteLine("EndHandle");

                swriter.WriteLine(m_strSPEC);
                swriter.WriteLine("NEW SELE");
                foreach (StruProfile item in m_sprfList)
                {
                    // The SPCO name is the SPEC name joined to the profile name, which already
                    // begins with "/".
                    swriter.WriteLine("OLD " + m_strSPEC + item.Name);
                    swriter.WriteLine("handle (2, 109)");
                    swriter.WriteLine("OLD SELE 1 OF " + m_strSPEC);
                    swriter.WriteLine("NEW SPCO " + m_strSPEC + item.Name);

                    swriter.WriteLine("TANS 'BEAM'");
                    swriter.WriteLine("Catref " + item.Name);

                    swriter.WriteLine("END");
                    swriter.WriteLine("EndHandle");
                }

                swriter.WriteLine("END");
            }
        }

        void CreateCateFile()
        {
            string strFile = m_strCateFile;
            // A value with no backslash is taken as a file next to this plugin. The upper-cased
            // assembly path has "STAADREADER.DLL" replaced, so C:\APP\STAADREADER.DLL with
            // "cat.txt" becomes C:\APP\cat.txt. A null CateFile throws here.
            if (strFile.IndexOf("\\")<0)
            {
                strFile = this.GetType().Assembly.Location.ToUpper().Replace("STAADREADER.DLL", strFile);
            }

            //如果没有指定配件库文件则不处理
            if (!System.IO.File.Exists(strFile))
            {
                // The message means that the named file does not exist.
                throw new Exception("文件" + strFile + "不存在");
            }

            using (StreamReader coslrdFile = new StreamReader(strFile,Encoding.Default))
            {
                while (!coslrdFile.EndOfStream)
                {
                    string strLine = coslrdFile.ReadLine();
                    for (int i = 0; i < m_ListCateContext.Count; i++)
                    {
                        CateContext cateContext = m_ListCateContext[i];
                        // Matching ignores case and can find the key anywhere in the line.
                        int index = strLine.ToUpper().IndexOf(cateContext.FindText);
                        if (index != -1)
                        {
                            // The name is the rest of the original line after the key, trimmed, so
                            // "new ptsset /ABC " gives "/ABC".
                            cateContext.Name = strLine.Substring(index + cateContext.FindText.Length).Trim();

                            string strMarc = strLine;
                            // This counts open NEW blocks, and the matched line counts as one. For
                            // example, "NEW PTSSET /A", "NEW X", "END", "END" goes 1, 2, 1, 0 and
                            // stops after the second END. If end of file comes first, the text
                            // read so far is kept.
                            int lastIndex = 1;
                            while (!coslrdFile.EndOfStream)
                            {
                                string strCurL = coslrdFile.ReadLine();

                                strMarc += "\r\n" + strCurL;

                                // A line containing both NEW and END counts only as NEW, because
                                // of the else.
                                if (strCurL.ToUpper().IndexOf("NEW") != -1)
                                {
                                    lastIndex++;
                                }
                                else if (strCurL.ToUpper().IndexOf("END") != -1)
                                {
                                    lastIndex--;
                                }

                                if (lastIndex == 0)
                                {
                                    break;
                                }
                            }

                            cateContext.MarcText = strMarc;
                            cateContext.HasBeenHandle = true;
                            // CateContext is a struct, so the changes above were made to a copy
                            // and must be stored back into the list, or they would be lost.
                            m_ListCateContext[i] = cateContext;

                            // A line starts at most one block. A later line with the same key
                            // replaces the earlier Name and text. Scanning goes on after the
                            // copied block.
                            break;
                        }
                    }
                }
            }
        }

        public string STCA
        {
            get { return m_strSTCA; }
            set { m_strSTCA = value; }
        }

        public string SPEC
        {
            get { return m_strSPEC; }
            set { m_strSPEC = value; }
        }

        public string CateFile
        {
            get { return m_strCateFile; }
            set { m_strCateFile = value; }
        }

        public bool Append
        {
            get { return m_append; }
            set { m_append = value; }
        }

        /// <summary>
        /// A value type, so reading an element from m_ListCateContext gives a copy.
        /// </summary>
        struct CateContext
        {
            public string MarcText;
            public string FindText;
            public string Name;
            public bool HasBeenHandle;
        }
    }
}
