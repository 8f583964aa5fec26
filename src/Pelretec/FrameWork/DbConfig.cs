/*
 * Builds NHibernate configuration XML in memory from one template and returns a reader over it.
 * The template's four slots take the driver class name, the data source path, extra connection
 * options and the dialect name. The path and options are escaped with SecurityElement.Escape, so
 * characters such as & or < cannot break the XML.
 */
using System;
using System.IO;
using System.Security;
using System.Xml;

namespace Pelretec.FrameWork
{
    /// <summary>
    /// 生成数据库连接配置
    /// </summary>
    public class DbConfig
    {
        private static string m_strAccess = "<?xml version='1.0' encoding='utf-8'?><hibernate-configuration xmlns='urn:nhibernate-configuration-2.2'><session-factory ><property name='use_proxy_validator'>false</property><property name='connection.release_mode'>on_close</property><property name='connection.provider'>NHibernate.Connection.DriverConnectionProvider</property><property name='connection.driver_class'>NHibernate.Driver.{0}</property><property name='connection.connection_string'>Provider=Microsoft.Jet.OLEDB.4.0;Data Source={1};{2}</property><property name='show_sql'>false</property><property name='dialect'>NHibernate.Dialect.{3}</property><property name='max_fetch_depth'>0</property></session-factory></hibernate-configuration>";

        public static XmlTextReader BuildXmlReader(string strPath)
        {
            return BuildXmlReader(strPath, "");
        }

        public static XmlTextReader BuildXmlReader(string strPath, string password)
        {
            string strOption;
            // A null or empty password adds no Password option; for example, password "x" gives
            // the options "Version=3;Password=x".
            if (password == null || password.Length == 0)
            {
                strOption = "Version=3";
            }
            else
            {
                strOption = "Version=3;Password=" + password;
            }

            string strConfig = String.Format(m_strAccess, "SQLite20Driver", SecurityElement.Escape(strPath), SecurityElement.Escape(strOption), "SQLiteDialect");
            TextReader reader = new StringReader(strConfig);
            return new XmlTextReader(reader);
        }

        public static XmlTextReader BuildXmlReader_Access(string strPath)
        {
            // The options here are fixed text and are inserted without escaping.
            string strConfig = String.Format(m_strAccess, "OleDbDriver", SecurityElement.Escape(strPath), "User ID=Admin;Password=;Jet OLEDB:Database Password=YOUR_ACCESS_DB_PASSWORD;", "SybaseDialect");
            TextReader reader = new StringReader(strConfig);
            return new XmlTextReader(reader);
        }
    }
}
