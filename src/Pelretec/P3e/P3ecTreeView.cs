/*
 * Shows project data as a lazily expanded tree and loads that data through NHibernate into linked
 * objects. Setting RootNode on the tree view adds one node, and any node whose item has children
 * gets a single untagged placeholder child so it can be expanded. Expanding replaces that
 * placeholder with nodes built from the item's Subs. Selecting a node stores its Tag as
 * CurrentNode and raises SelectNodeEvent. DbManager.Refresh reads all Project, ProjWBS and Task
 * rows into dictionaries keyed by ObjId, then links them by their id fields and picks a WBS with
 * parent id 0 as WBSWorld.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using NHibernate;

namespace Pelretec.P3e
{
    public class P3ecTreeView : TreeView
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The constructor calls this once, so each handler is attached once per instance.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // P3ecTreeView
            // 
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.FullRowSelect = true;
            this.HideSelection = false;

            this.LineColor = Color.Black;

            this.BeforeExpand += new TreeViewCancelEventHandler(SimpleNavigation_BeforeExpand);
            this.AfterSelect += new TreeViewEventHandler(SimpleNavigation_AfterSelect);
            this.ResumeLayout(false);

        }

        public P3ecTreeView()
        {
            InitializeComponent();
        }

        private P3eBaseObject m_nodeRoot;
        /// <summary>
        /// Starts as the root when RootNode is set, then follows selection; it becomes null if a
        /// selected node's Tag is not a P3eBaseObject.
        /// </summary>
        private P3eBaseObject m_nodeCurrent;
        public P3eBaseObject CurrentNode
        {
            get
            {
                 return m_nodeCurrent;
            }
        }

        public P3eBaseObject RootNode
        {
            set
            {
                // A null value is ignored, so the existing tree and root stay as they were.
                if (value == null) return;

                this.Nodes.Clear();

                this.m_nodeRoot = value;
                this.m_nodeCurrent = value;

                TreeNode pNode = new TreeNode();
                pNode.Text = m_nodeRoot.ToString();
                pNode.Tag = m_nodeRoot;
                // Only the count is checked here; child nodes are built on expand, so the
                // hierarchy is not walked up front.
                if (m_nodeRoot.Subs.Count > 0)
                {
                    //加上幕后英雄的节点
                    pNode.Nodes.Add("我是幕后英雄！");
                }
                this.Nodes.Add(pNode);
            }
            get
            {
                 return this.m_nodeRoot;
            }
        }

        private SelectNodeEvent m_selectNodeHandler;
        public event SelectNodeEvent SelectNodeEvent
        {
            add
            {
                // Locking makes the read-modify-write of the delegate field atomic, so concurrent
                // subscriptions do not lose handlers.
                lock (this)
                {
                    m_selectNodeHandler += value;
                }
            }
            remove
            {
                lock(this) {
                    m_selectNodeHandler -= value;
                }
            }
        }

        private void SimpleNavigation_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // A placeholder is recognised as a lone child with a null Tag. Real child nodes carry
            // their item as Tag, so after the first expansion this test fails and collapsing and
            // re-expanding keeps the built nodes.
            if ((e.Node.Nodes.Count == 1) && (e.Node.Nodes[0].Tag == null))
            {
                //现在要把下面的节点都加上
                e.Node.Nodes.Clear();
                // If the Tag is not a P3eBaseObject, the node is left with no children after the
                // clear.
                P3eBaseObject parentwbs = e.Node.Tag as P3eBaseObject;
                if (parentwbs != null)
                {
                    TreeNode sn;
                    foreach (P3eBaseObject wbs in parentwbs.Subs)
                    {
                        sn = new TreeNode();
                        sn.Text = wbs.ToString();
                        sn.Tag = wbs;
                        // Each child gets its own placeholder, so the tree grows one level per
                        // expansion.
                        if (wbs.Subs.Count > 0)
                        {
                            //加上幕后英雄的节点
                            sn.Nodes.Add("我是幕后英雄！");
                        }
                        e.Node.Nodes.Add(sn);
                    }
                }
            }
        }

        private void SimpleNavigation_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.m_nodeCurrent = e.Node.Tag as P3eBaseObject;
            // Skips the call when nobody has subscribed; handlers receive null for a node without
            // a P3eBaseObject Tag.
            if(this.m_selectNodeHandler != null)
                m_selectNodeHandler(this.m_nodeCurrent);
        }
    }

    ///<summary>
    ///管理数据源
    ///</summary>
    class DbManager
    {
        private DbConfig m_DbConfig;
        private IDictionary<int, Project> m_prjDict = new Dictionary<int, Project>();
        private IDictionary<int, ProjWBS> m_wbsDict = new Dictionary<int, ProjWBS>();
        private IDictionary<int, Task> m_taskDict = new Dictionary<int, Task>();
        private ProjWBS m_world;

        public DbManager()
        {
            this.m_DbConfig = new DbConfig();
        }

        public DbManager(DbConfig config)
        {
            this.m_DbConfig = config;
        }

        public DbConfig DbConfig
        {
            set
            {
                this.m_DbConfig = value;
            }
            get
            {
                return this.m_DbConfig;
            }
        }

        public ProjWBS WBSWorld
        {
            set
            {
                m_world = value;
            }
            get
            {
                return m_world;
            }
        }

        public void Refresh()
        {
            IList<Project> listProj;
            IList<ProjWBS> listWBS;
            IList<Task> listTask;

            // The session is only used for the three queries; all linking below runs in memory
            // after it is disposed.
            using (ISession session = GetSession())
            {
                m_world = null;
                m_prjDict.Clear();
                m_wbsDict.Clear();
                m_taskDict.Clear();

                listProj = session.CreateQuery("from Project").List<Project>();
                listWBS = session.CreateQuery("from ProjWBS").List<ProjWBS>();
                listTask = session.CreateQuery("from Task").List<Task>();

                foreach (Project prj in listProj)
                {
                    // Dictionary.Add throws on a duplicate ObjId, leaving the caches partly filled
                    // and m_world null.
                    this.m_prjDict.Add(prj.ObjId, prj);
                }
                foreach (ProjWBS wbs in listWBS)
                {
                    this.m_wbsDict.Add(wbs.ObjId, wbs);
                }
                foreach (Task task in listTask)
                {
                    this.m_taskDict.Add(task.ObjId, task);
                }
            }

            Project findPrj;
            // For example, a project with Origprojid 7 gets the loaded project whose ObjId is 7;
            // when no such project exists, OriBasePrj is null.
            foreach (Project prj in this.m_prjDict.Values)
            {
                findPrj = null;
                if (this.m_prjDict.TryGetValue(prj.Origprojid, out findPrj))
                {
                    prj.OriBasePrj = findPrj;
                }
                else
                {
                    prj.OriBasePrj = null;
                }
            }


            Project prjParent;
            //处理wbs的Prj(Project)
            foreach (ProjWBS wbs in m_wbsDict.Values)
            {
                // When Projid matches no project, Prj keeps whatever value it already had.
                if (this.m_prjDict.TryGetValue(wbs.Projid, out prjParent))
                {
                    wbs.Prj = prjParent;
                }
            }

            //处理wbs的Owner(ProjWBS)和subs
            ProjWBS wbsparentObj;
            foreach (ProjWBS wbs in m_wbsDict.Values)
            {
                // Only WBS items whose project has no OriBasePrj are linked; others get no Owner
                // and join no Subs list. IndexOf keeps an item from being added twice.
                if (wbs.Prj != null && wbs.Prj.OriBasePrj == null && this.m_wbsDict.TryGetValue(wbs.Parentwbsid, out wbsparentObj))
                {
                    if (wbsparentObj.Subs.IndexOf(wbs)<0)
                    {
                        wbsparentObj.Subs.Add(wbs);
                    }

                    wbs.Owner = wbsparentObj;
                }
            }

            // Every WBS with parent id 0 is checked regardless of project, so with several the
            // last one enumerated wins; with none, WBSWorld stays null.
            foreach (ProjWBS wbs in m_wbsDict.Values)
            {
                if (wbs.Parentwbsid == 0)
                {
                    m_world = wbs;
                }
            }

            //处理task的subs和owner
            ProjWBS wbsOwnerObj;
            foreach (Task task in m_taskDict.Values)
            {
                // Tasks are attached by Wbsid with no project filter, after the WBS children in
                // Subs; a task whose Wbsid matches nothing keeps no Owner.
                if (this.m_wbsDict.TryGetValue(task.Wbsid, out wbsOwnerObj))
                {
                    wbsOwnerObj.Subs.Add(task);
                    task.Owner = wbsOwnerObj;
                }
            }
        }

        /// <summary>
        /// Builds a new configuration and session factory on each call; the caller owns the
        /// returned session and must dispose it.
        /// </summary>
        private ISession GetSession()
        {
            ISession session = null;
            NHibernate.Cfg.Configuration cfg = new NHibernate.Cfg.Configuration();
            cfg = cfg.Configure(m_DbConfig.BuildXmlReader());
            // The P3e types' mappings: the resources of their old assembly, Pelretec.P3e.
            foreach (string strRes in this.GetType().Assembly.GetManifestResourceNames())
            {
                if (strRes.StartsWith("Pelretec.P3e.") && strRes.EndsWith(".hbm.xml"))
                    cfg = cfg.AddResource(strRes, this.GetType().Assembly);
            }
            session = cfg.BuildSessionFactory().OpenSession();
            // Changes made to loaded objects are not flushed to the database automatically.
            session.FlushMode = FlushMode.Never;
            return session;
        }
    }
}
