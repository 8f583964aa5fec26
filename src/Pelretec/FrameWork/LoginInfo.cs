/*
 * Holds one set of login settings as a serializable object derived from SerializeConfig: project
 * type, project name, user name, password, database name, module name, CAD version and an
 * advanced-mode flag. The parameterless constructor keeps the field defaults, while the other
 * constructor replaces all but the CAD version and the flag. The project name is upper-cased
 * whenever the constructor or setter stores it. Equality compares all eight fields, and the hash
 * uses only the project name.
 */
using System;

namespace Pelretec.FrameWork
{
    /// <summary>
    /// LoginInfo内部包含的项目类型
    /// </summary>

    [Serializable]
    public class LoginInfo : SerializeConfig
    {
        private ProjectType m_eProjectType;
        private bool m_bAdvMode;
        private string m_strProjectName = "SAM";
        private string m_strUserName = "SYSTEM";
        private string m_strPassword = "XXXXXX";
        private string m_strMdbsName = "SAMPLE";
        private string m_strModuleName = "DESI";
        /// <summary>
        /// The parameterized constructor never assigns this field or m_bAdvMode, so they keep this
        /// default and false.
        /// </summary>
        private string m_strCadVersion = "AutoCad 2008";
        /// <summary>
        /// 构造函数
        /// </summary>
        public LoginInfo()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="type">项目类型</param>
        /// <param name="projectName">项目名称</param>
        /// <param name="strUserName">用户名称</param>
        /// <param name="strPassword">用户密码</param>
        /// <param name="strMdbsName">数据库名称</param>
        public LoginInfo(ProjectType type, string projectName, string strUserName, string strPassword, string strMdbsName, string strModuleName)
        {
            m_eProjectType = type;
            // A null projectName throws here, whereas the ProjectName setter accepts null and
            // stores it.
            m_strProjectName = projectName.ToUpper();
            m_strUserName = strUserName;
            m_strPassword = strPassword;
            m_strMdbsName = strMdbsName;
            m_strModuleName = strModuleName;
        }

        /// <summary>
        /// 项目类型
        /// </summary>
        public ProjectType ProjectType
        {
            get { return m_eProjectType; }
            set { m_eProjectType = value; }
        }

        /// <summary>
        /// 项目名称
        /// </summary>
        public string ProjectName
        {
            get { return m_strProjectName; }
            // Normalizing on set means "sam" and "SAM" both store "SAM", so == sees them as equal.
            set { m_strProjectName = value != null ? value.ToUpper() : null; }
        }

        /// <summary>
        /// 子系统名称
        /// </summary>
        public string ModuleName
        {
            get { return m_strModuleName; }
            set { m_strModuleName = value; }
        }

        /// <summary>
        /// 用户名称
        /// </summary>
        public string UserName
        {
            get { return m_strUserName; }
            set { m_strUserName = value; }
        }

        /// <summary>
        /// 用户密码
        /// </summary>
        public string Password
        {
            get { return m_strPassword; }
            set { m_strPassword = value; }
        }

        /// <summary>
        /// mdbs名称
        /// </summary>
        public string MdbsName
        {
            get { return m_strMdbsName; }
            set { m_strMdbsName = value; }
        }

        public string CadVersion
        {
            get { return m_strCadVersion; }
            set { m_strCadVersion = value; }
        }

        public bool AdvMode
        {
            get { return m_bAdvMode; }
            set { m_bAdvMode = value; }
        }
        /// <summary>
        /// 复写==号
        /// </summary>
        public static bool operator ==(LoginInfo first, LoginInfo second)
        {
            // The casts to object force reference comparison; comparing with == on LoginInfo
            // directly would call this operator again and recurse.
            if ((object)first == null && (object)second == null)
            {
                return true;
            }
            else if ((object)first == null || (object)second == null)
            {
                return false;
            }

            // String == compares by value, ordinally, so two separate instances with the same
            // field values are equal.
            return first.m_eProjectType == second.m_eProjectType
                && first.m_strMdbsName == second.m_strMdbsName
                && first.m_strPassword == second.m_strPassword
                && first.m_strProjectName == second.m_strProjectName
                && first.m_strUserName == second.m_strUserName
                && first.m_strModuleName == second.m_strModuleName
                 && first.m_strCadVersion == second.m_strCadVersion
                  && first.m_bAdvMode == second.m_bAdvMode;
        }

        public static bool operator !=(LoginInfo first, LoginInfo second)
        {
            return !(first == second);
        }

        public override bool Equals(object x)
        {
            // "as" yields null for null or any non-LoginInfo argument, and since this is never
            // null the operator then returns false.
            return this == (x as LoginInfo);
        }

        public override int GetHashCode()
        {
            // Equal instances always share a project name, so their hashes match; instances that
            // differ only in other fields get the same hash.
            return this.m_strProjectName == null ? 0 : this.m_strProjectName.GetHashCode();
        }
    }
}
