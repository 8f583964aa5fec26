/*
 * Gathers every pipe branch connected to one design node and walks them into an ordered sequence
 * of pipe cells. The constructor's order matters: gather branches, move the most upstream one to
 * the front, walk every branch component by component, then build units from the cells. Head, tail
 * and component cross-references drive both the gathering and the walk. While walking,
 * m_browseList holds branches not yet entered, and a null cell is recorded wherever a path runs
 * off its end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.Stress;


namespace Pelretec.Stress.StressInterface
{
    public class ComponentCollection
    {
        public PipeCellCollection CellCollect
        {
            get { return m_cells; }
        }

        public IList<Branch> ElementList
        {
            get { return m_branchList; }
            set { m_branchList = value; }
        }

        private IList<Branch> m_branchList=new List<Branch>();
        private PipeCellCollection m_cells = new PipeCellCollection();
        /// <summary>
        /// Used as a set of branches already gathered; the values are always null and only the keys
        /// matter, so no branch is added to m_branchList twice.
        /// </summary>
        private Hashtable m_isExist = new Hashtable();
        /// <summary>
        /// Branches not yet walked: Browse fills it with every gathered branch, and the walk
        /// removes each one as it enters it.
        /// </summary>
        private IList<Branch> m_browseList = new List<Branch>();
        public ComponentCollection(DesignNodeObject node)
        {
            TrySearch(node);
            SortBranch();
            Browse();
            m_cells.CreateUnits();
        }

        /// <summary>
        /// Seeds the list with the node's branch, the branch that owns the component, or every
        /// branch of the pipe. It then expands breadth-first: the loop rereads Count on each pass,
        /// so branches appended inside it are expanded too. Any other node type leaves the list
        /// empty.
        /// </summary>
        private void TrySearch(DesignNodeObject obj)
        {
            if(obj == null) return;

            if(obj is Branch)
            {
                m_branchList.Add(obj as Branch);
                m_isExist.Add(obj,null);
            }
            else if(obj is PipeComponent)
            {
                m_branchList.Add((obj as PipeComponent).Owner as Branch);
                m_isExist.Add((obj as PipeComponent).Owner, null);
            }
            else if(obj is Pipe)
            {
                foreach(Branch b in (obj as Pipe).SubObjects)
                {
                    m_isExist.Add(b,null);
                    m_branchList.Add(b);
                }
            }
            else return; 

            for(int i=0; i<m_branchList.Count; i++)
            {
                Branch aBranch = m_branchList[i];
                IList<Branch> branchList = GetRefBranch(aBranch);
                foreach(Branch b in branchList)
                {
                    if(b != null && !m_isExist.ContainsKey(b))
                    {
                        m_isExist.Add(b,null);
                        m_branchList.Add(b);
                    }
                }
            }
        }


        /// <summary>
        /// Moves the most upstream branch to index 0 so the walk starts there. It follows the head
        /// reference, or else the first component's Cref and then its CrfArray. Example: with [B,
        /// A, C] and B's head on A, A and B swap to give [A, B, C]. A has no upstream reference, so
        /// the loop stops. The 10000-pass cap ends reference cycles.
        /// </summary>
        private void SortBranch()
        {
            // 记录循环次数
            int cycleCount = 10000;
            int cycleTicket = 0;

            if(m_branchList.Count == 0)
                return;

            Branch aBranch = m_branchList[0];
            while(aBranch != null && cycleTicket < cycleCount)
            {  
                Branch refBranch = GetRefBranch(aBranch.Accessor, aBranch.Href);
                // 在第一段内尝试寻找
                if(cycleTicket < cycleCount - 1 && refBranch == null && aBranch.SubObjects.Count > 0)
                {
                    PipeComponent comp = aBranch.SubObjects[0] as PipeComponent;
                    refBranch = GetRefBranch(comp.Accessor, comp.Cref);
                    if(refBranch == null && comp.CrfArray != null)
                    {
                        // 寻找组件分支
                        foreach(ObjectId id in comp.CrfArray)
                        {
                            refBranch = GetRefBranch(comp.Accessor, id);
                            if(refBranch != null)
                                break;
                        }
                    }    
                }
                // IndexOf succeeds because TrySearch already gathered every branch named by these
                // same references; the old front entry takes the found branch's slot.
                if(refBranch != null)
                {
                    int index = m_branchList.IndexOf(refBranch);
                    m_branchList[index] = m_branchList[0];
                    m_branchList[0] = refBranch;
                }

                aBranch  = refBranch;
                cycleTicket++;
            }   
        }

        /// <summary>
        /// Each pass walks from the first pending branch. A walk may remove many pending branches,
        /// and Remove on one already gone does nothing, so the loop ends once every branch has been
        /// entered.
        /// </summary>
        private void Browse()
        {
            foreach(Branch br in m_branchList)
                m_browseList.Add(br);
            while(m_browseList.Count > 0)
            {
               Branch next = m_browseList[0];
               BrowseTry(next);
               m_browseList.Remove(next);
            }
        }

        private void BrowseTry(Branch branch)
        {    
            int start = m_browseList.IndexOf(branch);
            if(start >= 0)
            {
                BrowseTry(branch.GetBranchHead(), true);
            }
        }

        /// <summary>
        /// Recursive walk: it emits this component's cells, continues along the current direction,
        /// and only after that returns does it turn into an unwalked branch hanging off a tee. The
        /// recursion depth grows with the number of components on the path.
        /// </summary>
        private void  BrowseTry(ITubeComponent tubeComp, bool bOrder)
        {
            // Null means the path ran off its end: the null cell records the break.
            if(tubeComp == null) 
            {
                m_cells.Add(null);
                return;
            }

            // A branch counts as visited once it is entered at the end the walk starts from: the
            // head going forward, the tail going backward.
            if(tubeComp.Type == BranchEndComponent.BranchHead && bOrder!=false
                || tubeComp.Type == BranchEndComponent.BranchTail && bOrder == false)
                m_browseList.Remove(tubeComp.Owner as Branch);

            IList<PipeCellElement> elementList = Decompose(tubeComp, bOrder);
            if(elementList.Count == 0)
                throw new Exception("节点分割错误");

            PipeCellElement curElement = elementList[0];
            foreach(PipeCellElement element in elementList)
                m_cells.Add(element);

            ITubeComponent nextComp = GetNextTubeComp(tubeComp, bOrder);
            // Entering a connected branch at its last component means walking it tail-to-head.
            bool nextOrder = bOrder;
            Branch nextOwner = nextComp == null ? null : nextComp.Owner as Branch;
            Branch curOwner = tubeComp.Owner as Branch;
            if(bOrder && nextComp is PipeComponent && nextOwner != null && curOwner != null
                && nextOwner != curOwner && nextOwner.Tref == curOwner.Id
                && nextOwner.SubObjects.IndexOf(nextComp as NodeObject) == nextOwner.SubObjects.Count - 1)
                nextOrder = false;
            // A branch crossed into at its starting end for the walk direction is walked whole
            // from here, so it counts as visited too.
            if(nextOwner != null && curOwner != null && nextOwner != curOwner
                && nextOwner.SubObjects.IndexOf(nextComp as NodeObject) == (nextOrder ? 0 : nextOwner.SubObjects.Count - 1))
                m_browseList.Remove(nextOwner);
            BrowseTry(nextComp, nextOrder);//顺序通过分支未处理完毕的先判断

            //再处理支管
            if(curElement.DesignNode.Type == "TEE")
            {//当处理到三通节点时，判断是否为支管，如果所通支管未被通过，则优先处理
                PipeComponent pipeComp = tubeComp as PipeComponent;
                NodeObject aComp = pipeComp.Accessor.Get(pipeComp.Cref);
                Branch crfBranch = aComp as Branch;
                if(crfBranch != null && m_browseList.IndexOf(crfBranch)>=0)
                {
                    // The tee cell is added again so the side branch's cells follow it. A side
                    // branch that starts at the tee is walked head-first; one that ends there is
                    // walked tail-first.
                    if(crfBranch.Href == curElement.DesignNode.Id)
                    {
                        m_cells.Add(curElement);
                        BrowseTry(crfBranch.GetBranchHead(), true);

                        return;
                    }
                    else if(crfBranch.Tref == curElement.DesignNode.Id)
                    {
                        m_cells.Add(curElement);
                        BrowseTry(crfBranch.GetBranchTail(), false);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Turns one component into cell elements, each built on the Arrive or Leave value picked
        /// by direction. FLAN, CAP, WELD, INST, VALV and REDU give two elements, entry side first:
        /// a VALV walked forward gives [Arrive, Leave], and walked backward [Leave, Arrive]. The
        /// other types give one. Branch ends pass 1 for a head and 2 for a tail.
        /// </summary>
        private IList<PipeCellElement> Decompose(ITubeComponent tubeComp, bool bOrder)
        {
            IList<PipeCellElement> elementList=new List<PipeCellElement>();

            PipeComponent pioComp = tubeComp as PipeComponent;
            PipeCellElement anElement = null;
            if(pioComp != null)//分解组件
            {
                if(pioComp.Type == "TEE")
                    anElement = new PipeCellElement(tubeComp, bOrder? pioComp.Leave: pioComp.Arrive, bOrder);
                else if(pioComp.Type == "ATTA")
                    anElement = new PipeCellElement(tubeComp, bOrder? pioComp.Arrive: pioComp.Leave, bOrder);
                else if(pioComp.Type == "ELBO")
                {        
                    anElement = new PipeCellElement(tubeComp, bOrder ? pioComp.Arrive : pioComp.Leave, bOrder);
                }
                else if(pioComp.Type == "FLAN" || pioComp.Type == "CAP" 
                    || pioComp.Type == "WELD" || pioComp.Type == "INST" || pioComp.Type == "VALV")
                {
                    //传入分支组件末端=arrive
                    anElement = new PipeCellElement(tubeComp, bOrder ? pioComp.Arrive : pioComp.Leave, bOrder);
                    elementList.Add(anElement);
                    anElement = new PipeCellElement(tubeComp,  bOrder? pioComp.Leave: pioComp.Arrive, bOrder);
                }
                else if(pioComp.Type == "REDU")
                {
                    anElement = new PipeCellElement(tubeComp, bOrder? pioComp.Arrive: pioComp.Leave, bOrder);
                    elementList.Add(anElement);
                    anElement = new PipeCellElement(tubeComp, bOrder? pioComp.Leave: pioComp.Arrive, bOrder);
                }
                else  //支架，测试点，未知组件,管道起始法兰等等
                {
                    anElement = new PipeCellElement(tubeComp, bOrder? pioComp.Leave: pioComp.Arrive, bOrder);					
                }
            }
            else//分解端点
            {
                BranchEndComponent headTail = tubeComp as BranchEndComponent;
                if(headTail.Type == BranchEndComponent.BranchTail)
                    anElement = new PipeCellElement(tubeComp, 2, bOrder);
                else
                    anElement = new PipeCellElement(tubeComp, 1, bOrder);
            }

            elementList.Add(anElement);
            return elementList;
        }

        /// <summary>
        /// From a branch end, it steps inside only if the direction points into the branch, and
        /// otherwise returns null. From an inner component, it moves to the neighbour. Past the
        /// last one, it tries a connected branch and falls back to this branch's own end, whose
        /// next step is null.
        /// </summary>
        private ITubeComponent GetNextTubeComp(ITubeComponent comp, bool bOrder)
        {
            if(comp == null) return null;

            Branch owner = comp.Owner as Branch;
            BranchEndComponent endComp = comp as BranchEndComponent;
            if(endComp != null)//返回内部第一个组件
            {
                if(owner.SubObjects.Count == 0)
                    return null;

                if(endComp.Type == BranchEndComponent.BranchHead && bOrder)
                    return owner.SubObjects[0] as ITubeComponent;

                if(endComp.Type == BranchEndComponent.BranchTail && !bOrder)
                    return owner.SubObjects[owner.SubObjects.Count - 1] as ITubeComponent;

                return null;
            }

            int offset = owner.SubObjects.IndexOf(comp as NodeObject);
            if(bOrder == true && offset + 1 < owner.SubObjects.Count)
                return owner.SubObjects[offset + 1] as ITubeComponent;
            else if(bOrder == false && offset > 0)
                return owner.SubObjects[offset - 1] as ITubeComponent;

            PipeComponent pio = GetNextDirectBranchComp(owner, bOrder);
            if(pio != null) return pio;

            if(!bOrder)
                return owner.GetBranchHead();
            return owner.GetBranchTail();
        }

        /// <summary>
        /// Follows the tail reference going forward and the head reference going backward. A
        /// referenced branch is entered at its last component if its tail points back here, and
        /// otherwise at its first. A referenced component is returned as is.
        /// </summary>
        private PipeComponent GetNextDirectBranchComp(Branch branch, bool bOrder)
        {
            ObjectId id = bOrder ? branch.Tref : branch.Href;
            NodeObject comp = branch.Accessor.Get(id);
            Branch curBranch = comp as Branch;
            if(curBranch != null && curBranch.SubObjects.Count > 0)
            {
                if(curBranch.Tref == branch.Id)
                    return curBranch.SubObjects[curBranch.SubObjects.Count - 1] as PipeComponent;
                else
                    return curBranch.SubObjects[0] as PipeComponent;
            }
            else if(comp is PipeComponent)
            {
                return comp as PipeComponent;
            }

            return null;
        }

        ///<returns>返回当前管段的前一支管和后一支管</returns>
        private IList<Branch> GetRefBranch(Branch branch)
        {
            // Holds branches named by head, tail, and every component's Cref and CrfArray; nulls
            // and repeats stay in and are filtered by TrySearch.
            IList<Branch> branchList = new List<Branch>();
            branchList.Add(GetRefBranch(branch.Accessor, branch.Href));
            branchList.Add(GetRefBranch(branch.Accessor, branch.Tref));
            foreach(PipeComponent comp in branch.SubObjects)
            {
                branchList.Add(this.GetRefBranch(comp.Accessor, comp.Cref));
                if(comp.CrfArray != null)
                {
                    foreach(ObjectId id in comp.CrfArray)
                        branchList.Add(this.GetRefBranch(comp.Accessor, id));
                }
            }
            return branchList;
        }

        /// <summary>
        /// A component resolves to its owning branch, and anything that is not a branch gives null.
        /// </summary>
        private Branch GetRefBranch(PersistAccessor acc, ObjectId id)
        {
            NodeObject obj = acc.Get(id);
            if(obj == null) return null;
            if(obj is PipeComponent)
                obj = obj.Owner;
            return obj as Branch;
        }
    }
}
