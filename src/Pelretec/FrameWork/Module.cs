/*
 * Represents one named module of a project. It holds a tree of NodeObjects under Root, the
 * persistence accessor that serves it, the current selection and its own undo/redo history. The
 * constructor links both ways: it sets the accessor's Owner to the module and passes the module to
 * a new CommandManager. It also starts with the root as the active object. Close clears the
 * selection and the history, then disposes the accessor.
 */
using System.Collections.Generic;
using Pelretec.FrameWork.BaseType;
using System.Reflection;
using System.Windows.Forms;
using Pelretec.Msg;
using Pelretec.CommonTransaction;

namespace Pelretec.FrameWork
{
    /// <summary>
    /// 几种模块：
    /// 词典库、
    /// 设计库（Pipeline、Equipment）
    /// 元件库（Catalog、Techroom、TechItem）
    /// 工程管理（Project）
    /// 管理模块（User、Group、Purview）
    /// 出图模块
    /// </summary>
    public class Module
    {
        public static readonly string DesignModule = PelretecEnumConverter.ToString(PelretecEnum.DESI);
        public static readonly string CataModule = PelretecEnumConverter.ToString(PelretecEnum.CATA);
        /// <summary>
        /// PropconModule is built from the same enum value as CataModule, so the two strings are
        /// equal and GetChineseName gives the same name for both.
        /// </summary>
        public static readonly string PropconModule = PelretecEnumConverter.ToString(PelretecEnum.CATA);
        public static readonly string LexiconModule = PelretecEnumConverter.ToString(PelretecEnum.DICT);
        public static readonly string AdminModule = PelretecEnumConverter.ToString(PelretecEnum.ADMIN);
        public static readonly string DraftModule = PelretecEnumConverter.ToString(PelretecEnum.PADD);

        private NodeObject m_ActiveObject;
        private NodeObject m_NodeObjct;
        private PersistAccessor m_Accessor;
        private Project m_Project;
        private string m_strModuleName;
        private CommandManager m_cmdManager;
        private SelectSet m_set = new SelectSet();

        /// <summary>
        /// 构造模块, 模块的数据是以 NodeObject 作为根节点组织成的树形结构
        /// </summary>
        /// <param name="strModuleName">模块名字</param>
        /// <param name="accessor">数据访问类实例</param>
        public Module(Project project, string strModuleName, NodeObject root, PersistAccessor accessor)
        {
            m_Project = project;
            this.Root = root;
            this.ActiveObject = root;
            this.Accessor = accessor;

            // Requires a non-null accessor. A null one throws here, before the module name and
            // command manager are set.
            accessor.Owner = this;
            m_strModuleName = strModuleName;

            m_cmdManager = new CommandManager(this); 
        }

        /// <summary>
        /// 关闭模块
        /// </summary>
        public void Close()
        {
            m_set.Clear();

            // Clearing the history also tells any UndoRedoStatus handlers that nothing can be
            // undone or redone.
            CommandManager.Clear();
            Accessor.Dispose();
        }

        public Project Owner
        {
            get { return m_Project; }
            set { m_Project = value; }
        }

        public NodeObject Root
        {
            get { return m_NodeObjct; }
            set { m_NodeObjct = value; }
        }

        public NodeObject ActiveObject
        {
            get { return m_ActiveObject; }
            set { m_ActiveObject = value; }
        }

        /// <summary>
        /// 模块名字
        /// </summary>
        public string Name
        {
            get { return m_strModuleName; }
        }

        public PersistAccessor Accessor
        {
            get { return m_Accessor; }
            set { m_Accessor = value; }
        }

        public CommandManager CommandManager
        {
            get { return m_cmdManager; }
        }

        public static string GetChineseName(PelretecEnum module)
        {
            return GetChineseName(PelretecEnumConverter.ToString(module));
        }

        /// <summary>
        /// Comparison is exact and case-sensitive. Names that match no module are returned
        /// unchanged.
        /// </summary>
        public static string GetChineseName(string strModule)
        {
            if (strModule == LexiconModule) return "词典库";
            if (strModule == DesignModule) return "设计库";
            if (strModule == CataModule) return "元件库";
            if (strModule == DraftModule) return "出图库";
            if (strModule == AdminModule) return "管理模块";
            return strModule;
        }


        public void SetSelectNodes(NodeObject node, bool append)
        {
            IList<NodeObject> nodes = new List<NodeObject>();
            nodes.Add(node);
            SetSelectNodes(nodes, append);
        }
        public void SetSelectNodes(IEnumerable<NodeObject> nodes, bool append)
        {
            m_set.Clear();
            m_set.Add(nodes);
        }
        public void SetSelectNodes(NodeObject node)
        {
            SetSelectNodes(node, false);
        }
        public void SetSelectNodes(IList<NodeObject> nodes)
        {
            SetSelectNodes(nodes, false);
        }

        public SelectSet SelectNodes
        {
            get { return m_set; }
            set
            {
                // Null clears the existing set in place instead of storing null, so SelectNodes
                // never returns null.
                if (value != null) m_set = value;
                else m_set.Clear();
            }
        }


    }
}
