/*
 * Links preselected pipe items whose connection points coincide. Start needs a module
 * preselection. SearchConnectable sorts the selected nodes and their descendants into branch ends
 * and into tees, crosses and nozzles, and Connect pairs them by position. Every link is made on
 * clones held in m_Clones, and all clones go into one MultiModifyOperate, so one ModifyMultiNode
 * call commits every change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.Graphics.EditorInput;
using Pelretec.Design.Pipe;
using Pelretec.Design.Primitives;
using Pelretec.CommonTransaction;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design;
using Application = Pelretec.FrameWork.Application;

namespace Pelretec.Design.PipeTransaction
{
    internal class ConnectPipeComponentTransaction : AbstractPipeTransaction
    {
        /// <summary>
        /// Branch heads and tails still free to connect. An end is removed as soon as it is paired,
        /// so it gets at most one link.
        /// </summary>
        private IList<BranchEndComponent> m_BranchEnds = new List<BranchEndComponent>();
        private IList<IPPointComponent> m_ConnectedComponentList = new List<IPPointComponent>();
        /// <summary>
        /// Maps each original to its single clone, so a fitting linked to several ends collects all
        /// its links on one object.
        /// </summary>
        private Dictionary<IPPointComponent, IPPointComponent> m_Clones = new Dictionary<IPPointComponent, IPPointComponent>();

        public override void Start()
        {
            try
            {
                // A selection picked at the prompt returns a different status, so only a module
                // preselection lets the command go on.
                if (GetSelection() != PromptStatus.ePreSelection)
                {
                    return;
                }
                SearchConnectable();
                Connect();
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        private void SearchConnectable()
        {
            foreach (NodeObject node in m_List)
            {
                SearchConnectable(node);
            }
        }

        /// <summary>
        /// A branch adds its head and tail plus any tee or cross directly among its SubObjects.
        /// Other containers are searched recursively, while branches, ends, components and nozzles
        /// stop the descent.
        /// </summary>
        private void SearchConnectable(NodeObject node)
        {
            if (node is Branch)
            {
                Branch branch = node as Branch;
                m_BranchEnds.Add(branch.GetBranchHead());
                m_BranchEnds.Add(branch.GetBranchTail());

                foreach (NodeObject child in branch.SubObjects)
                {
                    if (child.Type == PdmsTypeManager.TEE || child.Type == PdmsTypeManager.CROS)
                    {
                        m_ConnectedComponentList.Add(child as IPPointComponent);
                    }
                }
            }
            else if (node is BranchEndComponent)
            {
                m_BranchEnds.Add(node as BranchEndComponent);
            }
            else if (node is PipeComponent)
            {
                if (node.Type == PdmsTypeManager.TEE || node.Type == PdmsTypeManager.CROS)
                {
                    m_ConnectedComponentList.Add(node as IPPointComponent);
                }
            }
            else if (node is DesNozzle)
            {
                m_ConnectedComponentList.Add(node as IPPointComponent);
            }
            else
            {
                foreach (NodeObject child in node.SubObjects)
                {
                    SearchConnectable(child);
                }
            }
        }

        private void Connect()
        {
            MultiModifyOperate operates = new MultiModifyOperate();

            foreach (IPPointComponent comRef in m_ConnectedComponentList)
            {
                // Once every end is paired there is nothing left to match against, so the fitting
                // scan stops early.
                if (m_BranchEnds.Count == 0)
                {
                    break;
                }

                //注意：这里需要获取该对象全部的可能连接点
                IList<GmPPoint> ptList = comRef.GetConnectPointSet();
                foreach (GmPPoint pt in ptList)
                {
                    foreach (BranchEndComponent com in m_BranchEnds)
                    {
                        GePoint3d ptPos = com.GetArrivePoint().Axis.Location;
                        // The tolerance is a tenth of the configured pipe component distance: with
                        // a distance of 1.0, an end within 0.1 of a connect point is linked.
                        if (ptPos.IsEqualTo(pt.Axis.Location, Application.Config.ModelPrecision.PipecompDistance * 0.1))
                        {
                            Connect(comRef, com, operates);
                            m_BranchEnds.Remove(com);
                            // Leaving the inner loop right after Remove stops the enumeration from
                            // going on over the changed list. The next connect point of the
                            // fitting is then tried.
                            break;
                        }
                    }
                }
            }

            // The remaining ends are paired with each other. The first end is taken off, and the
            // first later end at the same arrive point is linked and removed. With ends A, B and C
            // where A and C coincide, A links to C, and B is left once the count drops to one.
            while (m_BranchEnds.Count > 1)
            {
                BranchEndComponent comRef = m_BranchEnds[0];
                m_BranchEnds.RemoveAt(0);
                GePoint3d ptPos = comRef.GetArrivePoint().Axis.Location;

                foreach (BranchEndComponent com in m_BranchEnds)
                {
                    GePoint3d ptLoc = com.GetArrivePoint().Axis.Location;
                    if (ptLoc.IsEqualTo(ptPos))
                    {
                        Connect(comRef, com, operates);
                        m_BranchEnds.Remove(com);
                        break;
                    }
                }
            }

            CommonTransaction.CommonTransInterface.ModifyMultiNode(operates);
        }

        private void Connect(IPPointComponent first, IPPointComponent second, MultiModifyOperate operates)
        {
            IPPointComponent curFirst = GetClone(first, operates);
            IPPointComponent curSecond = GetClone(second, operates);

            // The link is set on both clones, so each side records the other.
            curFirst.ConnectTo(curSecond as NodeObject, null);
            curSecond.ConnectTo(curFirst as NodeObject, null);
        }

        /// <summary>
        /// Returns the single clone of an original, creating it and recording its modification once.
        /// </summary>
        private IPPointComponent GetClone(IPPointComponent original, MultiModifyOperate operates)
        {
            IPPointComponent clone;
            if (!m_Clones.TryGetValue(original, out clone))
            {
                clone = original.Clone() as IPPointComponent;
                m_Clones.Add(original, clone);
                operates.Add(original as NodeObject, clone as NodeObject, false);
            }
            return clone;
        }
    }
}
