/*
 * Holds the admin data model (databases, database groups, teams and users) as serializable objects
 * that the manager class keeps in flat lists and searches by name, password or module type. A
 * database entry finds its .mdb file from the project list and its project field. It then builds
 * an NHibernate session whose mappings depend on its type and whose flush mode depends on whether
 * the file belongs to the active project. Users keep a salted PBKDF2 hash of their password and
 * can still be checked against an older MD5 form. The collection properties of DB, MDB, Team and
 * User copy incoming items into their existing list instead of replacing it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Pelretec.FrameWork;
using System.Reflection;
using System.IO;
using NHibernate;
using NHibernate.Cfg;
using System.Security.Cryptography;
using Module = Pelretec.FrameWork.Module;
namespace Pelretec.Admin
{
    /// <summary>
    /// Shared base for the model classes: an id, a description and a normalized name. DB reuses the
    /// same id field as its Number.
    /// </summary>
    [Serializable]
	public abstract class AdminObject
	{
        /// <summary>
        /// Never null once Name has been set, because a null assignment stores an empty string.
        /// </summary>
        private string m_strName;
        protected int m_nId;
        protected string m_strDescription;
        protected object m_other_info1 = null;    
        protected object m_other_info2 = null;
        protected object m_other_info3 = null;

        public virtual string Name
        {
            get { return m_strName; }
            set
            {
                if (value != null)
                {
                    // Strips every '*', drops leading slashes, then turns the remaining slashes
                    // into underscores, so "/proj/a*b" is stored as "proj_ab". Trimming comes
                    // before the replace; otherwise a leading slash would become a leading
                    // underscore.
                    m_strName = value.Replace("*", "").TrimStart('/').Replace('/', '_'); 
                }
                else
                {
                    m_strName = "";
                }
            }
        }

        public virtual int Id
        {
            get { return m_nId; }
            set { m_nId = value; }
        }

        public virtual string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }
    }

	[Serializable]
	public class DB : AdminObject 
	{
		protected string m_strAccessMode;
        /// <summary>
        /// Name of the project that holds the database file, or "0" for the active project. The
        /// getter returns it upper-cased, so the comparisons below see the upper-case form.
        /// </summary>
        protected string m_strIncludeProjInfo="0";
		protected int m_nAreaNumber;
		protected int m_nFileNumber;
        protected string m_dbType = null;
        protected List<Team> m_teams = new List<Team>();
        protected List<MDB> m_objList = new List<MDB>();

        /// <summary>
        /// Another view of Id: both read and write m_nId, so setting one changes the other.
        /// </summary>
        public virtual int Number
        {
            get { return m_nId; }
            set { m_nId = value; }
        }

        public virtual string IncludeProjInfo
        {
            get { if (m_strIncludeProjInfo != null) return m_strIncludeProjInfo.ToUpper(); return null; }
            set
            {
                m_strIncludeProjInfo = value;
            }
        }

        public virtual string DbType
        {
            get { return m_dbType; }
            set { m_dbType = value; }
        }
        
        /// <summary>
        /// Copies the scalar settings but gives the clone empty Teams and Mdbs lists, so the copy
        /// is linked to no team or group. IncludeProjInfo is copied through its getter and so
        /// arrives upper-cased.
        /// </summary>
        public virtual DB Clone()
        {
            DB lData = new DB();
            lData.Id =  Id;
            lData.AccessMode = AccessMode;
            lData.AreaNumber = AreaNumber;
            lData.Description = Description;
            lData.FileNumber = FileNumber;
            lData.Name = Name;
            lData.Number = Number;
            lData.IncludeProjInfo = IncludeProjInfo;
            lData.DbType = DbType;
            lData.Teams = new List<Team>();
            lData.Mdbs = new List<MDB>();
            return lData;
        }
        public override string ToString()
        {
            return string.Format("{0} {1}", this.IncludeProjInfo, Name);
        }

        /// <summary>
        /// Returns the upper-cased project name, or a fixed label when the entry refers to the
        /// active project. A null project field returns null, since null differs from "0".
        /// </summary>
        public virtual string GetProjectName()
        {
            if (this.IncludeProjInfo != "0")
                return this.IncludeProjInfo;
            return "当前";
        }

        /// <summary>
        /// Scans the ePelretecType projects. For "0", the project whose name equals the active
        /// project's name wins and ends the scan; otherwise the last project whose name matches
        /// case-insensitively is used. A path D:\proj and the name data give D:\proj\data.mdb.
        /// </summary>
        public virtual string GetDbPathName()
        {
            string lstrDbPath = null;
            foreach (ProjectInfo lInfo in Pelretec.FrameWork.Application.Instance().QueryProjectInfo(ProjectType.ePelretecType))
            {
                if (this.IncludeProjInfo == "0" && Pelretec.FrameWork.Application.Instance().ActiveProject != null
                    && Pelretec.FrameWork.Application.Instance().ActiveProject.Name == lInfo.Name)
                {
                    lstrDbPath = lInfo.Path;
                    break;
                }
                if (string.Equals(lInfo.Name, this.IncludeProjInfo, StringComparison.OrdinalIgnoreCase))
                {
                    lstrDbPath = lInfo.Path;
                }
            }

            // No project matched, so the path cannot be built; the exception names both the
            // database and the project.
            if (lstrDbPath == null)
            {
                throw new Exception(string.Format("引用数据库{0}所在的工程{1}被删除或者移动 请在重新配置数据库", Name, this.IncludeProjInfo));    
            }

            return string.Format("{0}\\{1}.mdb",lstrDbPath,Name);
        }


        /// <summary>
        /// Each call reads the configuration for the file, builds a new session factory and opens
        /// one session from it.
        /// </summary>
        public virtual ISession GetSession()
        {
            string strDbPath = PathConvert.GetFullpath(GetDbPathName());
            // Checked before the try block, so a missing file is reported with its own message
            // rather than the generic one below.
            if (!File.Exists(strDbPath))
            {
                throw new Exception(string.Format("文件 {0} 不存在或者无法读取", strDbPath));
            }
            try
            {
                Configuration config = new Configuration().Configure(DbConfig.BuildXmlReader(strDbPath));
                LoadAssembly(this.DbType, ref config);
                ISessionFactory sessionFactory = config.BuildSessionFactory();
                ISession session = sessionFactory.OpenSession();
                // Sessions on the active project's database flush on commit; sessions on a
                // referenced project's database never flush, so their changes are not written. The
                // AllowModifyRefPrject right switches every session back to Commit.
                session.FlushMode = (this.IncludeProjInfo == "0") ? FlushMode.Commit : FlushMode.Never;
                if (Pelretec.FrameWork.Application.Config.Right.AllowModifyRefPrject)
                {
                    session.FlushMode = FlushMode.Commit;
                }
                return session;
              
            }
            catch (Exception e)
            {
                // Any configuration or connection failure is logged with its details and replaced
                // by an exception that names only the file.
                ErrorManager.Error(e);
                throw new Exception(string.Format("数据库{0}无法读取， 请进入管理模块重新配置", strDbPath));
            }
           
        }
        /// <summary>
        /// Adds the mappings the module's old assembly held: the resources named
        /// "<strModule>.<Class>.hbm.xml" in the program's assembly.
        /// </summary>
        private static Configuration AddModuleResources(Configuration config, Assembly ass, string strModule)
        {
            foreach (string str in ass.GetManifestResourceNames())
            {
                // The dot after the prefix keeps, for example, "DesignDomainX.Part.hbm.xml" out of
                // the DesignDomain set.
                if (str.StartsWith(strModule + ".") && str.EndsWith(".hbm.xml"))
                {
                    config = config.AddResource(str, ass);
                }
            }
            return config;
        }

        /// <summary>
        /// Adds mappings to config by module type. The catalogue, design and draft modules get the
        /// DatabaseInfo mapping plus their domain's mappings, the lexicon module gets only
        /// DomainFrame mappings, and any other type gets none. Errors are logged and not rethrown,
        /// so GetSession goes on to build the factory with whatever was added.
        /// </summary>
        private void LoadAssembly(string strModule ,ref Configuration config)
        {
            try
            {
                // All mappings are embedded resources of the assembly that defines DatabaseInfo.
                // The first resource name containing DatabaseInfo.hbm.xml is used.
                Assembly ass = typeof(DatabaseInfo).Assembly;
                string[] resources = ass.GetManifestResourceNames();
                string strFileName = "";
                foreach(string str in resources)
                {
                    if (str.Contains("DatabaseInfo.hbm.xml"))
                    {
                        strFileName = str;
                        break;
                    }
                }

                if (strModule == Module.CataModule)
                {
                    config = config.AddResource(strFileName, ass);
                    config = AddModuleResources(config, ass, "CatalogueDomain");
                }
                else if (strModule == Module.DesignModule)
                {
                    config = config.AddResource(strFileName, ass);
                    config = AddModuleResources(config, ass, "DesignDomain");
                }
                else if(strModule== Module.DraftModule)
                {
                    config = config.AddResource(strFileName, ass);
                    config = AddModuleResources(config, ass, "DraftDomain");
                }
                else if (strModule == Module.LexiconModule)
                {
                    config = AddModuleResources(config, ass, "DomainFrame");
                }
                
            }catch(Exception e)
            {
                ErrorManager.Error(e);
            }
        }

        public virtual string AccessMode
        {
            get { return m_strAccessMode; }
            set { m_strAccessMode = value; }
        }

        public virtual int AreaNumber
        {
            get { return m_nAreaNumber; }
            set { m_nAreaNumber = value; }
        }

        public virtual int FileNumber
        {
            get { return m_nFileNumber; }
            set { m_nFileNumber = value; }
        }

        /// <summary>
        /// The setter clears and refills the existing list instead of replacing it, so a list
        /// obtained earlier from the getter sees the new items; assigning null empties it.
        /// </summary>
        public virtual IList<Team> Teams
        {
            get { return m_teams; }
            set
            {
                m_teams.Clear();
                if (value != null)
                {
                    foreach (Team oData in value)
                    {
                        m_teams.Add(oData);
                    }
                }
            }
        }

        /// <summary>
        /// Same copy-in rule as Teams.
        /// </summary>
        public virtual IList<MDB> Mdbs
        {
            get { return m_objList; }
            set
            {
                m_objList.Clear();
                if (value != null)
                {
                    foreach (MDB oData in value)
                    {
                        m_objList.Add(oData);
                    }
                }
            }
        }
	}

    [Serializable]
    public class MDB : AdminObject
    {
        protected IList<DB> m_List = new List<DB>(); 

        public virtual IList<DB> Db
        {
            get { return m_List; }
            set
            {
                m_List.Clear();
                if (value != null)
                {
                    foreach (DB oData in value)
                    {
                        m_List.Add(oData);
                    }
                }
            }
        }

        /// <summary>
        /// Copies each member database through DB.Clone, so the clone's list holds new objects that
        /// carry no team or group links of their own.
        /// </summary>
        public MDB Clone()
        {
            MDB lData = new MDB();
            lData.Id = Id;
            lData.Name = Name;
            lData.Description = Description;
            foreach (DB db in this.Db)
            {
                lData.Db.Add(db.Clone());
            }
            return lData;
        }

        /// <summary>
        /// Exact, case-sensitive match on DbType; a null module name matches databases whose type
        /// is null. Returns a new list, so changing it leaves this group untouched.
        /// </summary>
        public IList<DB> GetDbsInModule(string strModule)
        {
            IList<DB> lists = new List<DB>();
            foreach (DB oData in m_List)
            {
                if (oData.DbType == strModule)
                {
                    lists.Add(oData);
                }
            }

            return lists;
        }
    }

	[Serializable]
	public class Team : AdminObject 
	{
		protected IList<User> m_objList = new List<User>();
        protected IList<DB> m_db = new List<DB>();

		/// <summary>
		/// Copy-in setter like DB.Teams; null clears the list.
		/// </summary>
		public virtual IList<DB> Db
		{
            get { return m_db; }
            set
            {
                m_db.Clear();
                if (value != null)
                {
                    foreach (DB oData in value)
                    {
                        m_db.Add(oData);
                    }
                }
            }
		}

		public virtual IList<User> Users
		{
            get { return m_objList; }
            set
            {
                m_objList.Clear();
                if (value != null)
                {
                    foreach (User oData in value)
                    {
                        m_objList.Add(oData);
                    }
                }
            }
		}
	}

	[Serializable]
	public class User : AdminObject
	{
		protected List<Team> m_objList = new List<Team>();
        protected byte[] m_password_md5;
        protected string m_strRight;

		public virtual IList<Team> Teams
		{
			get { return m_objList; }
            set
            {
                m_objList.Clear();
                if (value != null)
                {
                    foreach (Team oData in value)
                    {
                        m_objList.Add(oData);
                    }
                }
            }
		}

        /// <summary>
        /// The password's salt and salted hash (StringToHash), or, for a password set before
        /// salting, its MD5 hash.
        /// </summary>
        public virtual byte[] Password_MD5
        {
            get { return m_password_md5; }
            set { m_password_md5 = value; }
        }

        public virtual string Right
        {
            get { return m_strRight; }
            set { m_strRight = value; }
        }

        /// <summary>
        /// Admin means Right equals "FREE" in any letter case. Setting false clears Right only when
        /// the user is currently admin, so any other right string is left as it is.
        /// </summary>
        public virtual bool IsAdmin
        {
            get { return Right != null && Right.ToUpper() == "FREE"; }
            set 
            {
                if(value)
                    Right = "FREE";
                else if (IsAdmin)
                    Right = "";
            }
        }

        /// <summary>
        /// Reading gives a fixed mask, never the stored hash. Writing hashes the value with a fresh
        /// salt through SetPassword.
        /// </summary>
        public virtual string Password
        {
            get { return "******"; }
            set
            {
                SetPassword(value);
            }
        }

        #region -- public method --

        /// <summary>
        /// Rehashes the candidate in the stored form and compares byte by byte. A 48-byte value (16
        /// salt + 32 hash) is rehashed with its own salt, and any other value with the MD5 scheme.
        /// Returns false when nothing is stored or the lengths differ; for example, a 20-byte value
        /// never equals the 16-byte MD5 result.
        /// </summary>
        public bool CheckPassword(string strPassword)
        {
            // A password set before salting is kept as its MD5 hash (16 bytes), and is still read.
            byte[] data = (Password_MD5 != null && Password_MD5.Length == SaltLength + HashLength)
                ? StringToHash(strPassword, Password_MD5) : StringToMD5(strPassword);
            if ((this.Password_MD5 == null) || (this.Password_MD5.Length != data.Length))
                return false;
            for (int i = 0; i < data.Length; i++)
            {
                if (Password_MD5[i] != data[i])
                    return false;
            }

            return true;
        }
        /// <summary>
        /// Draws a new random 16-byte salt on each call, so setting the same password twice stores
        /// different bytes. Either stored form is replaced by the salted one.
        /// </summary>
        public void SetPassword(string strPassword)
        {
            byte[] salt = new byte[SaltLength];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(salt);
            }
            this.Password_MD5 = StringToHash(strPassword, salt);
        }
        #endregion 

        #region -- private Method -- 
        private const int SaltLength = 16;
        private const int HashLength = 32;
        /// <summary>
        /// PBKDF2 rounds with SHA-256. These values are not stored with the hash, so changing this
        /// or either length makes every existing salted hash fail CheckPassword.
        /// </summary>
        private const int Iterations = 100000;

        /// <summary>
        /// The salt (the first SaltLength bytes of salt) followed by the password's PBKDF2 hash
        /// with it; kept in Password_MD5.
        /// </summary>
        private byte[] StringToHash(string strPassword, byte[] salt)
        {
            byte[] saltOnly = new byte[SaltLength];
            // Only the first SaltLength bytes are taken, which lets CheckPassword pass the whole
            // 48-byte stored value as the salt. A salt shorter than 16 bytes makes Array.Copy
            // throw.
            Array.Copy(salt, saltOnly, SaltLength);
            byte[] data = new byte[SaltLength + HashLength];
            Array.Copy(saltOnly, data, SaltLength);
            // A null password is hashed as an empty string.
            using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(strPassword ?? "", saltOnly, Iterations, HashAlgorithmName.SHA256))
            {
                Array.Copy(pbkdf2.GetBytes(HashLength), 0, data, SaltLength, HashLength);
            }
            return data;
        }

        /// <summary>
        /// Pads the password with '*' until it is longer than 128 characters, so "abc" becomes 129
        /// characters. It then writes each character as two bytes, high byte first (258 bytes
        /// here), and returns the 16-byte MD5 of that buffer.
        /// </summary>
        private byte[] StringToMD5(string strPassword)
        {
            StringBuilder lstr = new StringBuilder(strPassword);
            while (lstr.Length <= 128)
            {
                lstr.Append('*');
            }
            byte[] data = new byte[lstr.Length * sizeof(Char)]; 
            for (int i = 0; i < lstr.Length; i++)
            {
				data[2*i] = (byte)(lstr[i] >> 8);
				data[2*i+1] = (byte)lstr[i];
            }

            MD5 md5 = new MD5CryptoServiceProvider();
            return md5.ComputeHash(data);
        }
        #endregion
	}

	/// <summary>
	/// Serializable store of all admin objects in four flat lists. The getters expose the live
	/// lists, so callers add and remove items directly.
	/// </summary>
	[Serializable]
	public class AdminObjectManager : SerializeConfig
	{
        private IList<DB> m_dbList = new List<DB>();
        private IList<MDB> m_mdbList= new List<MDB>();
        private IList<User> m_userList = new List<User>();
        private IList<Team> m_teamList = new List<Team>();

        public string Desc = "";
        public object Info2=null;
        public object Info3 = null;
        #region -- Public Data --
        public IList<DB> DbList
        {
            get { return m_dbList; }
        }

        public IList<MDB> MdbList
		{
			get { return m_mdbList; }
        }

        public IList<User> UserList
        {
            get { return m_userList; }
        }

        public IList<Team> TeamList
        {
            get { return m_teamList; }
        }
        #endregion

        /// <summary>
        /// Returns the first user whose name matches exactly and whose password checks, or null.
        /// Stored names are normalized by the Name setter, so strName must be given in that form,
        /// e.g. "a_b" rather than "/a/b".
        /// </summary>
        public User LoadUser(string strName, string strPassword)
		{
            foreach (User oData in m_userList)
            {
                if (oData.Name == strName && oData.CheckPassword(strPassword))
                    return oData;
            }

            return null;
        }

		/// <summary>
		/// First group with exactly this name, or null.
		/// </summary>
		public MDB LoadMdb(string strMdb)
		{
            foreach (MDB oData in m_mdbList)
            {
                if (oData.Name == strMdb) return oData;
            }

            return null;
		}

        /// <summary>
        /// Same exact DbType filter as MDB.GetDbsInModule, applied to every database in the store;
        /// returns a new list.
        /// </summary>
        public List<DB> GetModuleDbs(string strModule)
        {
            List<DB> lists = new List<DB>();
            foreach (DB oData in m_dbList)
            {
                if (oData.DbType == strModule)
                {
                    lists.Add(oData);
                }
            }

            return lists;
        }
	}
}
