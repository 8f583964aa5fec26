using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace Pelretec.ProgramLogin
{
    /// <summary>
    /// 查找本机安装的AutoCAD并启动它。The installed versions are read from the registry where
    /// the CAD system records them: SOFTWARE\Autodesk\AutoCAD\&lt;release&gt;\&lt;product&gt; with the
    /// values ProductName and AcadLocation.
    /// </summary>
    public class CadManager
    {
        private const string mc_strCadKey = @"SOFTWARE\Autodesk\AutoCAD";

        private Dictionary<string, string> m_locations = new Dictionary<string, string>();

        /// <summary>
        /// The product names of the installed versions, for example "AutoCAD 2008"; an empty list
        /// when none is installed.
        /// </summary>
        public ICollection<string> SearchCadVersions()
        {
            m_locations.Clear();
            RegistryKey cadKey = Registry.LocalMachine.OpenSubKey(mc_strCadKey);
            if (cadKey == null)
            {
                return m_locations.Keys;
            }
            using (cadKey)
            {
                foreach (string strRelease in cadKey.GetSubKeyNames())
                {
                    using (RegistryKey releaseKey = cadKey.OpenSubKey(strRelease))
                    {
                        foreach (string strProduct in releaseKey.GetSubKeyNames())
                        {
                            using (RegistryKey productKey = releaseKey.OpenSubKey(strProduct))
                            {
                                string strName = productKey.GetValue("ProductName") as string;
                                string strLocation = productKey.GetValue("AcadLocation") as string;
                                if (strName != null && strLocation != null && !m_locations.ContainsKey(strName))
                                {
                                    m_locations.Add(strName, strLocation);
                                }
                            }
                        }
                    }
                }
            }
            return m_locations.Keys;
        }

        /// <summary>
        /// Starts acad.exe of the named version (as found by SearchCadVersions); false when that
        /// version is not installed.
        /// </summary>
        public bool StartCad(string strVersion)
        {
            string strLocation;
            if (strVersion == null || !m_locations.TryGetValue(strVersion, out strLocation))
            {
                return false;
            }
            string strExe = Path.Combine(strLocation, "acad.exe");
            if (!File.Exists(strExe))
            {
                return false;
            }
            Process.Start(strExe);
            return true;
        }
    }
}
