/*
 * Base for an opened project: it keeps opened modules in a dictionary keyed by name, tracks the
 * active module and handles login once. Subclasses supply OpenModule and Login. The base creates
 * the World and loads assemblies for each known module name, and it looks nodes up across modules
 * by Id or by name. It also builds an index of UDA definitions from the lexicon module's tree.
 * Close closes every module and empties the cache, so later lookups open modules again.
 */
namespace Pelretec.FrameWork
{
    using Pelretec;
    using Pelretec.Admin;
    using Pelretec.FrameWork.NodeChangeEvent;
    using Pelretec.Uda.UdaDomain;
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    public abstract class Project
    {
        /// <summary>
        /// Node-change event object, created with the project and never replaced.
        /// </summary>
        public readonly NodeChangedEvent ChangedEvent = new NodeChangedEvent();
        /// <summary>
        /// Opened modules keyed by name: subclasses add to it in OpenModule, and Close empties it.
        /// </summary>
        protected Dictionary<string, Module> m_ModuleDictionary = new Dictionary<string, Module>();
        private Module m_ActiveModule;
        private IProjectWindow m_iMainForm;
        protected ProjectType m_eType;
        /// <summary>
        /// Set after the first successful login, so later calls of Login(info, out strMsg) skip the
        /// subclass check.
        /// </summary>
        protected bool m_bIsInit = false;
        protected LoginInfo m_loginInfo;


        #region 抽象方法
        /// <summary>
        /// 打开模块
        /// </summary>
        /// <param name="strModule"></param>
        /// <returns>失败返回null</returns>
        public abstract Module OpenModule(string strModule);
        protected abstract void Login(LoginInfo info);
        public abstract string Name
        {
            get;
        }
        public abstract ProjectType Type
        {
            get;
        }
        #endregion

        public Module ActiveModule
        {
            get
            {
                return this.m_ActiveModule;
            }
            set
            {
                this.m_ActiveModule = value;
            }
        }
        public bool IsModuleOpened(string strModuleName)
        {
            return m_ModuleDictionary.ContainsKey(strModuleName);     
        }
        public bool IsModuleOpened()
        {
            return m_ModuleDictionary.Count > 0;
        }

        /// <summary>
        /// 创建世界
        /// </summary>
        /// <param name="strModule"></param>
        /// <param name="access"></param>
        /// <returns></returns>
        protected World CreateWorld(string strModule, PersistAccessor access)
        {
            // Accepts exactly the four module names; any other name throws.
            if (strModule == Module.CataModule)
            {
                return new CATAWorld(access);
            }
            else if (strModule == Module.DesignModule)
            {
                return new DESIWorld(access);
            }
            else if (strModule == Module.LexiconModule)
            {
                return new LexiconWorld(access);
            }
            else if (strModule == Module.DraftModule)
            {
                return new DraftWorld(access);
            }

            throw new Exception(string.Format("未知模块名{0}", strModule));
        }

        /// <summary>
        /// 加载模块对应的程序集
        /// </summary>
        /// <param name="strModuleName"></param>
        protected virtual void LoadTransactionAssembly(string strModuleName)
        {
            try
            {
                // The design and catalog modules load assemblies; the lexicon and draft modules
                // load none.
                if (strModuleName == Module.DesignModule)
                {
                    Assembly.LoadFrom(typeof(Application).Assembly.Location);
                    Assembly.LoadFrom(typeof(Application).Assembly.Location);
                    Assembly.LoadFrom(typeof(Application).Assembly.Location);
                    Assembly.LoadFrom(typeof(Application).Assembly.Location);
                    Assembly.LoadFrom(typeof(Application).Assembly.Location);
                    Assembly.LoadFrom(typeof(Application).Assembly.Location);
                    Assembly.LoadFrom(typeof(Application).Assembly.Location);
                }
                else if (strModuleName == Module.CataModule)
                {
                    Assembly.LoadFrom(typeof(Application).Assembly.Location);
                    Assembly.LoadFrom(typeof(Application).Assembly.Location);
                }
                else if (strModuleName == Module.LexiconModule)
                {
                }
                else if (strModuleName == Module.DraftModule)
                {
                }
                else
                {
                    // An unknown name throws inside the try, so it is reported as an assertion
                    // error rather than passed to the caller.
                    throw new Exception("Project::LoadTransactionAssembly(...) 打开模块失败～！，未知的模块名称：" + strModuleName);
                }

            }
            catch (Exception e)
            {
                ErrorManager.Error(e, ErrorManager.eAssert);
            }
        }

        public virtual void Close()
        {
            // Each module is closed before the dictionary is emptied; m_bIsInit and the active
            // module are left as they were.
            foreach (Module module in m_ModuleDictionary.Values)
            {
                module.Close();
            }
            m_ModuleDictionary.Clear();

        }
        public bool Login( LoginInfo info,out string strMsg)
        {
            try
            {
                // Credentials are checked only on the first call; once initialized, any later call
                // succeeds with "Ok." without checking info.
                if (!m_bIsInit)
                {
                    Login(info);
                }
                strMsg = "Ok.";
                m_bIsInit = true;

                // The project becomes the application's active project only after success.
                Application.Instance().ActiveProject = this;
                return true;
            }
            catch (Exception e)
            {
                // Exceptions from the subclass login are reported, and the method returns false
                // with the exception's message in strMsg.
                ErrorManager.Error(e);
                strMsg = e.Message;                
            }
            return false;
        }

        public bool IsInit
        {
            get
            {
                return m_bIsInit;
            }
        }

        public bool IsNodeObjectExist(NodeObject node)
        {
            // World instances count as existing without a lookup. Other nodes are searched by Id
            // in the hash cache of each opened module's accessor, so nodes of unopened modules are
            // reported missing.
            if (node == null) return false;
            if (node is World) return true;
          
            foreach (Module module in m_ModuleDictionary.Values)
            {
                PersistAccessor access = module.Accessor;
                if (access != null)
                {
                    if (access.HashCache.ContainsKey(node.Id))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public NodeObject Get(ObjectId id)
        {
            // Opens each module in this order as a side effect and returns the first match, so an
            // Id found in the design module is returned before any later module is searched.
            string[] vModule = new string[] { Module.DesignModule, Module.CataModule, Module.DraftModule, Module.LexiconModule };
            foreach (string strModule in vModule)
            {
                Module module = this.OpenModule(strModule);
                if (module != null)
                {
                    NodeObject node = module.Accessor.Get(id);
                    if (node != null)
                    {
                        return node;
                    }
                }
            }
            return null;
        }
        public NodeObject Get(string strName)
        {
            // Lookup by name searches the draft module first, an order different from lookup by
            // Id.
            string[] vModule = new string[] { Module.DraftModule, Module.DesignModule, Module.CataModule, Module.LexiconModule };
            foreach (string strModule in vModule)
            {
                Module module = this.OpenModule(strModule);
                if (module != null)
                {
                    NodeObject node = module.Accessor.Get(strName);
                    if (node != null)
                    {
                        return node;
                    }
                }
            }
            return null;
        }
       
        public IProjectWindow MainForm
        {
            get    
            {
                // Created on first access by reflection from a type name in the Application
                // assembly, then reused.
                if (m_iMainForm == null)
                {
                    string strAppPath = Application.Instance().ApplicatinPath;
                    Assembly assemble = typeof(Application).Assembly;
                    Type type = assemble.GetType("Pelretec.CommandUI.ProjectWindowUI");
                    m_iMainForm = Activator.CreateInstance(type) as IProjectWindow;
                }
                return m_iMainForm;
            }
        }

        public override string ToString()
        {
            // The label is chosen by m_eType and followed by the project name.
            return string.Format("{0}{1}", 
                (m_eType == (ProjectType.ePdmsType)) ? "Pdms工程" : "Pdmax工程", 
                 Name);
        }

        /// <summary>
        /// Built on first use by GetUdaInfo and kept until InitUdaMap is called again.
        /// </summary>
        private Dictionary<string, IList<UdaElement>> m_Udamap;
        public IList<UdaElement> GetUdaInfo(string strType)
        {
            // Returns null until the lexicon module has been opened; this method does not open it.
            if (!m_ModuleDictionary.ContainsKey(Module.LexiconModule))
            {
                return null;
            }
            if (m_Udamap == null)
            {
                InitUdaMap();
            }
            // Null is also returned for a type that has no UDA.
            if (m_Udamap.ContainsKey(strType))
            {
                return m_Udamap[strType];
            }
            return null;
        }

        public void InitUdaMap()
        {
            // Requires the lexicon module to be open, because the dictionary indexer throws
            // otherwise.
            Module module = m_ModuleDictionary[Module.LexiconModule];       
            m_Udamap = new Dictionary<string, IList<UdaElement>>();
            World world = module.Root as World;
            IList<ObjectId> idlist = new List<ObjectId>();
            foreach (NodeObject node in world.SubObjects)
            {
                idlist.Add(node.Id);
            }
            // The Ids of the world's direct children are passed to the accessor's GetTree before
            // the tree is walked.
            module.Accessor.GetTree(idlist);
            HandleUda(world, m_Udamap);
        }

        private void AddUda(UdaElement uda, string strType,Dictionary<string, IList<UdaElement>> map)
        {
            // A null type name is ignored; the same UDA can be added under several types, once per
            // entry returned for it.
            if (strType != null)
            {
                IList<UdaElement> list = null;
                if (map.ContainsKey(strType))
                {
                    list = map[strType];
                }
                else
                {
                    list = new List<UdaElement>();
                    map.Add(strType, list);
                }
                list.Add(uda);
            }
        }

        private void HandleUda(NodeObject node, Dictionary<string, IList<UdaElement>> map)
        {
            // A UdaElement is indexed under each type it lists and its children are not visited;
            // any other node is searched recursively.
            if (node is UdaElement)
            {
                UdaElement element = node as UdaElement;
                foreach (string strType in element.GetEleList())
                {
                    AddUda(node as UdaElement, strType, map);
                }
            }
            else
            {
                foreach (NodeObject obj in node.SubObjects)
                {
                    HandleUda(obj, map);
                }
            }
        }

    }
}
