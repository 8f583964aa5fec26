/*
 * Builds one menu bar inside an AutoCAD palette set and shares it through a single static
 * instance. On the first call, MenuLoad reads an XML file from the config\menu folder under the
 * application path. MakeMenu turns that file into a menu control, which is then docked at the top
 * of the window. Later calls only add a view item for the given project. EnableFlag finds a menu
 * item by its text with a recursive search and sets its check mark. EnableMenu enables or disables
 * the whole palette window through the Win32 EnableWindow call.
 */
namespace DaldaZo
{
    using Autodesk.AutoCAD.Windows;
    using Pelretec;
    using Pelretec.FrameWork;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Xml;
    using Application = Pelretec.FrameWork.Application;

    public class PelretecMenuManager
    {
        /// <summary>
        /// Created when the class is first used; Instance hands this same object to every caller.
        /// </summary>
        private static PelretecMenuManager m_instance = new PelretecMenuManager();
        private PaletteSet MenuContainer = new PaletteSet("PelretecMenuBar");
        /// <summary>
        /// Null until MenuLoad builds the menu, after which the same control is reused for every
        /// later project.
        /// </summary>
        private PelretecMenuControl m_ShowMenu;
        private PelretecTabControl m_Control = new PelretecTabControl();

        [DllImport("user32.dll", EntryPoint = "EnableWindow")]
        public static extern int EnableWindow(IntPtr hwnd, bool bEnable);

        public static PelretecMenuManager Instance()
        {
            return m_instance;
        }
        public void Remove(string strModule)
        {
            this.m_Control.ReMoveTabPage(strModule);
        }
        public void CloseProject(Project project)
        {
            m_ShowMenu.CloseProject(project);
            Application.Instance().CloseProject(project.Name, project.Type);
        }

        public void EnableMenu(bool isTrue)
        {
            EnableWindow(MenuContainer.Handle, isTrue);
        }

        /// <summary>
        /// 加载Menu
        /// </summary>
        public void MenuLoad(string strMoudleName, Project project)
        {
            // The incoming name is overwritten, so the file read is always the one named by
            // Module.DesignModule, for example config\menu\ followed by that name and .xml.
            strMoudleName = Module.DesignModule;
            if (m_ShowMenu != null)
            {
                m_ShowMenu.AddViewItem(project);
                return;
            }

            try
            {
                string filePath = Application.Instance().PelretecPath + "\\config\\menu\\";
                string fileNames = strMoudleName + ".xml";
                string FileName = filePath + fileNames;
                // The exception is caught below and reported, which leaves m_ShowMenu null so a
                // later call tries to load again.
                if (!File.Exists(FileName))
                {
                    throw new Exception("您要加载的模块的菜单文件不存在~");
                }
                this.m_ShowMenu = this.MakeMenu(FileName);
                this.m_ShowMenu.AddViewItem(project);
                MenuContainer.Add("", m_ShowMenu);
                MenuContainer.Visible = true;
                MenuContainer.Style = PaletteSetStyles.ShowCloseButton;
                MenuContainer.Size = new Size(300, 28);
                // Setting the minimum to the initial 300 by 28 size stops the palette from being
                // shrunk below it.
                MenuContainer.MinimumSize = MenuContainer.Size;
                MenuContainer.Dock = DockSides.Top;
            }
            catch (Exception e)
            {
                ErrorManager.Error(e);
            }
        }
        /// <summary>
        /// 用Xml生成菜单
        /// </summary>
        protected PelretecMenuControl MakeMenu(string strCuiConfig)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                // With no resolver, the document does not fetch external resources such as DTDs
                // while loading.
                document.XmlResolver = null;
                using (StreamReader reader = new StreamReader(strCuiConfig))
                {
                    document.Load(reader);
                }
                // If the file has no MenuRoot element, node is null and the loop throws; the catch
                // reports it and the method returns null.
                XmlNode node = document.SelectSingleNode("/MenuRoot");
                PelretecMenuControl control = new PelretecMenuControl();
                foreach (XmlNode menuNode in node.ChildNodes)
                {
                    // Comments under MenuRoot are skipped, and every other child node is handed to
                    // AddMenu in document order.
                    if ((menuNode is XmlComment))
                    {
                        continue;
                    }
                    control.AddMenu(menuNode);
                }
                return control;
            }
            catch (Exception e)
            {
                ErrorManager.Error(e);
            }
            return null;
        }

        public void EnableFlag(string strItemName, bool bEnableFlag)
        {
            try
            {
                MenuStrip m_Menu = m_ShowMenu.Menu;
                ToolStripMenuItem tsmi = SearchItem(m_Menu.Items, strItemName);
                if (tsmi != null)
                {
                    // Only the check mark is changed; the item's enabled state is left as it is.
                    tsmi.Checked = bEnableFlag;
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        private ToolStripMenuItem SearchItem(ToolStripItemCollection collect, string strName)
        {
            foreach (object o in collect)
            {
                // Items that are not menu items, such as separators, are skipped along with their
                // children.
                ToolStripMenuItem item = o as ToolStripMenuItem;
                if (item != null)
                {
                    if (item.Text == strName)
                    {
                        return item;
                    }
                    // The search is depth first: an item's own text is checked before its submenu,
                    // and the first match found is returned.
                    ToolStripMenuItem temp = SearchItem(item.DropDownItems, strName);
                    if (temp != null)
                    {
                        return temp;
                    }
                }
            }
            return null;
        }
    }
}
