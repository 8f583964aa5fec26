/*
 * Opens a project from its folder. The constructor loads the admin manager stored in Admin.mdb
 * under the project path and starts with every database that manager lists. Login checks the user
 * and picks the database group. OpenModule creates each module once: it builds the World and
 * accessor, attaches a session for each of the module's databases, and caches the module as the
 * active one.
 */
namespace Pelretec.FrameWork
{
    using Admin;
    using Pelretec;
    using System;
    using System.Collections.Generic;

    public class PelretecProject : Project
    {
        protected ProjectInfo m_ProjectInfo;

        private readonly AdminObjectManager m_adminAccessor;
        private Pelretec.Admin.User m_curUser;
        private MDB m_curMdb;

        #region 属性
        public AdminObjectManager AdminAccessor
        {
            get { return m_adminAccessor; }
        }
        public PelretecProject(ProjectInfo prjInfo)
        {
            m_ProjectInfo = prjInfo;
            /*
             * 加载管理器信息
             */
            m_adminAccessor = SerializeConfig.Load(m_ProjectInfo.Path + @"\Admin.mdb") as AdminObjectManager;
            if (m_adminAccessor == null)
            {
                throw new Exception("该工程的Admin信息丢失.");
            }
            m_curMdb = new MDB();
            // Until Login chooses a group, every database listed by the admin manager is current.
            m_curMdb.Db = m_adminAccessor.DbList;
        }
        public override Module OpenModule(string strModule)
        {
            Module module = null;
            // A module that is already open is returned as it is, without becoming the active
            // module.
            if (m_ModuleDictionary.TryGetValue(strModule, out module))
            {
                return module;
            }
            // Failures are reported as assertion errors instead of being thrown, and the caller
            // gets null when creation itself failed.
            try
            {
                module = CreateModule(strModule);

                if (module != null)
                {
                    base.LoadTransactionAssembly(strModule);
                    this.ActiveModule = module;
                    m_ModuleDictionary.Add(strModule, module);
                }
            }
            catch (Exception e)
            {
                ErrorManager.Error(e, ErrorManager.eAssert);// 模块打开失败属于要修改的问题
            }
            return module;
        }

        private Module CreateModule(string strModule)
        {
            PelretecAccessor access = new PelretecAccessor();
            // A user Id of 0 is used when nobody is logged in.
            access.CurrentUserId = (uint)((CurUser != null) ? CurUser.Id : 0);

            // Throws for an unknown module name, which OpenModule catches.
            World world = base.CreateWorld(strModule, access);
            Module module = new Module(this, strModule, world, access);

            foreach (DB db in m_curMdb.GetDbsInModule(strModule))
            {
                // Each database is attached separately, so one that fails to load is reported and
                // skipped while the others still join the module.
                try
                {
                    ProgressBarManager.AutoChangeScale(db.Id, string.Format("加载{0}模块数据库 {1} ...", 
                        Module.GetChineseName(module.Name), db.Name));

                    NHibernate.ISession session = db.GetSession();
                    // The flag is true unless the database's IncludeProjInfo value is exactly "0".
                    access.AddSession(session, db.IncludeProjInfo != "0");
                }
                catch (Exception e)
                {
                    ErrorManager.Error( db.Name + "数据库加载出错");
                    ErrorManager.Error(e);
                }
            }
            return module;
        }

        protected override void Login(LoginInfo info)
        {
            m_loginInfo = info;
            // Throws on an unknown user or a wrong password; Project.Login(info, out strMsg)
            // catches the exception and returns its message.
            m_curUser = m_adminAccessor.LoadUser(info.UserName, info.Password);

            if (m_curUser == null)
            {
                throw new Exception("用户名或者密码不正确");
            }
            // Advanced mode uses the named database group; otherwise the login is forced to the
            // design module with all listed databases.
            if (info.AdvMode)
            {
                m_curMdb = m_adminAccessor.LoadMdb(info.MdbsName);
                if (m_curMdb == null)
                {
                    throw new Exception("不存在该数据库组");
                }
            }
            else
            {
                info.ModuleName = Module.DesignModule;
                m_curMdb = new MDB();
                m_curMdb.Db = this.m_adminAccessor.DbList;
            }
        }
        #endregion

        #region 属性
        public override string Name
        {
            get
            {
                return ProjInfo.Name;
            }
        }
        public override ProjectType Type
        {
            get
            {
                return ProjectType.ePelretecType;
            }
        }
        public ProjectInfo ProjInfo
        {
            get
            {
                return m_ProjectInfo;
            }
        }
        public Pelretec.Admin.User CurUser
        {
            get
            {
                return m_curUser;
            }
        }
        public MDB CurMdb
        {
            get
            {
                return m_curMdb;
            }
        }

        public IList<DB> GetDbList(string strModule)
        {
            // Reads the admin manager's list for the module, regardless of the group chosen at
            // login.
            return m_adminAccessor.GetModuleDbs(strModule);
        }
        #endregion
    }
}
