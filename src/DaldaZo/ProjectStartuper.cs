/*
 * Brings a Pelretec project up inside CAD. Start initialises the licence, then reads the saved
 * login settings, opens and logs into the project, and opens the catalogue, design and configured
 * modules. After that it loads plug-in assemblies, shows the navigation window and loads the
 * module's menu. Last, it shows the licence dialog if the licence failed or is unregistered.
 * InitProject fills the login info, project and module fields that the later steps read, so the
 * order of calls in Start matters.
 */
using System;
using System.Collections.Generic;
using Pelretec.Licence;
using Pelretec.Msg;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec;
using System.IO;
using Pelretec.Graphics.GeometricModel;
using Pelretec.CommandUI;
using Application = Pelretec.FrameWork.Application;
using Message = Pelretec.Msg.Message;
namespace DaldaZo
{
    internal class ProjectStartuper
    {
        #region member
        /// <summary>
        /// Groups CAD releases under the three folders of version-specific assemblies: 2006, 2007
        /// and 2010.
        /// </summary>
        private enum CadVersion
        {
            Cad06,
            Cad07,
            Cad10,
        }
        /// <summary>
        /// Static, so it spans all instances. Initialize and the LoadProject message each create a
        /// new ProjectStartuper, yet assemblies load only on the first Start in the process.
        /// </summary>
        private static bool ms_IsFristStart = true;
        //贯穿了整个类Start
        private LoginInfo m_Info = new LoginInfo();
        private Module m_module;
        private Project m_Project;
        #endregion

        public void Start()
        {
            // The licence result is kept and only acted on at the end. A failed licence does not
            // stop the project from starting.
            bool bInitLicence = LicenceManager.Instance.InitLicence();
            // InitProject reports its failures by throwing, so those exceptions leave Start and
            // reach the caller.
            if (!InitProject())
            {
                return;
            }

            LoadAssembly();
            LoadNavigation();
            LoadMenu();


            LicenceManager.Instance.SendMessage();


            if (!bInitLicence || LicenceManager.Instance.IsNotReg())
            {
                Message msg = new Message("ShowLicenceDlg");
                msg.Invoke();
            }
        }

        #region 模块加载

        private bool InitProject()
        {
            Application app = Application.Instance();

            // When LoadXml returns null, a default LoginInfo is used, and the project name, type
            // and module come from its defaults.
            m_Info = SerializeConfig.LoadXml(typeof(LoginInfo)) as LoginInfo;
            if (m_Info == null)
            {
                m_Info = new LoginInfo();
            }
            m_Project = app.OpenProject(m_Info.ProjectName, m_Info.ProjectType);
            if (m_Project == null)
            {
                throw new System.Exception("无法打开项目" + m_Info.ProjectName + "请检查该项目是否存在！");
            }

            string strFailReason;
            if (!m_Project.Login(m_Info, out strFailReason))
            {
                throw new System.Exception("项目" + m_Info.ProjectName + "登陆不成功,错误原因为：" + strFailReason);
            }
            // InitProject therefore either returns true or throws. A false from InitModele,
            // whether it comes from a caught error or from a module that failed to open, is
            // reported with this single message.
            if (InitModele(m_Info))
            {
                return true;
            }

            throw new System.Exception("当前项目未包含任何数据库");

        }

        private bool InitModele(LoginInfo info)
        {
            try
            {
                // 显示进度条
                if (m_Project is PelretecProject)
                {
                    // Only for a PelretecProject is the progress bar shown, with the id of every
                    // database in the current Mdb as its list. Other project types open their
                    // modules without a bar.
                    IList<object> IdList = new List<object>();
                    foreach (Pelretec.Admin.DB db in (m_Project as PelretecProject).CurMdb.Db)
                    {
                        IdList.Add(db.Id);
                    }

                    ProgressBarManager.Show();
                    ProgressBarManager.SetAutoChangeList(IdList);
                }

                // The catalogue and design modules open inside the try, so a failure there is
                // shown and returns false. The finally closes the progress bar on both paths.
                m_Project.OpenModule(Module.CataModule);
                m_Project.OpenModule(Module.DesignModule);
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(ex);
                MessageBox.Show(ex.Message);
                return false;
            }
            finally
            {
                ProgressBarManager.Close();
            }

            // The configured module opens after the bar is closed and outside the try, so an
            // exception here is not caught in this method. A null result means failure, and
            // otherwise the module's root becomes the application's active object.
            Module module = m_Project.OpenModule(info.ModuleName);
            if (module != null)
            {
                m_module = module;
                Application.Instance().ActiveObject = m_module.Root;
                return true;
            }
            return false;

        }

        private void LoadMenu()
        {
            PelretecMenuManager.Instance().MenuLoad(m_Info.ModuleName, m_Project);
        }
        /// <summary>
        /// 加载窗体
        /// </summary>
        private void LoadNavigation()
        {
            try
            {
                // Only a ProjectWindowUI main form is handled. Any other window type skips
                // navigation entirely.
                IProjectWindow navForms = m_Project.MainForm;
                ProjectWindowUI mainForm = navForms as ProjectWindowUI;
                if (mainForm == null)
                {
                    return;
                }
                // Setup runs only while the form is hidden. A later Start with the form already
                // open keeps its owner and title and only switches the navigation.
                if (!mainForm.Visible)
                {
                    mainForm.NodeOwner = m_Project;

                    string projectText = m_Info.ProjectName;

                    // The title gets a type prefix, so a Pelretec-type project named Plant shows
                    // as Pelretec-Plant. Other project types keep the bare name.
                    if (m_Info.ProjectType == ProjectType.ePelretecType)
                    {
                        projectText = "Pelretec-" + projectText;
                    }
                    else if (m_Info.ProjectType == ProjectType.ePdmsType)
                    {
                        projectText = "Pdms-" + projectText;

                    }
                    mainForm.Text = projectText;

                    mainForm.Show();
                }

                // Navigation is switched to the module that InitModele opened, converting its name
                // to the matching enum value.
                mainForm.ShowNavigation(PelretecEnumConverter.FromString(m_module.Name));


            }
            catch (Exception ex)
            {
                // Errors are only logged, so Start carries on to loading the menu.
                ErrorManager.Error(ex);
            }
        }
        #endregion

        #region 模块加载

        /// <summary>
        /// Matches by substring, checked in order. For example, "AutoCAD 2008" contains 2008 and
        /// maps to Cad07, while a string containing both 2006 and 2010 maps to Cad06. Any string
        /// without a listed year falls back to Cad10.
        /// </summary>
        private CadVersion GetCadVersion(string strCadVersion)
        {
            if (strCadVersion.IndexOf("2006") != -1)
            {
                return CadVersion.Cad06;
            }
            if (strCadVersion.IndexOf("2007") != -1 || strCadVersion.IndexOf("2008") != -1 || strCadVersion.IndexOf("2009") != -1)
            {
                return CadVersion.Cad07;
            }

            if (strCadVersion.IndexOf("2010") != -1 || strCadVersion.IndexOf("2011") != -1 || strCadVersion.IndexOf("2012") != -1)
            {
                return CadVersion.Cad10;
            }

            return CadVersion.Cad10;
        }

        private void LoadAssembly()
        {
            try
            {
                // The flag is cleared before loading starts, so an exception partway through
                // (logged by the catch below) leaves the rest unloaded, and later Start calls do
                // not retry.
                if (!ms_IsFristStart)
                {
                    return;
                }
                ms_IsFristStart = false;

                // Shared assemblies load first, then the set for the detected CAD release, then
                // the transaction assemblies. Any path that does not exist is skipped by the
                // overload below.
                LoadAssembly(Application.Instance().ApplicatinPath + "\\GeometricModel.dll");
                LoadAssembly(Application.Instance().ApplicatinPath + "\\BaseTransactionInterface.dll");
                LoadAssembly(Application.Instance().ApplicatinPath + "\\CommonForms.dll");
                LoadAssembly(Application.Instance().ApplicatinPath + "\\CadFacade.dll");
                LoadAssembly(Application.Instance().ApplicatinPath + "\\CadExtensions.dll");
                LoadAssembly(Application.Instance().ApplicatinPath + "\\RalriNo.dll");

                CadVersion version = GetCadVersion(m_Info.CadVersion);

                if (version == CadVersion.Cad06)
                {
                    LoadAssembly(Application.Instance().ApplicatinPath + "\\2006\\GraphicsAcadImplement.dll");
                    LoadAssembly(Application.Instance().ApplicatinPath + "\\2006\\DraftProfile.dll");
                    LoadAssembly(Application.Instance().ApplicatinPath + "\\2006\\CadWrapper.dll");
                    LoadAssembly(Application.Instance().ApplicatinPath + "\\2006\\SellaRa.dll");
                }
                else if (version == CadVersion.Cad07)
                {
                    LoadAssembly(Application.Instance().ApplicatinPath + "\\2007\\GraphicsAcadImplement.dll");
                    LoadAssembly(Application.Instance().ApplicatinPath + "\\2007\\DraftProfile.dll");
                    LoadAssembly(Application.Instance().ApplicatinPath + "\\2007\\CadWrapper.dll");
                    LoadAssembly(Application.Instance().ApplicatinPath + "\\2007\\SellaRa.dll");
                }
                else if (version == CadVersion.Cad10)
                {
                    LoadAssembly(Application.Instance().ApplicatinPath + "\\2010\\GraphicsAcadImplement.dll");
                    LoadAssembly(Application.Instance().ApplicatinPath + "\\2010\\DraftProfile.dll");
                    LoadAssembly(Application.Instance().ApplicatinPath + "\\2010\\CadWrapper.dll");
                    LoadAssembly(Application.Instance().ApplicatinPath + "\\2010\\SellaRa.dll");
                }

                LoadAssembly(Application.Instance().ApplicatinPath + "\\BaseCommand.dll");
                LoadAssembly(Application.Instance().ApplicatinPath + "\\DesignTransaction.dll");
                LoadAssembly(Application.Instance().ApplicatinPath + "\\PipeTransaction.dll");
                LoadAssembly(Application.Instance().ApplicatinPath + "\\HvacTransaction.dll");
                LoadAssembly(Application.Instance().ApplicatinPath + "\\EquipmentTransaction.dll");
                LoadAssembly(Application.Instance().ApplicatinPath + "\\StructureTransaction.dll");
                LoadAssembly(Application.Instance().ApplicatinPath + "\\DesignClashDetection.dll");
                LoadAssembly(Application.Instance().ApplicatinPath + "\\DraftTransaction.dll");
                LoadAssembly(Application.Instance().ApplicatinPath + "\\DraftModifySpec.dll");
                LoadAssembly(Application.Instance().ApplicatinPath + "\\PADDTransaction.dll");
                LoadAssembly(Application.Instance().ApplicatinPath + "\\CatalogueTransaction.dll");
                LoadAssembly(Application.Instance().ApplicatinPath + "\\SpecTransaction.dll");


                // Every DLL in the Plugin folder is loaded too, except those whose lowercased file
                // names start with nhibernate, pdmaxbase or acdb.
                DirectoryInfo directory = new DirectoryInfo(Application.Instance().ApplicatinPath + "\\Plugin");
                if (directory.Exists)
                {
                    string fileName;
                    foreach (FileInfo fileInfo in directory.GetFiles("*.dll"))
                    {
                        fileName = fileInfo.Name.ToLower();
                        if (!fileName.StartsWith("nhibernate") && !fileName.StartsWith("pdmaxbase") && !fileName.StartsWith("acdb"))
                        {
                            LoadAssembly(fileInfo.FullName);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// Returns null both for a missing file and for a load failure. In the failure case it logs
        /// both the path and the exception. Callers in this class ignore the result.
        /// </summary>
        private System.Reflection.Assembly LoadAssembly(string strFile)
        {
            try
            {
                if (!File.Exists(strFile))
                {
                    return null;
                }
                return System.Reflection.Assembly.LoadFrom(strFile);
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(strFile);
                ErrorManager.Error(ex);
            }
            return null;
        }
        #endregion
    }
}
