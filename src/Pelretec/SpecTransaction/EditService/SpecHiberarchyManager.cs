/*
 * Keeps display information for spec filter questions in a sorted dictionary keyed by question
 * text, loaded once from an XML file. The singleton's constructor reads the file through
 * SpecHiberarchyInfo.Load. GetQuestionInfo returns the stored entry, or creates and stores a
 * default one for an unknown question. The finalizer writes every entry, defaults included, back
 * to the same file. Load and Save log exceptions instead of throwing, so an unreadable file leaves
 * the manager empty.
 */
using System;
using System.Collections.Generic;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.FrameWork;
using System.IO;
using System.Xml.Serialization;

namespace Pelretec.SpecTransaction.EditService
{
    public class SpecHiberarchyManager
    {
        /// <summary>
        /// Public fields, so XmlSerializer reads and writes each of them as an element.
        /// </summary>
        public class HiberarchyInfo
        {
            public string Question;
            public string DisplayName;
            public string Description;
            public bool IsDependOnRefNode;
        }

        public class SpecHiberarchyInfo
        {
            public List<HiberarchyInfo> HiberarchyInfos;

            /// <summary>
            /// Built once when the type is first used, from the application's install path.
            /// </summary>
            static readonly string CONFIG_PATH = Pelretec.FrameWork.Application.Instance().PelretecPath + "\\Config\\Default\\CataToolSpecHiberarchyInfo.xml";
            /// <summary>
            /// Returns null on any failure, such as a missing file, since FileMode.Open throws when
            /// the file is absent. The stream is disposed in both outcomes.
            /// </summary>
            public static SpecHiberarchyInfo Load()
            {
                FileStream fs = null;
                try
                {
                    fs = new FileStream(CONFIG_PATH, FileMode.Open);
                    XmlSerializer xs = new XmlSerializer(typeof(SpecHiberarchyInfo));
                    return xs.Deserialize(fs) as SpecHiberarchyInfo;
                }
                catch (System.Exception ex)
                {
                    ApplicationService.WriteMessageOfException(ex);
                    return null;
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Dispose();
                    }
                }
            }

            /// <summary>
            /// A null obj writes nothing. FileMode.Create truncates an existing file before the new
            /// content is written.
            /// </summary>
            public static void Save(SpecHiberarchyInfo obj)
            {
                FileStream fs = null;
                try
                {
                    if (obj != null)
                    {
                        fs = new FileStream(CONFIG_PATH, FileMode.Create);
                        XmlSerializer xs = new XmlSerializer(typeof(SpecHiberarchyInfo));
                        xs.Serialize(fs, obj);
                    }
                }
                catch (System.Exception ex)
                {
                    ApplicationService.WriteMessageOfException(ex);
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Dispose();
                    }
                }
            }
        }
        #region Fileds
        private static SpecHiberarchyManager ms_instance;

        private SortedDictionary<string, HiberarchyInfo> m_dicQuestionToInfo;
        #endregion
        /// <summary>
        /// The indexer assigns rather than adds, so a later entry with the same Question replaces
        /// an earlier one instead of throwing.
        /// </summary>
        private SpecHiberarchyManager()
        {
            m_dicQuestionToInfo = new SortedDictionary<string, HiberarchyInfo>();

            SpecHiberarchyInfo obj = SpecHiberarchyInfo.Load();

            if (obj != null && obj.HiberarchyInfos != null)
            {
                foreach (HiberarchyInfo h in obj.HiberarchyInfos)
			    {
                    m_dicQuestionToInfo[h.Question] = h;
			    }                
            }
        }

        /// <summary>
        /// Writes the entries in sorted key order, so the saved file is ordered by Question. Any
        /// failure here is swallowed.
        /// </summary>
        ~SpecHiberarchyManager()
        {
            try
            {
                SpecHiberarchyInfo obj = new SpecHiberarchyInfo();
                obj.HiberarchyInfos = new List<HiberarchyInfo>();
                foreach (HiberarchyInfo h in m_dicQuestionToInfo.Values)
                {
                    obj.HiberarchyInfos.Add(h);
                }
                SpecHiberarchyInfo.Save(obj);                
            }
            catch (System.Exception)
            {
                
            }
        }

        #region Properties
        /// <summary>
        /// Created on first access, which is also when the XML file is read.
        /// </summary>
        public static SpecHiberarchyManager Instance
        {
            get
            {
                if (ms_instance == null)
                {
                    ms_instance = new SpecHiberarchyManager();
                }

                return ms_instance;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// A null question yields null. An unknown question gets a default whose DisplayName equals
        /// the question and IsDependOnRefNode is true. That default is stored, so later calls
        /// return the same object and the finalizer saves it.
        /// </summary>
        public HiberarchyInfo GetQuestionInfo(string strQ)
        {
            try
            {
                if (strQ != null)
                {
                    HiberarchyInfo info = null;
                    m_dicQuestionToInfo.TryGetValue(strQ, out info);

                    if (info == null)
                    {
                        info = new HiberarchyInfo();
                        info.DisplayName = info.Question = strQ;
                        info.Description = "等级筛选条件";
                        info.IsDependOnRefNode = true;

                        m_dicQuestionToInfo.Add(strQ, info);
                    }
                    return info;
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
            return null;
        }


        /// <summary>
        /// Falls back to the raw question text only when no info is returned, that is, for null or
        /// after a logged exception.
        /// </summary>
        public string GetQustionDisplayName(string strQ)
        {
            HiberarchyInfo info = GetQuestionInfo(strQ);

            if (info == null)
            {
                return strQ;
            }
            return info.DisplayName;
        }
        #endregion
    }
}
