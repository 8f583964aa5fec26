// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Runtime.DynamicLinker): loads the
// host's native modules. The stand-in host runs no native modules: loading one that exists is
// recorded, loading one that doesn't fails as in the host.
using System.Collections.Generic;
using System.IO;

namespace Autodesk.AutoCAD.Runtime
{
    public class DynamicLinker
    {
        readonly List<string> m_loaded = new List<string>();

        internal DynamicLinker() { }

        /// <summary>The host's registry key (the stand-in's own).</summary>
        public string ProductKey
        {
            get { return "Software\\CADHostStandIn\\R1.0"; }
        }

        public bool LoadModule(string fileName, bool printErrors, bool loadAsApp)
        {
            if (!File.Exists(fileName))
                throw new Exception(ErrorStatus.FileNotFound, fileName);
            if (!m_loaded.Contains(fileName))
                m_loaded.Add(fileName);
            return true;
        }
    }
}
