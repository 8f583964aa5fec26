/*
 * Loads a system database folder, shows its component, valve and instrument path records as a
 * three-level tree, and converts the selected node into a batch of create operations. On load the
 * folder comes from a registry path with "\EDB" appended. The Browse button instead takes a folder
 * chosen by the user. Either way m_sysDbManager is replaced first and TreeViewInit then rebuilds
 * the tree. TreeViewInit creates the three fixed roots and passes each record to Add, which files
 * it under a standard group node and attaches a typed leaf. The convert button works on whatever
 * node is selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using Pelretec.CommonTransaction;
using Pelretec.SpecTransaction.UI;

namespace Pelretec.SpecTransaction.PdpDataManage
{
    public partial class PdpFormMain : FormEventHandler
    {
        /// <summary>
        /// Read by TreeViewInit and Add, so it must be assigned before either runs.
        /// </summary>
        private SysDataBaseManager m_sysDbManager = null;
        /// <summary>
        /// Root captions map to root nodes, and root caption plus standard name maps to a group
        /// node, so the same StdName under two roots gets two separate groups.
        /// </summary>
        private Dictionary<String, TreeNode> m_stand2TreeNode
            = new Dictionary<string, TreeNode>();

        public PdpFormMain()
        {
            InitializeComponent();
        }

        //转换到pdmax数据库中
        private void button_convertToPelretec_Click(object sender, EventArgs e)
        {
            try
            {
                //1、创建多对象操作集
                MultiCreateOperate mco = new MultiCreateOperate();
                // ConvertDown fills mco with create operations taken from the selected node.
                PdpManageTreeNode root = treeView_main.SelectedNode as PdpManageTreeNode;
                root.ConvertDown(mco);
                //2、执行操作集
                if (mco.Count > 0 && CommonTransInterface.CreateMultiNode(mco))
                {
                    // Success needs at least one gathered operation and a true result from
                    // CreateMultiNode; an empty batch reports failure without calling it.
                    MessageBox.Show("导出成功");
                    return;
                }
                MessageBox.Show("导出失败");
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex, ErrorManager.eAssert);
            }
        }

        private void button_openAllIdx_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    // The chosen folder is used as the database path directly, without the "\EDB"
                    // suffix added on load.
                    m_sysDbManager = new SysDataBaseManager(fbd.SelectedPath);
                    TreeViewInit();
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex, ErrorManager.eAssert);
            }
        }

        private void PdpFormMain_Load(object sender, EventArgs e)
        {
            try
            {
                //读注册表
                RegistryKey hklm = Registry.LocalMachine;
                // Path value "C:\X" gives the database path "C:\X\EDB"; if the key is absent,
                // m_sysDbManager keeps its earlier value and TreeViewInit still runs.
                RegistryKey software = hklm.OpenSubKey("SOFTWARE\\TELRANIA\\Piping");
                if (software != null)
                {
                    String address = software.GetValue("Path") as String;
                    software.Close();
                    m_sysDbManager = new SysDataBaseManager(address + "\\EDB");
                }
                TreeViewInit();
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        //树视图初始化
        private void TreeViewInit()
        {
            try
            {
                //清理视图
                treeView_main.Nodes.Clear();
                // Cleared together with the view because Dictionary.Add below would throw on root
                // keys left from a previous build.
                m_stand2TreeNode.Clear();

                #region 添加树的根节点
                PdpManageTreeNode pipeCompRoot = new PdpManageTreeNode("管件");
                PdpManageTreeNode stdValveRoot = new PdpManageTreeNode("标准阀门");
                PdpManageTreeNode factoryValveRoot = new PdpManageTreeNode("厂家阀门");
                treeView_main.Nodes.Add(pipeCompRoot);
                treeView_main.Nodes.Add(stdValveRoot);
                treeView_main.Nodes.Add(factoryValveRoot);
                m_stand2TreeNode.Add("管件", pipeCompRoot);
                m_stand2TreeNode.Add("标准阀门", stdValveRoot);
                m_stand2TreeNode.Add("厂家阀门", factoryValveRoot);
                #endregion

                // Records are added in this order: components, then valves, then instruments, each
                // in query order.
                IList<PdpPathForComp> comps = m_sysDbManager.Query<PdpPathForComp>();
                IList<PdpPathForValve> valves = m_sysDbManager.Query<PdpPathForValve>();
                IList<PdpPathForInstru> instrus = m_sysDbManager.Query<PdpPathForInstru>();

                foreach (PdpPathForComp c in comps)
                {
                    this.Add(c);
                }
                foreach (PdpPathForValve v in valves)
                {
                    this.Add(v);
                }
                foreach (PdpPathForInstru ins in instrus)
                {
                    this.Add(ins);
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        private void Add(PdpPathForBase pdpPath)
        {
            try
            {
                // A valve goes under 标准阀门 when Flag is true and under 厂家阀门 otherwise; every other
                // record type, instruments included, goes under 管件.
                String root = pdpPath is PdpPathForValve ? 
                    (pdpPath as PdpPathForValve).Flag ? "标准阀门" :"厂家阀门" : "管件";
                TreeNode standard;
                // For example, root "管件" plus StdName "GB" gives the key "管件GB"; the first record
                // with that key creates a group captioned by GetDescription, and later ones reuse
                // it.
                if (!m_stand2TreeNode.TryGetValue(root + pdpPath.StdName, out standard))
                {
                    standard = new PdpManageTreeNode(
                        m_sysDbManager.GetDescription(pdpPath.StdName));
                    m_stand2TreeNode.Add(root + pdpPath.StdName, standard);
                    m_stand2TreeNode[root].Nodes.Add(standard);
                }
                PdpLeafTreeNode node = null;
                // The suffix is upper-cased, so matching the database file name ignores case.
                String eType = pdpPath.GetDbName(m_sysDbManager.EDBFullPath).ToUpper();
                //阀门
                if (eType.EndsWith("VALUE.DBF"))
                {
                    node = new PdpLeafTreeNode(pdpPath,
                        m_sysDbManager, new PdpValveProcessor());
                }//管件
                else if (eType.EndsWith("PIPE.DBF"))
                { 
                    node =  new PdpLeafTreeNode(pdpPath,
                        m_sysDbManager, new PdpPipeCompProcessor());
                }//垫片
                else if (eType.EndsWith("GASK.DBF"))
                { 
                    node =  new PdpLeafTreeNode(pdpPath,
                        m_sysDbManager, new PdpGaskProcessor());
                }//仪表
                else if (eType.EndsWith("INSTRU.DBF"))
                { 
                    // Instrument databases share the pipe component processor.
                    node =  new PdpLeafTreeNode(pdpPath,
                        m_sysDbManager, new PdpPipeCompProcessor());
                }//管嘴
                else if (eType.EndsWith("NOZZLE.DBF"))
                { 
                    node =  new PdpLeafTreeNode(pdpPath,
                        m_sysDbManager, new PdpNozzleProcessor());
                }
                else if (eType.EndsWith("BOLT.DBF"))
                { 

                }
                else
                {
                    // Thrown after the group node was already attached, so the group stays even
                    // though this record gets no leaf.
                    throw new Exception("无法识别的数据库");
                }
                // A BOLT.DBF database leaves node null, so no leaf is added for it.
                if (node != null)
                {
                    // The leaf caption is the description of the record's Item, not its standard.
                    node.Text = m_sysDbManager.GetDescription(pdpPath.Item);
                    standard.Nodes.Add(node);
                }
            }
            catch (Exception ex)
            {
                // Errors are handled per record, so TreeViewInit goes on to the next record.
                ErrorManager.Error(ex);
            }
        }
    }
}
