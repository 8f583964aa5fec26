/*
 * Groups frame members at two levels. A CombinatedElements group accepts frame elements with one
 * type, ProSeq, MatSeq and angle whose end points lie on a base line set by its first element. It
 * keeps them as CombinatedElement chains: ordered runs in which each element's end node is the
 * next element's start node. Elements join a chain by matching node numbers and direction, after
 * being reversed if needed, and CombinateAllElements later merges chains that meet. Each chain
 * also carries a level and links to its nodes, which together decide where it is cut back into
 * frame elements.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Plugin.AlviRen
{
    public class CombinatedElements
    {
        private List<CombinatedElement> m_Combinates = new List<CombinatedElement>();

        private List<PointNode> m_PointNodes;

        /// <summary>
        /// The group key is copied from the first element passed to Add. It stays -1, -1, empty
        /// type and zero angle until then.
        /// </summary>
        private int m_nSection = -1;

        private int m_nMaterial = -1;

        private string m_strType = "";

        private double m_dAngle;

        /// <summary>
        /// This base line runs through the first element. It stays default-constructed if that
        /// element had coincident end points.
        /// </summary>
        private GeLine3d m_Line=new GeLine3d();

        public CombinatedElements(List<PointNode> pointNodes)
        {
            m_PointNodes = pointNodes;
        }

        public List<CombinatedElement> Combinates
        {
            get { return m_Combinates; }
        }

        /// <summary>
        /// Finds the first chain in list that can join ele, merges it into ele and returns it so
        /// the caller can remove it; returns null if none can. With the same direction, the chains
        /// join when one's last node is the other's first node. With another direction, they join
        /// when both chains start or both end at the same node, and the found chain is reversed
        /// first. Example: ele 1→2→3 and next 5→4→3 share end node 3, so next becomes 3→4→5 and is
        /// appended.
        /// </summary>
        private CombinatedElement Combinate(CombinatedElement ele, List<CombinatedElement> list)
        {
            int first = ele.First;
            int last = ele.Last;
            GeDirection3d vDir = ele.Dir;
            foreach(CombinatedElement next in list)
            {
                int nNextFirst = next.First;
                int nNextLast = next.Last;
                GeDirection3d vNextDir = next.Dir;
                if (vNextDir.IsEqualTo(vDir))
                {
                    if (first == nNextLast || last == nNextFirst)
                    {
                        ele.Add(next);
                        return next;
                    }
                }
                else
                {
                    if (first == nNextFirst || last == nNextLast)
                    {
                        ele.AddInvert(next);
                        return next;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Takes the first remaining chain and keeps absorbing any chain that joins it until none
        /// does, then sets it aside. Absorbed chains are dropped. The set-aside chains become the
        /// group's content, in the order they were taken.
        /// </summary>
        public void CombinateAllElements()
        {
            List<CombinatedElement> combinateList = new List<CombinatedElement>();
            while (Combinates.Count > 0)
            {
                CombinatedElement ele = Combinates[0];
                combinateList.Add(ele);
                Combinates.RemoveAt(0);
                while (true)
                {
                    CombinatedElement pCom = Combinate(ele, Combinates);
                    if (pCom != null)
                    {
                        Combinates.Remove(pCom);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            Combinates.AddRange(combinateList);
        }

        public bool CanCombinated(FrameElement frameEle)
        {
            // An empty group accepts any element. This includes a group left empty because its
            // first element had coincident end points.
            if (Combinates.Count == 0)
            {
                return true;
            }
            // Key fields are compared exactly, including the double-valued angle.
            if (frameEle.Type != m_strType
                || frameEle.ProSeq != m_nSection
                || frameEle.MatSeq != m_nMaterial
                || frameEle.Angle != m_dAngle)
                return false;
            return IsInLine(frameEle);
        }

        /// <summary>
        /// Zero-length elements are rejected. Otherwise both end points must lie on the base line;
        /// direction along the line is not checked here, since chaining handles reversed elements.
        /// </summary>
        private bool IsInLine(FrameElement frameEle)
        {
            PointNode pStartNode = m_PointNodes[frameEle.StartNode - 1];
            GePoint3d vStartPoint = pStartNode.Point;
            PointNode pEndNode = m_PointNodes[frameEle.EndNode - 1];
            GePoint3d vEndPoint = pEndNode.Point;
            if (vEndPoint.IsEqualTo(vStartPoint))
            {
                return false;
            }
            return m_Line.Contains(vStartPoint) && m_Line.Contains(vEndPoint);
        }

        public void Add(FrameElement frameEle)
        {
            // The first element sets the group key even when it is then dropped for zero length,
            // and in that case the group stays empty.
            if (Combinates.Count == 0)
            {
                m_nSection = frameEle.ProSeq;
                m_nMaterial = frameEle.MatSeq;
                m_strType = frameEle.Type;
                m_dAngle = frameEle.Angle;
                PointNode pStartNode = m_PointNodes[frameEle.StartNode - 1];
                GePoint3d vStartPoint=pStartNode.Point;
                PointNode pEndNode=m_PointNodes[frameEle.EndNode-1];
                GePoint3d vEndPoint=pEndNode.Point;
                if (vEndPoint.IsEqualTo(vStartPoint))
                {
                    return;
                }
                m_Line = new GeLine3d(vStartPoint, vEndPoint - vStartPoint);//创建基线
                AddFirst(frameEle);
                return;
            }
            // A later element extends the first chain that accepts it at either end, reversed if
            // needed, or else starts a new one-element chain.
            bool bHasAdded = false;
            foreach (CombinatedElement pComEle in Combinates)
            {
                CombinatedResult result = pComEle.CanCombinated(frameEle);
                if (result == CombinatedResult.eNormalCombinated)
                {
                    pComEle.Add(frameEle);
                    bHasAdded = true;
                    break;
                }
                else if (result == CombinatedResult.eInvertCombinated)
                {
                    pComEle.AddInvert(frameEle);
                    bHasAdded = true;
                    break;
                }
            }
            if (!bHasAdded)
            {
                AddFirst(frameEle);
            }
        }

        private void AddFirst(FrameElement frameEle)
        {
            CombinatedElement combEle = new CombinatedElement(m_PointNodes);
            combEle.Add(frameEle);
            Combinates.Add(combEle);
        }

        public string Type
        {
            get { return m_strType; }
        }

        public GeDirection3d Dir
        {
            get
            {
                return m_Line.Direction;
            }
        }
    }

    //组合的杆件
    public class  CombinatedElement
    {
        /// <summary>
        /// A smaller level number means higher priority when deciding splits. ColumnLevel is 0,
        /// spread levels count up from 1, trusses sit at 9000, and chains never reached stay at
        /// 10000.
        /// </summary>
        public static int DefaultLevel = 10000;

        public static int TrussLevel = 9000;

        public static int ColumnLevel = 0;

        private List<PointNode> m_PointNodes;

        /// <summary>
        /// This is the chain direction, taken from its first element's start to end point. It is DO
        /// until an element is added.
        /// </summary>
        private GeDirection3d m_vDir=GeDirection3d.DO;

        /// <summary>
        /// Frame elements are kept in chain order, and each EndNode equals the next element's
        /// StartNode.
        /// </summary>
        List<FrameElement> m_FrameElements = new List<FrameElement>();

        private int m_nLevel = DefaultLevel;

        public CombinatedElement(List<PointNode> pointNodes)
        {
            m_PointNodes = pointNodes;
        }

        public List<PointNode> PointNodes
        {
            get { return m_PointNodes; }
        }

        /// <summary>
        /// First and Last return -1 for an empty chain.
        /// </summary>
        public int First
        {
            get
            {
                if (m_FrameElements.Count == 0)
                {
                    return -1;
                }
                return m_FrameElements[0].StartNode;
            }
        }

        public int Last
        {
            get
            {
                if (m_FrameElements.Count == 0)
                {
                    return -1;
                }
                return m_FrameElements[m_FrameElements.Count - 1].EndNode;
            }
        }

        /// <summary>
        /// Decides whether the chain must break at a node. After CreateLinkWithNode the node's list
        /// includes this chain, so a column breaks wherever any other chain is linked. Any other
        /// chain breaks only where a chain with a smaller level meets it. For example, a level-1
        /// beam breaks at a column but not at a level-2 beam, and a truss chain breaks at any
        /// leveled beam or column.
        /// </summary>
        private bool IsSplite(PointNode node)
        {
            //还有构件的水平构件与此构件节点相连，则需要打断
            if (Level == ColumnLevel)
            {
                return node.Elements.Count > 1;
            }
            else
            {
                foreach (CombinatedElement pEle in node.Elements)
                {
                    if (pEle == this)
                    {
                        continue;
                    }
                    if (pEle.Level < Level)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        //岔开的需要打断
        public List<FrameElement> CreateFrameElements()
        {
            List<FrameElement> newElements = new List<FrameElement>();
            int nStartNodeIndex = First;
            int nEndNodeIndex = m_FrameElements[0].EndNode;
            foreach (FrameElement pFrameElement in m_FrameElements)
            {
                nEndNodeIndex = pFrameElement.EndNode;
                PointNode pEndNode = m_PointNodes[nEndNodeIndex - 1];
                if (IsSplite(pEndNode))
                {
                    FrameElement frameEle = pFrameElement.Clone() as FrameElement;
                    frameEle.StartNode = nStartNodeIndex;
                    newElements.Add(frameEle);
                    nStartNodeIndex = nEndNodeIndex;
                }
            }
            if (nStartNodeIndex != nEndNodeIndex)
            {
                FrameElement frameEle=m_FrameElements[0].Clone() as FrameElement;
                frameEle.StartNode = nStartNodeIndex;
                frameEle.EndNode = nEndNodeIndex;
                newElements.Add(frameEle);
            }
            return newElements;
        }

        /// <summary>
        /// Registers the chain once in the element list of every node it passes through.
        /// RemoveLinkWithNode removes the same entries.
        /// </summary>
        public void CreateLinkWithNode()
        {
            if (m_PointNodes == null)
            {
                return;
            }
            List<int> nodes=GetNodes();
            foreach (int nIndex in nodes)
            {
                PointNode pPointNode = m_PointNodes[nIndex - 1];
                if (!pPointNode.Elements.Contains(this))
                {
                    pPointNode.Elements.Add(this);
                }
            }
        }

        public void RemoveLinkWithNode()
        {
            if (m_PointNodes == null)
            {
                return;
            }
            List<int> nodes = GetNodes();
            foreach (int nIndex in nodes)
            {
                PointNode pPointNode = m_PointNodes[nIndex - 1];
                if (pPointNode.Elements.Contains(this))
                {
                    pPointNode.Elements.Remove(this);
                }
            }
        }

        /// <summary>
        /// Returns the node numbers in chain order: First, then each EndNode. So 1→2, 2→3 gives [1,
        /// 2, 3], and an empty chain gives an empty list.
        /// </summary>
        public List<int> GetNodes()
        {
            List<int> nodes = new List<int>();
            if (m_FrameElements.Count == 0)
            {
                return nodes;
            }
            nodes.Add(First);
            foreach (FrameElement pFrameEle in m_FrameElements)
            {
                nodes.Add(pFrameEle.EndNode);
            }
            return nodes;
        }

        /// <summary>
        /// A same-direction element fits when its end meets the chain's start or its start meets
        /// the chain's end. An opposite-direction element fits when its end meets the chain's end
        /// or its start meets the chain's start. If the first node test matches but the direction
        /// does not, the second test is not tried.
        /// </summary>
        public CombinatedResult CanCombinated(FrameElement frameEle)
        {
            int nFirst = First;
            int nLast = Last;
            int nStart = frameEle.StartNode;
            int nEnd = frameEle.EndNode;

            if (nEnd == nFirst || nStart == nLast)
            {
                if (IsParallel(frameEle)==1)
                {
                    //正向组合
                    return CombinatedResult.eNormalCombinated;
                }
            }
            else if (nEnd == nLast || nStart == nFirst)
            {
                if (IsParallel(frameEle) == -1)
                {
                    //反向组合
                    return CombinatedResult.eInvertCombinated;
                }
            }
            return CombinatedResult.eNotCombinated;
        }

        /// <summary>
        /// Returns 1 for the chain's direction, -1 for the opposite direction, and 0 for zero
        /// length or any other direction.
        /// </summary>
        private int IsParallel(FrameElement frameEle)
        {
            PointNode pStartNode = m_PointNodes[frameEle.StartNode - 1];
            GePoint3d vStartPoint = pStartNode.Point;
            PointNode pEndNode = m_PointNodes[frameEle.EndNode - 1];
            GePoint3d vEndPoint = pEndNode.Point;
            if (vEndPoint.IsEqualTo(vStartPoint))
            {
                return 0;
            }
            GeDirection3d vAddDir = (vEndPoint - vStartPoint).Direction;
            if (vAddDir.IsEqualTo(m_vDir))
            {
                return 1;
            }
            else if (vAddDir.IsOppositeTo(m_vDir))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Reverses comEle in place: both its list order and each element's nodes change. The
        /// FrameElement objects themselves are altered before they are added here.
        /// </summary>
        public void AddInvert(CombinatedElement comEle)
        {
            comEle.FrameElements.Reverse();
            foreach (FrameElement pFrameEle in comEle.FrameElements)
            {
                pFrameEle.ReverseStartAndEnd();
            }
            this.Add(comEle);
        }

        /// <summary>
        /// An empty chain adopts comEle's direction and elements. Otherwise comEle is appended when
        /// it starts at this chain's end, or prepended when it ends at this chain's start; in any
        /// other case nothing changes. Prepending inserts from comEle's last element backwards,
        /// which keeps its order: 3→4 plus 1→2, 2→3 gives 1→2, 2→3, 3→4.
        /// </summary>
        public void Add(CombinatedElement comEle)
        {
            int nFirst = comEle.First;
            int nLast = comEle.Last;
            if (m_FrameElements.Count == 0)
            {
                m_vDir = comEle.Dir;
                foreach (FrameElement frameEle in comEle.FrameElements)
                {
                    m_FrameElements.Add(frameEle);
                }
            }
            else
            {
                int nFirstSelf = First;
                int nLastSelf = Last;
                if (nFirst == nLastSelf)
                {
                    foreach (FrameElement frameEle in comEle.FrameElements)
                    {
                        m_FrameElements.Add(frameEle);
                    }
                }
                else if (nLast == nFirstSelf)
                {
                    for (int nIndex = comEle.FrameElements.Count - 1; nIndex >= 0; nIndex--)
                    {
                        this.m_FrameElements.Insert(0, comEle.FrameElements[nIndex]);
                    }
                }
            }
        }

        /// <summary>
        /// Swaps the nodes of frameEle itself, so every holder of that object sees the reversal.
        /// </summary>
        public void AddInvert(FrameElement frameEle)
        {
            int nStart = frameEle.StartNode;
            frameEle.StartNode = frameEle.EndNode;
            frameEle.EndNode = nStart;
            Add(frameEle);
        }

        /// <summary>
        /// The first element sets the chain direction, and a zero-length first element is ignored.
        /// Later elements are appended if they start at Last, prepended if they end at First, and
        /// otherwise ignored; direction is not rechecked here.
        /// </summary>
        public void Add(FrameElement frameEle)
        {
            int nStart = frameEle.StartNode;
            int nEnd = frameEle.EndNode;
            if(m_FrameElements.Count==0)
            {
                PointNode pStartNode=m_PointNodes[frameEle.StartNode-1];
                GePoint3d vStartPoint=pStartNode.Point;
                PointNode pEndNode=m_PointNodes[frameEle.EndNode-1];
                GePoint3d vEndPoint=pEndNode.Point;
                if(vEndPoint.IsEqualTo(vStartPoint))
                {
                    return;
                }
                m_vDir=(vEndPoint-vStartPoint).Direction;
                m_FrameElements.Add(frameEle);
                return;
            }
            int nFirst=First;
            int nLast=Last;
            if(nStart==nLast)
            {
                m_FrameElements.Add(frameEle);
                return;
            }
            if(nEnd ==nFirst)
            {
                m_FrameElements.Insert(0,frameEle);
            }
        }

        public GeDirection3d Dir
        {
            get { return m_vDir; }
        }

        public List<FrameElement> FrameElements
        {
            get { return m_FrameElements; }
        }

        public int Level
        {
            get { return m_nLevel; }
            set { m_nLevel = value; }
        }
    }
}
