/*
 * Provides a menu bar control whose first top-level item is a project menu: it holds an "open
 * project" entry, a separator, and one entry per open project. AddViewItem adds a project entry,
 * storing the project in the entry's Tag, and CloseProject later finds and removes it by that Tag.
 * AddMenu builds more top-level menus from XML, after the project menu, and recurses through
 * ImpAddMenu for nested items. Each XML element's attributes set an item's text and command,
 * whether it is enabled (based on whether a named assembly is loaded), and whether it is a
 * separator, hidden, check-flagged or replaces a CAD command. The methods reach the project menu
 * as Items[0], so it must stay at index 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;
using Pelretec.FrameWork;
using Pelretec;
using Pelretec.Msg;
using Pelretec.ProgramLogin;
using Message = Pelretec.Msg.Message;

namespace DaldaZo
{
    public class PelretecMenuControl : UserControl
    {
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ViewProjectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ViewProjectMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(287, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.MouseEnter += new System.EventHandler(this.menuStrip1_MouseEnter);
            // 
            // ViewProjectMenuItem
            // 
            this.ViewProjectMenuItem.Name = "ViewProjectMenuItem";
            this.ViewProjectMenuItem.Size = new System.Drawing.Size(41, 20);
            this.ViewProjectMenuItem.Text = "工程";
            // 
            // PelretecMenuControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.menuStrip1);
            this.Name = "PelretecMenuControl";
            this.Size = new System.Drawing.Size(287, 26);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Exposed to callers through the Menu property.
        /// </summary>
        private MenuStrip menuStrip1;
        /// <summary>
        /// The methods below reach this item through menuStrip1.Items[0], not through this field.
        /// </summary>
        private ToolStripMenuItem ViewProjectMenuItem;


        public PelretecMenuControl()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it reads Items[0], which only exists
            // once the designer code has run.
            InitMenuItem();
        }

        /// <summary>
        /// Puts the open-project entry and a separator at the top of the project menu, so project
        /// entries added later appear below the separator.
        /// </summary>
        private void InitMenuItem()
        {
            ToolStripMenuItem viewMenu = menuStrip1.Items[0] as ToolStripMenuItem;
            ToolStripMenuItem menuItem = new ToolStripMenuItem();
            menuItem.Text = "打开工程";
            menuItem.Click += new EventHandler(OnOpenProjectClicked);

            viewMenu.DropDownItems.Add(menuItem);
            viewMenu.DropDownItems.Add(new ToolStripSeparator());
        }

        protected void OnOpenProjectClicked(object sender, EventArgs arg)
        {
            // The login form is shown modeless and owned by this control, with isStartCAD turned
            // off.
            LoginForm dlg = new LoginForm();
            dlg.isStartCAD = false;
            dlg.Show(this);
        }

        /// <summary>
        /// The entry's Name doubles as its lookup key, so a second project with the same type and
        /// name gets no entry of its own, and the later call is ignored.
        /// </summary>
        public void AddViewItem(Project node)
        {
            ToolStripMenuItem viewMenu = menuStrip1.Items[0] as ToolStripMenuItem;

            ToolStripMenuItem menuItem = new ToolStripMenuItem();
            string type = "";
            if (node.Type == Pelretec.FrameWork.ProjectType.ePelretecType)
            {
                type = "Pelretec";
            }
            else
            {
                type = "Pdms";
            }
            // For example, a Pelretec project "A1" gives "Pelretec-A1". Every other type is shown as
            // "Pdms".
            menuItem.Text = string.Format("{0}-{1}",type,node.Name);
            menuItem.Name = menuItem.Text;
            menuItem.Tag = node;
            menuItem.Click += new EventHandler(OnViewItemClicked);

            // ContainsKey compares item Names, which is why the Name was set to the display text
            // above.
            if (!viewMenu.DropDownItems.ContainsKey(menuItem.Name))
            {
                viewMenu.DropDownItems.Add(menuItem);
            }
            
        }

       

        private void OnViewItemClicked(object sender, EventArgs arg)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            // The Tag holds the Project stored by AddViewItem; other items that use this handler
            // with a non-Project Tag do nothing.
            Project project = item.Tag as Project;
            if (project != null)
            {
                IProjectWindow wnd = project.MainForm;
                wnd.Show();
            }
        }

        /// <summary>
        /// Tags are compared by reference, so only the exact Project object passed to AddViewItem
        /// matches. If nothing matches, the menu is left unchanged.
        /// </summary>
        public void CloseProject(Project project)
        {
            ToolStripMenuItem viewMenu = menuStrip1.Items[0] as ToolStripMenuItem;
            int pos = -1;
            foreach (ToolStripItem item in viewMenu.DropDownItems)
            {
                if (item.Tag == project)
                {
                    pos = viewMenu.DropDownItems.IndexOf(item);
                    break;
                }
            }

            // Removal happens after the loop ends, so the collection is not changed while it is
            // being enumerated.
            if (pos >= 0)
            {
                viewMenu.DropDownItems.RemoveAt(pos);
            }

            
        }

        private void menuStrip1_MouseEnter(object sender, EventArgs e)
        {
            // Sent every time the mouse enters the strip, not only when an item is clicked.
            MessageCenter.Instance.SendMessage(new Message("SetFocusToAutoCAD"));
        }

        public MenuStrip Menu
        {
            get { return menuStrip1; }
        }

        /// <summary>
        /// For example, name="Tools" gives a top-level item with text "Tools" and Name
        /// "ToolsToolStripMenuItem". Any exception, such as a non-element root, is logged and then
        /// rethrown, and Update runs only on success.
        /// </summary>
        public void AddMenu(XmlNode rootNode )
        {
            try
            {
                XmlElement rootElem = rootNode as XmlElement;
                string name = rootElem.GetAttribute("name");

                ToolStripMenuItem menuItem = new ToolStripMenuItem();
                menuItem.Size = new System.Drawing.Size(41, 20);
                menuItem.Name = name + "ToolStripMenuItem";
                menuItem.Text = name;

                menuItem.Visible = true;
                menuItem.Enabled = IsEnable(rootElem);

                menuStrip1.Items.Add(menuItem);
                // Children that ImpAddMenu returns as null, because they are hidden or failed to
                // build, are left out.
                foreach (XmlNode node in rootNode.ChildNodes)
                {
                    if (node is XmlComment)
                    {
                        continue;
                    }

                    ToolStripItem childItem = ImpAddMenu(node);
                    if (childItem != null)
                    { 
                        menuItem.DropDownItems.Add(childItem);
                    }
                }
            }
            catch (Exception e)
            {
                ErrorManager.Error(e);
                throw e;
            }
            this.Update();
        }

        /// <summary>
        /// Returns a separator, null, or a PelretecMenuItem with its subtree. A non-element node
        /// leaves rootElem null, so GetAttribute throws. The error is logged and null is returned,
        /// so a bad entry drops only itself and its children.
        /// </summary>
        private ToolStripItem ImpAddMenu(XmlNode rootNode)
        {
            try
            {
                XmlElement rootElem = rootNode as XmlElement;
                string type = rootElem.GetAttribute("type");
                // Any non-empty type value makes a separator, and that element's children are
                // ignored.
                if (type != "")
                { 
                   return new ToolStripSeparator();
                }

                PelretecMenuItem menuItem = new PelretecMenuItem();
                menuItem.Size = new System.Drawing.Size(152, 22);
                menuItem.Text = rootElem.GetAttribute("name");
                menuItem.Command = rootElem.GetAttribute("command");
                menuItem.Enabled = IsEnable(rootElem);
                string useMsg = rootElem.GetAttribute("UseMessage");
                // Only the exact text "TRUE" is accepted here, while ReplaceCadCommand and Hide go
                // through Boolean.TryParse and ignore case.
                if ("TRUE" == useMsg)
                {
                    menuItem.UseMessage = true;
                }

                if (rootElem.HasAttribute("ReplaceCadCommand"))
                {
                    bool useCadCmd = false;
                    if (Boolean.TryParse(rootElem.GetAttribute("ReplaceCadCommand"), out useCadCmd))
                    {
                        if (useCadCmd)
                        {
                            // This runs before the Hide check, so an item that is both hidden and
                            // replacing is still registered with the manager.
                            ReplaceCadCommandManager.Instance.AddUndefineCommand(menuItem.Command);
                        }
                        // A value that does not parse leaves ReplaceCadCommand unset.
                        menuItem.ReplaceCadCommand = useCadCmd;
                    }                  
                }

                if (rootElem.HasAttribute("Hide"))
                {
                    bool Hide = false;
                    if (Boolean.TryParse(rootElem.GetAttribute("Hide"), out Hide))
                    {
                        if (Hide)
                        {
                            // A hidden item is dropped along with all its children.
                            return null;
                        }
                    }
                }
                //是否是有checked标志的
                if (rootElem.GetAttribute("CheckedFlag") == "TRUE")
                {
                    menuItem.IsCheckFlag = true;
                }

                menuItem.Visible = true;
                // Nested elements go through the same rules recursively, to any depth.
                foreach (XmlNode node in rootNode.ChildNodes)
                {
                    if (node is XmlComment)
                    {
                        continue;
                    }

                    PelretecMenuItem childmenuItem = new PelretecMenuItem();
                    ToolStripItem childItem = ImpAddMenu(node);
                    if (childItem != null)
                    { 
                        menuItem.DropDownItems.Add(childItem);
                    }
                }
                return menuItem;
            }
            catch (Exception e)
            {
                ErrorManager.Error(e);
            }

            return null;
        }

        /// <summary>
        /// Returns true when there is no Assembly attribute. Otherwise it returns true only if an
        /// assembly with that simple name is loaded in the current AppDomain, compared
        /// case-insensitively, e.g. Assembly="Foo.Bar" enables the item only if Foo.Bar is loaded.
        /// The check runs only once, when the menu is built.
        /// </summary>
        private bool IsEnable(XmlElement node)
        {
            string name = string.Format("{0}", node.GetAttribute("Assembly")).ToLower();
            if (name.Length > 0)
            {
                Assembly[] assemblys = AppDomain.CurrentDomain.GetAssemblies();
                foreach (System.Reflection.Assembly assembly in assemblys)
                {
                    if (name == assembly.GetName().Name.ToLower())
                    {
                        return true;
                    }
                }
                return false;
            }
            return true;
        }

    }
}
