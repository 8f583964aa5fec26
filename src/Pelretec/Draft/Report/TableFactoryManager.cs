/*
 * Finds every concrete ITableFactory in this assembly and in PelretecTable*.dll files under its
 * folder, creates one instance of each and keeps them in a dictionary keyed by their Name. The
 * first read of Instance creates the single manager and runs that scan. GetService looks up a
 * factory by name: it drops any "__" suffix, then tries an exact key, then the first key that
 * starts with the name. TableServices reruns the scan if the dictionary is still null, while
 * TableFactories returns it as it is. Load problems go to ErrorManager, and duplicates are also
 * written to the current document's editor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Pelretec.Draft.Report;

namespace Pelretec.Draft.Report
{
    /// <summary>
    /// 表格处理服务管理证
    /// </summary>
    public sealed class TableFactoryManager
    {
        #region 单件有关

        /// <summary>
        /// 保存该类的单件对象
        /// </summary>
        private static TableFactoryManager m_instance = null;
        /// <summary>
        /// The scan runs in the getter, so the first caller pays for loading all plug-in
        /// assemblies, and later calls return the same object with its filled dictionary.
        /// </summary>
        public static TableFactoryManager Instance
        {
            get
            {
                // This is lazy creation without locking. Plug-ins load on first access.
                if (m_instance == null)
                {                    
                    m_instance = new TableFactoryManager();
                    // Must follow construction, since the dictionary is only created inside the
                    // scan.
                    m_instance.InitializeTableService();
                }
                return m_instance;
            }
        }
        #endregion

        #region Fields
        /// <summary>
        /// 保存所有的表格实现类
        /// </summary>
        private Dictionary<string, ITableFactory> m_dicNameToTableService;
        /// <summary>
        /// 获取所有的表格处理服务
        /// </summary>
        public Dictionary<string, ITableFactory> TableFactories
        {
            get
            {
                // Returns the field without the null check that TableServices does.
                return m_dicNameToTableService;
            }
        }
        #endregion
        #region 方法

        #region Private
        /// <summary>
        /// 加载表格实现类
        /// </summary>
        private void InitializeTableService()
        {
        
            try
            {
                // Maps each lower-cased file name to the first file found with it, so a later
                // duplicate can be reported with both paths.
                Dictionary<string, FileInfo> dicTableNameToFileInfo = new Dictionary<string,FileInfo>();
                // A new dictionary is created on each scan, so a rerun drops factories registered
                // earlier.
                m_dicNameToTableService = new Dictionary<string, ITableFactory>();         
                Assembly asm = Assembly.GetExecutingAssembly();
                // The table factories are built into this assembly itself.
                InitializeTableService(asm);
                string CurrentDir = Path.GetDirectoryName(asm.Location);
                DirectoryInfo dirInfo = new DirectoryInfo(CurrentDir);
                // Every PelretecTable*.dll under the assembly's folder and its subfolders is loaded.
                // File names are compared case-insensitively, and only the first copy found is
                // used.
                FileInfo[] fileInfos = dirInfo.GetFiles("PelretecTable*.dll", SearchOption.AllDirectories);
                if (fileInfos != null)
                {
                    foreach (FileInfo fileInfo in fileInfos)
                    {
                        // Each file has its own try, so one file that won't load is reported with
                        // its path and the loop goes on with the next file.
                        try
                        {
                            string key = fileInfo.Name.ToLower();
                            if (dicTableNameToFileInfo.ContainsKey(key) == false)
                            { 
                                dicTableNameToFileInfo.Add(key, fileInfo);
                                asm = Assembly.LoadFrom(fileInfo.FullName);
                                InitializeTableService(asm);
                            }
                            else
                            {
                                // For example, the same pelretectable DLL name found in two
                                // subfolders keeps the first and reports both full paths, to
                                // ErrorManager and to the editor.
                                string strCmd = string.Format("表格定义文件'{0}'发现多个位置存在，已忽略位置2处的定义。\n位置1：{1};\n位置2：{2}。\n", key, dicTableNameToFileInfo[key].FullName, fileInfo.FullName);
                                ErrorManager.Error(strCmd);
                                Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor.WriteMessage(strCmd);
                            }
                        }
                        catch (System.Exception ex)
                        {
                            ErrorManager.Error("文件'" + fileInfo.FullName + "'命名为Pdmax表格程序集模式(PelretecTable*.dll)，但不是合法的程序集文件。\r\n信息：\r\n\t" + ex.Message);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Catches failures of the directory search itself; factories registered before the
                // failure stay in the dictionary.
                ErrorManager.Error("初始化Pdmax表格系统发生异常，信息：\r\n" + ex);
            }
        }

        /// <summary>
        /// 初始化表格服务接口
        /// </summary>
        /// <param name="asm"></param>
        private void InitializeTableService(Assembly asm)
        {
            try
            {
                // If GetTypes throws, the catch below reports it and no factory from this assembly
                // is registered.
                Type[] types = asm.GetTypes();
                Type tableFactoryInterface = typeof(ITableFactory);
                foreach (Type type in types)
                {
                    // Each concrete ITableFactory is created with its parameterless constructor.
                    // The first one registered under a name wins, and later duplicates are only
                    // reported.
                    if (type.IsAbstract || tableFactoryInterface.IsAssignableFrom(type) == false)
                        continue;
                    // CreateInstance by full name needs a public parameterless constructor; if it
                    // throws, the catch ends the loop and later types in the same assembly are
                    // skipped.
                    ITableFactory tableService = asm.CreateInstance(type.FullName) as ITableFactory;
                    if (tableService != null)
                    {
                        // The dictionary uses the default comparer, so names that differ only in
                        // case are kept as separate entries.
                        if (m_dicNameToTableService.ContainsKey(tableService.Name) == false)
                        {
                            m_dicNameToTableService.Add(tableService.Name, tableService);
                        }
                        else
                        {
                            // Duplicate names are only written to the editor, not to ErrorManager.
                            string strMsg = string.Format("Pelretec 表格系统：发现名称重复的表格'{0}'，在程序集'{1}'。\n", tableService.Name, asm.FullName);
                            Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor.WriteMessage(strMsg);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }
        #endregion

        /// <summary>
        /// 获取指定名称的表格服务
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        public ITableFactory GetService(string strName)
        {
            // A null name skips the lookup and returns null.
            ITableFactory tableService = null;
            if (strName != null)
            {
                // Anything from "__" onward is ignored. If there is no exact match, the first key
                // starting with the name is used, in dictionary order.
                int nIndex = strName.IndexOf("__");
                if (nIndex >= 0)
                {
                    // For example, "Pipe__2" becomes "Pipe" before the lookup.
                    strName = strName.Substring(0, nIndex);
                }
                // Reads through TableServices, which runs the scan first if the dictionary is
                // still null.
                TableServices.TryGetValue(strName, out tableService);
                if (tableService == null)
                {
                    foreach (KeyValuePair<string, ITableFactory> pair in TableServices)
                    {
                        // IndexOf returning 0 means the key starts with the name, so "Pipe" would
                        // match a key such as "PipeList".
                        if (pair.Key.IndexOf(strName) == 0)
                        {
                            tableService = pair.Value;
                            break;
                        }
                    }
                }
            }
            
            // Null when neither an exact key nor a prefix match was found.
            return tableService;
        }

     
        /// <summary>
        /// 获取所有的表格实现类
        /// </summary>
        public Dictionary<string, ITableFactory> TableServices
        {
            get
            {
                // Lets callers that skip Instance still get a filled dictionary.
                if(m_dicNameToTableService == null)
                {
                    InitializeTableService();
                }
                return m_dicNameToTableService;
            }
        }
        #endregion
    }
}
