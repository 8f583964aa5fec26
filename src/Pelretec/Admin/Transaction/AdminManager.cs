using System;
using System.IO;
using System.Reflection;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Tool.hbm2ddl;
using Pelretec.FrameWork;
using Application = Pelretec.FrameWork.Application;

namespace Pelretec.Admin.Transaction
{
    /// <summary>
    /// 管理模块: the project and user that the admin form works on (those of the saved login),
    /// and the changes to the project's Admin.mdb and database files.
    /// </summary>
    public class AdminManager
    {
        private static AdminManager ms_instance = new AdminManager();
        private PelretecProject m_curPrj;
        private User m_curUser;

        public static AdminManager Instance
        {
            get { return ms_instance; }
        }

        public PelretecProject CurrentPrj
        {
            get { return m_curPrj; }
        }

        public User CurrentUser
        {
            get { return m_curUser; }
        }

        /// <summary>
        /// Opens the project of the saved login (config\LoginInfo.xml) and logs its user in;
        /// throws with the reason when either fails.
        /// </summary>
        public void OpenCurrentProject()
        {
            LoginInfo info = SerializeConfig.LoadXml(typeof(LoginInfo)) as LoginInfo;
            PelretecProject project = Application.Instance().OpenProject(info) as PelretecProject;
            if (project == null)
            {
                throw new Exception("无法打开项目" + info.ProjectName + "请检查该项目是否存在！");
            }
            string strFailReason;
            if (!project.Login(info, out strFailReason))
            {
                throw new Exception("项目" + info.ProjectName + "登陆不成功,错误原因为：" + strFailReason);
            }
            m_curPrj = project;
            m_curUser = project.CurUser;
        }

        /// <summary>
        /// Closes the project, so that the next opening reads the saved changes.
        /// </summary>
        public void CloseCurrentProject()
        {
            if (m_curPrj != null)
            {
                Application.Instance().CloseProject(m_curPrj.Name, m_curPrj.Type);
            }
            m_curPrj = null;
            m_curUser = null;
        }

        /// <summary>
        /// 保存 the project's admin data to its Admin.mdb.
        /// </summary>
        public void Update()
        {
            if (!m_curPrj.AdminAccessor.Save())
            {
                throw new Exception("管理信息保存失败");
            }
        }

        /// <summary>
        /// Takes the database out of the project (and out of its groups and teams). A database of
        /// this project also loses its file; a referenced one stays in its own project.
        /// </summary>
        public void DeleteDb(DB db)
        {
            AdminObjectManager admin = m_curPrj.AdminAccessor;
            string strFile = db.IncludeProjInfo == "0" ? PathConvert.GetFullpath(db.GetDbPathName()) : null;
            admin.DbList.Remove(db);
            foreach (MDB mdb in admin.MdbList)
            {
                mdb.Db.Remove(db);
            }
            foreach (Team team in admin.TeamList)
            {
                team.Db.Remove(db);
            }
            Update();
            if (strFile != null && File.Exists(strFile))
            {
                File.Delete(strFile);
            }
        }

        /// <summary>
        /// Makes the database file of a new database of this project: a SQLite file with the
        /// tables of its module's mappings (configured as DB.GetSession configures them) and the
        /// DatabaseInfo row that gives its number and module.
        /// </summary>
        public void CreateDbFile(DB db)
        {
            string strPath = PathConvert.GetFullpath(db.GetDbPathName());
            if (File.Exists(strPath))
            {
                throw new Exception(string.Format("文件 {0} 已经存在", strPath));
            }
            Configuration config = new Configuration().Configure(DbConfig.BuildXmlReader(strPath));
            AddMappings(db.DbType, config);
            new SchemaExport(config).Create(false, true);

            using (ISessionFactory sessionFactory = config.BuildSessionFactory())
            using (ISession session = sessionFactory.OpenSession())
            {
                DatabaseInfo info = new DatabaseInfo();
                info.DbNumber = (uint)db.Number;
                info.DbType = db.DbType;
                session.Save(info);
                session.Flush();
            }
        }

        /// <summary>
        /// The mappings a database of the module is opened with: DatabaseInfo's and those of the
        /// module's domain (the whole DomainFrame for the lexicon).
        /// </summary>
        private void AddMappings(string strModule, Configuration config)
        {
            string strDomain;
            if (strModule == Pelretec.FrameWork.Module.CataModule)
            {
                strDomain = "CatalogueDomain.";
            }
            else if (strModule == Pelretec.FrameWork.Module.DesignModule)
            {
                strDomain = "DesignDomain.";
            }
            else if (strModule == Pelretec.FrameWork.Module.DraftModule)
            {
                strDomain = "DraftDomain.";
            }
            else if (strModule == Pelretec.FrameWork.Module.LexiconModule)
            {
                strDomain = "DomainFrame.";
            }
            else
            {
                throw new Exception("未知的数据库类型" + strModule);
            }
            Assembly ass = typeof(DatabaseInfo).Assembly;
            foreach (string strResource in ass.GetManifestResourceNames())
            {
                if (strResource.EndsWith(".hbm.xml")
                    && (strResource.StartsWith(strDomain) || (strResource.EndsWith("DatabaseInfo.hbm.xml") && strDomain != "DomainFrame.")))
                {
                    config.AddResource(strResource, ass);
                }
            }
        }
    }
}
