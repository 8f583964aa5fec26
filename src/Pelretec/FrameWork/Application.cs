/*
 * A single shared Application object, created on first call to Instance(), takes the folder of its
 * own assembly as the program path and that folder's parent as the Pelretec root. On construction
 * it also loads an icon, reads the file version and hooks AssemblyResolve so that assemblies
 * already loaded are returned. Opened projects are cached in a dictionary keyed by upper-cased
 * name plus project type. On a cache miss OpenProject builds the project, either from the list
 * read out of ProjectManager.mdb under the root or, for the PDMS type, from a type loaded out of
 * PdmsDars.dll in the program folder. CloseProject clears the project's clipboard through a
 * message, closes it, drops it from the cache and raises ProjectClosed. The global config, the CAD
 * main window and the document manager are static values that are fetched once and then kept.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using Pelretec.Msg;
using Pelretec.Graphics.GeometricModel;
using Pelretec.FrameWork.Config;
using Pelretec.Licence;

namespace Pelretec.FrameWork
{
    // PELRETEC app
    public class Application
    {
        /////////////////////////////////////Application FilenPath, fileInfo /////////////////////////////////////////////////////////
        private static GlobalConfig m_config;
        /// <summary>
        /// Set by the constructor to the folder holding this assembly, with no trailing backslash.
        /// It stays "" if that folder has no parent.
        /// </summary>
        private string m_strAppPath = "";//绝对路径
        /// <summary>
        /// The constructor sets this to the parent of the program folder. Paths built on it, such
        /// as the project database, the icon and PathConvert's "$" paths, become rooted at "\" if
        /// it is still "".
        /// </summary>
        private string m_strPelretecPath = "";//绝对路径

        #region 构造/析构 释放
        /// <summary>
        /// 当前程序所在的绝对路径 D:\Pelretec\Program
        /// </summary>
        public string ApplicatinPath
        {
            set { m_strAppPath = value; }
            get { return m_strAppPath; }
        }
        /// <summary>
        /// D:\Pelretec
        /// </summary>
        public string PelretecPath
        {
            // Changing this after the project list has been loaded does not reload it, because
            // QueryPelretecProjectInfo keeps the ProjectManager it first loaded.
            set { m_strPelretecPath = value; }
            get { return m_strPelretecPath; }
        }
        /// <summary>
        /// Config xml文件中配置全局参数
        /// </summary>
        public static GlobalConfig Config
        {
            get
            {
                // The config is loaded from XML once and kept in the static field, so every later
                // call returns the same object.
                if (m_config == null)
                {
                    m_config = SerializeConfig.LoadXml(typeof(GlobalConfig)) as GlobalConfig;
                }
                // If the XML load gives nothing, or gives an object of another type (the as cast
                // yields null), a default GlobalConfig is used, so Config never returns null.
                if (m_config == null)
                {
                    m_config = new GlobalConfig();
                }
                return m_config;
            }
        }
        #endregion
        #region 查询项目信息
        /// <summary>
        /// 根据项目类型设置ProjectInfo list
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public IList<ProjectInfo> QueryProjectInfo(ProjectType type)
        {
            // Any type other than the two handled returns null rather than an empty list, so
            // callers passing other types must check for null.
            switch (type)
            {
                case ProjectType.ePelretecType:
                    return QueryPelretecProjectInfo();
                case ProjectType.ePdmsType:
                    return QueryPdmsProjectInfo();
                default:
                    return null;
            }
        }
        /// <summary>
        /// PDMS 项目类型
        /// </summary>
        /// <returns></returns>
        private IList<ProjectInfo> QueryPdmsProjectInfo()
        {
            // PDMS projects are not listed here; the result is always an empty list.
            return new List<ProjectInfo>();
        }
        public ProjectManager PrjManager
        {
            get
            {
                // Null until QueryPelretecProjectInfo has loaded ProjectManager.mdb successfully.
                return m_prjManager;
            }
        }
        /// <summary>
        /// PELRETEC 项目类型 读取XML文件 项目设置
        /// </summary>
        /// <returns></returns>
        private IList<ProjectInfo> QueryPelretecProjectInfo()
        {
            // The loaded manager is kept, so after one successful load the file is not read again.
            // While loading yields null, each call tries again and returns an empty list.
            if (m_prjManager == null)
            {
                // Built from PelretecPath, so it is only correct after the constructor has resolved
                // the install folder.
                string path = m_strPelretecPath + @"\Project\ProjectManager.mdb";
                m_prjManager = SerializeConfig.Load(path) as ProjectManager;
            }
            if (m_prjManager == null)
            {
                return new List<ProjectInfo>();
            }
            return m_prjManager.PrjList;
        }

        #endregion
        //////////////////////////////////////Project///////////////////////////////////////////////////////////
        #region 打开/关闭
        //项目id类。
        private class ProjectId
        {
            /// <summary>
            /// Stored upper-cased, so the cache key ignores case: "plant1" and "PLANT1" map to the
            /// same entry.
            /// </summary>
            private string m_strName;
            //项目类型PDMAX_type, ePdmsType,
            private ProjectType m_type;

            public ProjectId(string strName, ProjectType type)
            {
                // ToUpper throws on a null name, so every public method that builds a ProjectId
                // needs a non-null name. The Name setter, by contrast, accepts null.
                m_strName = strName.ToUpper();
                m_type = type;
            }
            public string Name
            {
                set { m_strName = value == null ? null : value.ToUpper(); }
                get { return m_strName; }
            }
            public ProjectType Type
            {
                set { m_type = value; }
                get { return m_type; }
            }
            public String Id
            {
                // Dictionary key for an opened project, for example name "PLANT1" with type
                // ePelretecType gives "PLANT1-ePelretecType".
                get { return String.Format("{0}-{1}", m_strName, m_type); }
            }
        }

        private ProjectManager m_prjManager;
        private Dictionary<string, Project> m_ProjectDictionary = new Dictionary<string, Project>();

        /// <summary>
        /// 判断工程是否打开
        /// </summary>
        /// <param name="strName">项目名 Model名</param>
        /// <param name="eType">项目类型</param>
        /// <returns></returns>
        public bool IsProjectOpened(string strName, ProjectType eType)
        {
            ProjectId id = new ProjectId(strName, eType);
            Project prj = null;
            return m_ProjectDictionary.TryGetValue(id.Id, out prj);
        }

        /// <summary>
        /// 打开项目或创建项目
        /// 根据项目名和类型
        /// </summary>
        /// <param name="logInfo">项目Id 名+类型LoginInfo</param>
        /// <returns>Project</returns>
        public Project OpenProject(LoginInfo logInfo)
        {
            ProjectId id = new ProjectId(logInfo.ProjectName, logInfo.ProjectType);
            Project prj = null;
            // On a hit, the cached Project instance is returned and CreateProject is not called.
            if (!m_ProjectDictionary.TryGetValue(id.Id, out prj))
            {
                // CreateProject catches its own exceptions and returns null when it fails.
                prj = this.CreateProject(logInfo);
                // If CreateProject returns null, nothing is stored under this key, so later opens
                // of the same project try again.
                if (prj != null)
                {
                    m_ProjectDictionary.Add(id.Id, prj);
                }
            }
            return prj;
        }
        /// <summary>
        /// 根据项目名和类型打开项目
        /// </summary>
        /// <param name="strPrjName"></param>
        /// <param name="prjType"></param>
        /// <returns></returns>
        public Project OpenProject(string strPrjName, ProjectType prjType)
        {
            // Only name and type are filled in; those are the only LoginInfo fields CreateProject
            // reads for either project type.
            LoginInfo info = new LoginInfo();
            info.ProjectName = strPrjName;
            info.ProjectType = prjType;
            return this.OpenProject(info);
        }
        /// <summary>
        /// 关闭工程
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="type"></param>
        public void CloseProject(string strName, ProjectType type)
        {
            ProjectId id = new ProjectId(strName, type);
            Project prj = null;
            if (m_ProjectDictionary.TryGetValue(id.Id, out prj))
            {
                // The project's clipboard is cleared through the message system, and only then is
                // the project closed and removed from the cache.
                new Pelretec.Msg.Message(PelretecEnum.COMMON, PelretecEnum.eClearPrjClipboard)
                    .AddParam(prj).Invoke();
                prj.Close();
                m_ProjectDictionary.Remove(id.Id);
            }
            // The event is raised even when no project with this name and type was open.
            if (this.ProjectClosed != null)
            {
                this.ProjectClosed(this, new EventArgs());
            }

            // The field is cleared directly, so ActiveProjectChanged is not raised. When nothing
            // was found, prj is null here and only an already-null field is reset.
            if (m_curActivePrject == prj)
            {
                m_curActivePrject = null;
            }
        }
        /// <summary>
        /// 删除工程
        /// </summary>
        /// <param name="strName">工程名</param>
        public void DeleteProject(string strName)
        {
            // Only the ePelretecType cache entry is dropped; the project is not closed and no
            // event is raised.
            ProjectId id = new ProjectId(strName, ProjectType.ePelretecType);
            m_ProjectDictionary.Remove(id.Id);
        }
        /// <summary>
        ///  LoginInfo 加载项目
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private Project CreateProject(LoginInfo info)
        {
            Project prj = null;
            try
            {
                switch (info.ProjectType)
                {
                    case ProjectType.ePelretecType:
                        prj = CreatePelretecProject(info);
                        break;
                    case ProjectType.ePdmsType:
                        // The PDMS project is built by reflection: the assembly is loaded from the
                        // program folder and its PdmsProject type is created through a
                        // parameterless constructor.
                        string file = this.ApplicatinPath + @"\PdmsDars.dll";
                        Assembly ass = Assembly.LoadFrom(file);
                        Type t = ass.GetType("Pelretec.PdmsDars.PdmsProject");
                        // If the type is not in the assembly, GetType returns null and
                        // CreateInstance throws. The catch below then reports the error and null
                        // is returned.
                        prj = Activator.CreateInstance(t) as Project;
                        break;
                    default:
                        prj = null;
                        break;
                }
            }
            catch (Exception e)
            {
                // Errors are reported, not rethrown, so OpenProject gets null and caches nothing.
                ErrorManager.Error(e);
            }
            return prj;
        }
        /// <summary>
        /// Pdmax项目info 查创建项目
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private Project CreatePelretecProject(LoginInfo info)
        {
            // Names are compared exactly and case-sensitively, unlike the upper-cased cache key,
            // and the first match wins.
            IList<ProjectInfo> lst = QueryProjectInfo(ProjectType.ePelretecType);
            foreach (ProjectInfo prjInfo in lst)
            {
                if (prjInfo.Name == info.ProjectName)
                {
                    return new PelretecProject(prjInfo);
                }
            }
            // Null when no listed project has the requested name.
            return null;
        }
        /// <summary>
        /// 项目关闭事件
        /// </summary>
        public event EventHandler ProjectClosed;
        #endregion
        /// <summary>
        /// 程序域的AssemblyResolve 从已加载的程序集中查找
        /// </summary>
        /// <param name="sender">AppDomain</param>
        /// <param name="args">args.Name AssmblyQualifyName</param>
        /// <returns>Assembly</returns>
        protected static Assembly Init_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            System.AppDomain domain = (AppDomain)sender;
            Assembly[] assList = domain.GetAssemblies();
            // Only an exact full-name match is returned (name, version, culture and key). A
            // request for another version of a loaded assembly still gets null.
            foreach (Assembly ass in assList)
            {
                if (ass.FullName == args.Name)
                {
                    return ass;
                }
            }
            return null;
        }

        /// <summary>
        /// 初始化application 程序域的AssemblyResolve Version 参数
        /// applicatinPath PelretecPath icon for info
        /// </summary>
        private Application()
        {
            Assembly assembly = this.GetType().Assembly;
            FileInfo info = new FileInfo(assembly.Location);
            // Needs a parent folder: the program folder's parent is taken as the Pelretec root, for
            // example D:\Pelretec\Program gives D:\Pelretec.
            if (info != null && info.Directory.Parent != null)
            {
                // TrimEnd removes trailing backslashes, so callers can append parts that start
                // with "\".
                this.m_strAppPath = info.Directory.FullName.TrimEnd('\\');
                this.m_strPelretecPath = info.Directory.Parent.FullName.TrimEnd('\\');
            }
            // Icon is static, so only the first Application loads it. A missing or unreadable file
            // is ignored and Icon stays null.
            if (Application.Icon == null)
            {
                try
                {
                    Application.Icon = new Icon(m_strPelretecPath + @"\Config\Icon\base.ico");
                }
                catch
                {
                }
            }
            // The version string comes from the file version resource of this assembly's file.
            Version = FileVersionInfo.GetVersionInfo(assembly.Location).FileVersion;
            // Only Instance() calls this constructor, and it does so once, so the handler is
            // registered a single time.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(Init_AssemblyResolve);
        }
        #region 激活状态改变 清空
        /// <summary>
        /// 项目改变事件
        /// </summary>
        public event EventHandler ActiveProjectChanged;

        private Project m_curActivePrject;
        private static Application m_theApp = null;
        /// <summary>
        /// 获取标准应用程序的惟一实例
        /// </summary>
        /// <returns></returns>
        public static Application Instance()
        {
            // The object is created on the first call, and every later call returns the same
            // object.
            if (m_theApp == null)
            {
                m_theApp = new Application();
            }
            return m_theApp;
        }

        private static IWin32Window ms_iwndCadMain = null;

        /// <summary>
        /// CAD main window 句柄 call
        /// </summary>
        public static System.Windows.Forms.IWin32Window CadMainWnd
        {
            get
            {
                if (ms_iwndCadMain == null)
                {
                    // The window is requested through the message system on first access and kept.
                    // If the reply holds null, it is requested again on the next access.
                    ms_iwndCadMain = Pelretec.Msg.Message.Invoke("GetAutoCADMainWindow").Returns[0] as IWin32Window;
                }
                return ms_iwndCadMain;
            }
        }

        /// <summary>
        /// 获取活动项目
        /// </summary>
        public Project ActiveProject
        {
            set
            {
                try
                {
                    // Projects are compared by reference. The field is updated even when the event
                    // is then skipped.
                    Boolean bChanged = !(m_curActivePrject == value);
                    m_curActivePrject = value;
                    // The event is skipped when there is no handler, when the value is unchanged,
                    // or when the new project is not yet initialised. Setting null to replace a
                    // project does raise it.
                    if (this.ActiveProjectChanged == null || !bChanged
                        || (value != null && value.IsInit == false))
                    {
                        return;
                    }
                    //触发ActiveProjectChanged事件
                    this.ActiveProjectChanged(value, null);
                }
                catch (Exception e)
                {
                    // Exceptions from handlers are reported and swallowed; the field already holds
                    // the new value.
                    ErrorManager.Error(e);
                }
            }
            get
            {
                return m_curActivePrject;
            }
        }
        /// <summary>
        /// 获取活动对象 tabpage中的treeitem.tag
        /// </summary>
        public NodeObject ActiveObject
        {
            set
            {
                // Setting walks upward from the object to its module and then to that module's
                // owning project, marking each one active. It finishes through ActiveProject so
                // that ActiveProjectChanged can fire. A null value throws here.
                Module module = value.GetModule();
                module.ActiveObject = value;
                Project prj = module.Owner;
                prj.ActiveModule = module;
                ActiveProject = prj;
            }
            get
            {
                // Yields null when there is no active project or the active project has no active
                // module.
                if (m_curActivePrject != null && m_curActivePrject.ActiveModule != null)
                    return m_curActivePrject.ActiveModule.ActiveObject;
                return null;
            }
        }
        #endregion
        //////////////////////////////////////DocumentManager///////////////////////////////////////////////////////////
        private static AbstractGrDocumentManager m_DocumentManager = null;
        public static AbstractGrDocumentManager DocumentManager
        {
            get
            {
                if (m_DocumentManager == null)
                {
                    // The manager is requested through a message. If no handler returns a value,
                    // the field stays null and the next access asks again.
                    Pelretec.Msg.Message msg = new Pelretec.Msg.Message("GetDocumentManager");
                    msg.Invoke();
                    if (msg.Returns.Count == 0)
                    {
                        m_DocumentManager = null;
                    }
                    else
                    {
                        // A returned object of another type becomes null through the as cast.
                        m_DocumentManager = msg.Returns[0] as Pelretec.Graphics.GeometricModel.AbstractGrDocumentManager;
                    }
                }
                return m_DocumentManager;
            }
        }
        //////////////////////////////////////public member///////////////////////////////////////////////////////////
        /**
         * 图标
         */
        public static Icon Icon;
        /**
         * 版本
         * 
         */
        public readonly string Version;
    }
}
