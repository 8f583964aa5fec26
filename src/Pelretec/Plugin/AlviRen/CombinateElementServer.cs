/*
 * Turns a flat element list into frame elements that have been merged along their lines and then
 * split again. Frame elements are grouped by type, ProSeq, MatSeq, angle and a shared base line,
 * and each group joins them into end-to-end chains. Each chain is then linked to its nodes and
 * given a level number that spreads outward from vertical and truss chains. Finally each chain is
 * cut back into frame elements where its level rules require a break. Leveling walks the node
 * links and splitting compares levels, so these steps must run in this order.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Plugin.AlviRen
{
    //组合单元服务类
    public class CombinateElementServer
    {
        /// <summary>
        /// A null list gives an empty result. An empty element list passes through every step and
        /// also yields an empty list.
        /// </summary>
        public List<FrameElement> Create(List<PointNode> nodes,List<Element> elements)
        {
            if(elements==null|| nodes==null)
            {
                return new List<FrameElement>();
            }
            List<CombinatedElements> combs = Combinate(elements,nodes);
            // Links must exist before leveling, because the level spread finds neighbouring chains
            // only through each node's element list.
            CreateLinkWithNode(combs);
            SetCombinateElementLevel(combs);
            return CreateElementBy(combs);
        }

        public void CreateLinkWithNode(List<CombinatedElements> combinateList)
        {
            foreach (CombinatedElements combElements in combinateList)
            {
                foreach (CombinatedElement combElement in combElements.Combinates)
                {
                    combElement.CreateLinkWithNode();
                }
            }
        }

        /// <summary>
        /// One chain may yield several frame elements, one for each run between split points.
        /// </summary>
        public List<FrameElement> CreateElementBy(List<CombinatedElements> combinateList)
        {
            List<FrameElement> frameElements = new List<FrameElement>();
            foreach (CombinatedElements combElements in combinateList)
            {
                foreach (CombinatedElement comEle in combElements.Combinates)
                {
                    //检测节点处是否有交叉
                    frameElements.AddRange(comEle.CreateFrameElements());
                }
            }
            return frameElements;
        }

        /// <summary>
        /// Every chain of a TRUSS group gets TrussLevel and every chain of a group whose base line
        /// is parallel to the Z axis gets ColumnLevel. Both kinds seed the spread. Numbering then
        /// continues from ColumnLevel + 1: a beam sharing a node with a column gets 1, and a beam
        /// that only meets that beam gets 2. The loop stops after a pass that assigns nothing, and
        /// chains never reached keep DefaultLevel.
        /// </summary>
        public void SetCombinateElementLevel(List<CombinatedElements> combinateList)
        {
            List<CombinatedElement> firstLevelElements = new List<CombinatedElement>();
            foreach(CombinatedElements combElements in combinateList)
            {
                string strType = combElements.Type;
                //支撑的Level设置为9000
                if (strType == "TRUSS")
                {
                    foreach (CombinatedElement combEle in combElements.Combinates)
                    {
                        combEle.Level = CombinatedElement.TrussLevel;
                        firstLevelElements.Add(combEle);
                    }
                    continue;
                }
                if (combElements.Dir.IsParallelTo(GeDirection3d.DZ))
                {
                    foreach (CombinatedElement combEle in combElements.Combinates)
                    {
                        combEle.Level = CombinatedElement.ColumnLevel;
                        firstLevelElements.Add(combEle);
                    }
                }
            }
            int nLevel = CombinatedElement.ColumnLevel;
            List<CombinatedElement> nextElements = firstLevelElements;
            do
            {
                nextElements = SetNextLevelElements(nextElements, ++nLevel);
            } while (nextElements.Count!=0);
        }

        /// <summary>
        /// This is one breadth-first step. Every chain linked to a node of an upper chain that
        /// still has DefaultLevel gets nLevel and joins the next frontier. Only DefaultLevel chains
        /// change, so each chain is numbered once and the calling loop ends.
        /// </summary>
        private List<CombinatedElement> SetNextLevelElements(List<CombinatedElement> upperElements, int nLevel)
        {
            List<CombinatedElement> nextElements = new List<CombinatedElement>();
            foreach(CombinatedElement pElement in upperElements)
            {
                //得到CombinatedElement中杆件的节点序号
                List<int> nodes=pElement.GetNodes();
                foreach (int nIndex in nodes)
                {
                    // Node numbers are one-based indices into the shared node list.
                    PointNode pPointNode = pElement.PointNodes[nIndex - 1];
                    foreach(CombinatedElement pEle in pPointNode.Elements)
                    {
                        if (pEle.Level == CombinatedElement.DefaultLevel)
                        {
                            pEle.Level = nLevel;
                            nextElements.Add(pEle);
                        }
                    }
                }
            }
            return nextElements;
        }

        /// <summary>
        /// Each frame element goes into the first existing group that accepts it, or else into a
        /// new group; other element kinds are skipped. Chains inside each group are merged only
        /// after all elements are placed, because a later element can bridge two chains that were
        /// built earlier.
        /// </summary>
        public List<CombinatedElements> Combinate(List<Element> elements,List<PointNode> points)
        {
            List<CombinatedElements> combeElements = new List<CombinatedElements>();
            foreach (Element ele in elements)
            {
                if (ele is FrameElement)
                {
                    FrameElement frameEle=(ele as FrameElement);
                    if (!TryCombinatedElement(frameEle, combeElements))
                    {
                        CombinatedElements newEle = new CombinatedElements(points);
                        newEle.Add(frameEle);
                        combeElements.Add(newEle);
                    }
                }
            }
            //开始组合CombinatedElement
            foreach (CombinatedElements pCombEle in combeElements)
            {
                pCombEle.CombinateAllElements();
            }
            return combeElements;
        }

        private bool TryCombinatedElement(FrameElement frameEle, List<CombinatedElements> combeElements)
        {
            foreach (CombinatedElements pEle in combeElements)
            {
                if (pEle.CanCombinated(frameEle))
                {
                    pEle.Add(frameEle);
                    return true;
                }
            }
            return false;
        }
    }
}
