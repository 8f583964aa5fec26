/*
 * Loads application settings from an XML file under the framework application path with
 * XmlSerializer and saves them back. P3eConfig keeps one shared instance, created lazily, that
 * owns a TimeConfig and a DbConfig. The Instance getter reads the file on first access, and the
 * finalizer writes the shared instance back to the same path. DbConfig turns its stored connection
 * fields into an NHibernate configuration XML reader. PelretecItem pairs a display text with an
 * attached object for anything that shows items through ToString.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using Pelretec.FrameWork;

namespace Pelretec.P3e
{
    [Serializable]
    public class P3eConfig
    {
         private static P3eConfig m_Ins;
        /// <summary>
        /// The path is rebuilt on every read from the framework's PelretecPath, so loading and
        /// saving always use the same file location.
        /// </summary>
        private static string VisualPlanConfigPath
        {
            get
            {
                return Pelretec.FrameWork.Application.Instance().PelretecPath + "\\Config\\VisualPlanConfig.xml";
            }
        }
        public static P3eConfig Instance
        {
            get { 
                // Only the first access touches the file; every later call returns the cached
                // object.
                if (m_Ins == null)
                {
                    String strPath = VisualPlanConfigPath;
                    try
                    {
                        // A missing file gives a default instance rather than an error.
                        if (File.Exists(strPath) == true)
                        {
                            FileStream fs = new FileStream(strPath, FileMode.Open);
                            XmlSerializer serializer = new XmlSerializer(typeof(P3eConfig));
                            m_Ins = serializer.Deserialize(fs) as P3eConfig;
                            fs.Close();
                            fs.Dispose();
                        }
                        else
                        {
                            m_Ins = new P3eConfig();
                        }
                    }
                    catch (System.Exception exp)
                    {
                        // Read or parse failures are reported and not rethrown; the null check
                        // below then supplies a default instance.
                        ErrorManager.Error(exp);
                    }

                    // This also covers Deserialize returning an object that is not a P3eConfig,
                    // because the as cast yields null.
                    if (m_Ins == null)
                    {
                        m_Ins = new P3eConfig();
                    }
                }
                return m_Ins;
            }
        }

        /// <summary>
        /// Serializes the shared m_Ins rather than this object and replaces any existing file
        /// through FileMode.Create. Errors go to ErrorManager. The garbage collector decides when
        /// this runs.
        /// </summary>
        ~P3eConfig()
        {
            try
            {
                String strFile = P3eConfig.VisualPlanConfigPath;
                FileStream fs = new FileStream(strFile, FileMode.Create);
                XmlSerializer se = new XmlSerializer(typeof(P3eConfig));
                se.Serialize(fs, m_Ins);
                fs.Close();
                fs.Dispose();
            }
            catch (System.Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }
        /// <summary>
        /// Field initializers supply defaults. XmlSerializer replaces them only for elements
        /// present in the file.
        /// </summary>
        DbConfig m_DbConfig = new DbConfig();
        public TimeConfig TimeConfig
        {
            get
            {
                return m_TimeConfig;
            }
            set
            {
                m_TimeConfig = value;
            }
        }
        public DbConfig DbConfig
        {
            get
            {
                return m_DbConfig;
            }
            set
            {
                m_DbConfig = value;
            }
        }

        TimeConfig m_TimeConfig = new TimeConfig();
    }

    /// <summary>
    /// Defaults come from DateTime.Today at construction. For an object built on day D, start is D,
    /// current is D+10 and end is D+20, with a span of 1 in Day units.
    /// </summary>
    public class TimeConfig
    {
        DateTime m_StartTime = DateTime.Today;

        public DateTime StartDataTime
        {
            get { return m_StartTime; }
            set { m_StartTime = value; }
        }
        DateTime m_EndTime = DateTime.Today.AddDays(20);

        public DateTime EndDataTime
        {
            get { return m_EndTime; }
            set { m_EndTime = value; }
        }

        DateTime m_CurTime =  DateTime.Today.AddDays(10);
        public DateTime CurDataTime
        {
            get { return m_CurTime; }
            set { m_CurTime = value; }
        }

        int m_nTimeSpan = 1;
        public int TimeSpan
        {
            get { return m_nTimeSpan; }
            set { m_nTimeSpan = value; }
        }

        TimeUnit m_TimeUnit = TimeUnit.Day;
        public TimeUnit TimeUnit
        {
            get { return m_TimeUnit; }
            set { m_TimeUnit = value; }
        }
   }

    [Serializable]
    public class DbConfig
    {
        /// <summary>
        /// Composite format template: {0} is the driver class, {1} and {2} are joined by a
        /// semicolon into the connection string, and {3} is the dialect class.
        /// </summary>
        private static string m_strAccess = "<?xml version='1.0' encoding='utf-8'?><hibernate-configuration xmlns='urn:nhibernate-configuration-2.2'><session-factory ><property name='connection.release_mode'>on_close</property><property name='connection.provider'>NHibernate.Connection.DriverConnectionProvider</property><property name='connection.driver_class'>NHibernate.Driver.{0}</property><property name='connection.provider'>NHibernate.Connection.DriverConnectionProvider</property><property name='connection.connection_string'>{1};{2}</property><property name='show_sql'>true</property><property name='dialect'>NHibernate.Dialect.{3}</property><property name='max_fetch_depth'>0</property></session-factory></hibernate-configuration>";

        private String m_strDbType;
        public string DbType
        {
            get { return m_strDbType; }
            set { m_strDbType = value; }
        }

        String m_strServerName;
        public string ServerName
        {
            get { return m_strServerName; }
            set { m_strServerName = value; }
        }
        String m_strDbName;
        public string DbName
        {
            get { return m_strDbName; }
            set { m_strDbName = value; }
        }

        String m_strUser;
        public string User
        {
            get { return m_strUser; }
            set { m_strUser = value; }
        }

        String m_strPassword;
        public string Password
        {
            get { return m_strPassword; }
            set { m_strPassword = value; }
        }

        /// <summary>
        /// Assigns all five connection fields in one call, with no checks on the values.
        /// </summary>
        public void Set(String strDbType, String strServer, String strDbName, String strUser, String strPassword)
        {
             m_strDbType= strDbType;
            m_strServerName = strServer;
            m_strDbName = strDbName;
             m_strUser = strUser;
            m_strPassword = strPassword;
        }

        public XmlTextReader BuildXmlReader()
        {
            string strDriverType, strConnectionType;
            // The comparison is exact and case-sensitive. Only "MsSQL" and "Oracle" are accepted;
            // any other value, null included, throws with the value appended to the message.
            if (m_strDbType == "MsSQL")
            {
                strDriverType = "SqlClientDriver";
                strConnectionType = "MsSql2005Dialect";
            }
            else if(m_strDbType=="Oracle")
            {
                strDriverType = "OracleClientDriver";
                strConnectionType = "Oracle9iDialect";                
            }
            else
            {
                throw new Exception("未知数据库类型"+m_strDbType);
            }


            string str = m_strAccess;
            // For example, server "S", database "D", user "U" and password "P" produce "Server
            // =S;initial catalog=D;User ID=U;Password=P" in the connection_string property.
            string strXmlReader = string.Format(str, strDriverType, "Server =" + m_strServerName,
                string.Format("initial catalog={0};User ID={1};Password={2}", m_strDbName, m_strUser, m_strPassword), strConnectionType);


            // The reader wraps an in-memory StringReader, and the caller owns its disposal.
            TextReader tr = new StringReader(strXmlReader);
            return new XmlTextReader(tr);
        }
    }

	public class PelretecItem
	{
        string m_strDesc;
        object m_attach;
		public PelretecItem(string strDesc,object tag)
		{
            m_strDesc = strDesc;
            m_attach = tag;
		}
        public string Desc
        {
            get { return m_strDesc; }
            set { m_strDesc = value; }
        }

        public object Tag
        {
            get { return m_attach; }
            set { m_attach = value; }
        }
        /// <summary>
        /// Returns the description whenever it is set. Otherwise it returns the attached object's
        /// text; if both are null, m_attach.ToString throws NullReferenceException.
        /// </summary>
        public override string ToString()
        {
            if (m_strDesc != null)
            {
                return m_strDesc;
            }
            else
            {
                return m_attach.ToString();
            }
        }
	}
}
