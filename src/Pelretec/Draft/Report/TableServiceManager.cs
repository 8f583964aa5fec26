/*
 * Finds TableService subclasses in this assembly and in matching plug-in assemblies, creates one
 * instance of each and serves them by name. The first read of Instance builds the single manager
 * and fills its name-to-service dictionary. GetService resolves a name by exact match after
 * cutting off any part from a double underscore, and otherwise takes the first key that starts
 * with that name. A plug-in file that fails to load is logged through ErrorManager and skipped,
 * and duplicates are also written to the current document's editor.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using Pelretec.Draft;
using ADF=Pelretec.FrameWork.Application;
using SPEC=Pelretec.Draft.Specification;
using Pelretec.Draft.Specification;
using SYMB=Pelretec.Draft.Symbol;

namespace Pelretec.Draft.Report
{
    /// <summary>
    /// Process-wide registry of TableService plug-ins, keyed by TableService.Name and filled once
    /// from PelretecTable*.dll files found beside this assembly.
    /// </summary>
    public sealed  class TableServiceManager
    {
        #region 单例

        private static TableServiceManager m_instance; 
        private Dictionary<string,TableService> m_dicNameToTableService ;

        public static TableServiceManager Instance
        {
            get
            {
                // The manager and its dictionary are built together on the first read, so callers
                // reach the manager only after its services are registered.
                if (m_instance == null)
                {
                    m_instance = new TableServiceManager();
                    m_instance.InitializeTableService();
                }
                return m_instance;
            }
        }

        private TableServiceManager()
        {
        }
        #endregion


        #region 公共接口
        /// <summary>
        /// 搜索程序所在路径的所有Table*.Dll程序集。
        /// </summary>
        private void InitializeTableService()
        {
            try
            {
                Dictionary<string, FileInfo> dicNameToAddress = new Dictionary<string, FileInfo>();
                m_dicNameToTableService = new Dictionary<string, TableService>();
                Assembly assembly = Assembly.GetExecutingAssembly();
                // The table services are built into this assembly itself.
                InitializeTableService(assembly);
                // Plug-ins are searched in this assembly's folder and all of its subfolders.
                string strLocation = System.IO.Path.GetDirectoryName(assembly.Location);
                DirectoryInfo dirInfo = new DirectoryInfo(strLocation);
                FileInfo[] aryFileInfo = dirInfo.GetFiles("PelretecTable*.dll", SearchOption.AllDirectories);
                if (aryFileInfo != null)
                {
                    foreach (FileInfo fileInfo in aryFileInfo)
                    {
                        try
                        {
                            // File names are compared in lower case, so same-named plug-in files
                            // in different folders load only once. The first one found wins, and
                            // the other is reported.
                            string strName = fileInfo.Name.ToLower();
                            if (!dicNameToAddress.ContainsKey(strName))
                            {
                                dicNameToAddress.Add(strName, fileInfo);
                                assembly = Assembly.LoadFrom(fileInfo.FullName);
                                InitializeTableService(assembly);
                            }
                            else
                            {
                                string strMsg = string.Format("表格定义文件'{0}'发现多个位置存在，已忽略位置2处的定义。\n位置1：{1};\n位置2：{2}。\n", strName,
                                    dicNameToAddress[strName].FullName, fileInfo.FullName);
                                ErrorManager.Error(strMsg);

                                ADF.DocumentManager.CurrentDocument.Editor.WriteMessage(strMsg);
                            }
                        }
                        catch (Exception exc)
                        {
                            ErrorManager.Error("文件'" + fileInfo.FullName + "'命名为Pdmax表格程序集模式(PelretecTable*.dll)，但不是合法的程序集文件。\r\n信息：\r\n\t" + exc.Message);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                ErrorManager.Error("初始化Pdmax表格系统发生异常，信息：\r\n" + exc);
            } //end try 
        }

        /// <summary>
        /// 通过一个程序集初始化TableService。
        /// </summary>
        private void InitializeTableService(Assembly assembly)
        {
            try
            {
                Type[] aryTypes = assembly.GetTypes();

                // 表格服务的基类型。
                Type typeTableService = typeof(TableService);

                foreach (Type type in aryTypes)
                {
                    // Only public, concrete subclasses are created, each through CreateInstance by
                    // full name; an exception while creating one is logged and ends the scan of
                    // that assembly.
                    if (type.IsVisible
                        && !type.IsAbstract
                        && type.IsSubclassOf(typeTableService))
                    {
                        TableService table= assembly.CreateInstance(type.FullName) as TableService;
                        if (table != null)
                        {
                            // The first service registered under a Name is kept. This assembly is
                            // scanned before any plug-in, so its services win over same-named
                            // plug-in services.
                            if (!m_dicNameToTableService.ContainsKey(table.Name))
                            {
                                m_dicNameToTableService.Add(table.Name, table);
                            }
                            else
                            {
                                string strMsg = string.Format("Pelretec 表格系统：发现名称重复的表格'{0}'，在程序集'{1}'。\n", table.Name, assembly.FullName);
                                ADF.DocumentManager.CurrentDocument.Editor.WriteMessage(strMsg);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                ErrorManager.Error(exc);
            }
        }

        public TableService GetService(string strName)
        {
            TableService service = null;
            if (strName != null)
            {
                // Everything from the first "__" on is dropped, so "Pipe__2" is looked up as
                // "Pipe".
                int nPos = strName.IndexOf("__");
                if (nPos >= 0)  //剔除扩展定义
                {
                    strName = strName.Substring(0, nPos);
                }
                m_dicNameToTableService.TryGetValue(strName, out service);

                if (service == null)
                {
                    // The fallback returns the first key, in dictionary enumeration order, that
                    // starts with the name; an empty name matches any key, and a null name returns
                    // null.
                    foreach (KeyValuePair<string, TableService> pair in m_dicNameToTableService)
                    {
                        if (pair.Key.IndexOf(strName) == 0)
                        {
                            service = pair.Value;
                            break;
                        }
                    }
                }
            }
            return service;
        }

        public Dictionary<string, TableService> TableServices
        {
            get
            {
                // Fills the dictionary on demand if it has not been created yet.
                if (m_dicNameToTableService == null)
                {
                    InitializeTableService();
                }
                return m_dicNameToTableService;
            }
        }
        #endregion
    }
}
