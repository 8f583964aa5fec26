using System;
using Pelretec.FrameWork;

// Stand-in for PDMS's project (PdmsDars.dll), the project of type ProjectType.ePdmsType that the
// plug-in creates by name (Application.CreateProject). The PDMS installation and its databases are
// not here: each module opens on its own database held in memory (PdmsAccessor), empty at login,
// holding the elements made in the session, and those of no real PDMS. The user and database
// group are PDMS's own, so the login checks none.
namespace Pelretec.PdmsDars
{
    public class PdmsProject : Project
    {
        private uint m_nNextDbNumber = 1;

        public PdmsProject()
        {
            m_eType = ProjectType.ePdmsType;
        }

        public override Module OpenModule(string strModule)
        {
            Module module;
            if (m_ModuleDictionary.TryGetValue(strModule, out module))
                return module;
            try
            {
                PdmsAccessor access = new PdmsAccessor();
                access.AddDb(new DbCombo(m_nNextDbNumber++));
                World world = CreateWorld(strModule, access);
                module = new Module(this, strModule, world, access);
                LoadTransactionAssembly(strModule);
                this.ActiveModule = module;
                m_ModuleDictionary.Add(strModule, module);
            }
            catch (Exception e)
            {
                ErrorManager.Error(e, ErrorManager.eAssert);
            }
            return module;
        }

        protected override void Login(LoginInfo info)
        {
            m_loginInfo = info;
            if (string.IsNullOrEmpty(info.ModuleName))
                info.ModuleName = Module.DesignModule;
        }

        public override string Name
        {
            get { return m_loginInfo != null ? m_loginInfo.ProjectName : null; }
        }

        public override ProjectType Type
        {
            get { return ProjectType.ePdmsType; }
        }
    }
}
