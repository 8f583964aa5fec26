/*
 * Collects pipe cells in traversal order and turns consecutive cells into stress units. Add keeps
 * null entries, which act as separators between runs, and drops attachment components. CreateUnits
 * first removes branch end cells that point the wrong way. It then chains each cell to the next
 * cell at a different position and builds every UnitData through one UnitFactory, so node numbers
 * stay consistent across the collection.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.Pipe;
using System.Collections;
using Pelretec.Design;
using Pelretec.FrameWork;
using Pelretec.Propcon.PropconDomain;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Stress.StressInterface.assistent;

namespace Pelretec.Stress.StressInterface
{
    public class PipeCellCollection
    {
        private int m_nElbowCount;
        private int m_nObjCount;
        private int m_nTeeCount;
        private int m_nCountStressAllow;

        internal IList<PipeCellElement> CellList
        {
            get { return m_cellList; }
        }
        internal IList<UnitData> UnitList
        {
            get { return m_unitList; }
        }

        #region properies
        public int CountElbow
        {
            get { return m_nElbowCount; }
        }

        public int CountTee
        {
            get { return m_nTeeCount; }
        }

        public int CountObj
        {
            get { return m_nObjCount; }
        }

        public int CountStress
        {
            get { return m_nCountStressAllow; }
        }
        #endregion

        #region Add
        internal void Add(PipeCellElement cell)
        {
            // A null is stored as a run separator. CreateUnits never pairs cells across it.
            if(cell==null)
            {
                m_cellList.Add(cell);
                return;
            }
            PipeComponent pc = cell.DesignNode as PipeComponent;
            // Components of type "ATTA" are left out of the cell list.
            if (pc != null && pc.Type == "ATTA") return;
            
            m_cellList.Add(cell);
        }

        #endregion

        internal void CreateUnits()
        {
            //去除方向不对单元
            UnitFactory factory = new UnitFactory();
            // First pass: where the next cell is at a different point, a branch head met in
            // forward order, or a branch tail met in reverse order, is removed. i-- re-examines
            // the cell that shifted into position i.
            for (int i = 0; i < m_cellList.Count - 1; i++)
            {
                if (m_cellList[i] != null && m_cellList[i + 1] != null && !IsTwoComp(m_cellList[i], m_cellList[i + 1]))
                {
                    if ((m_cellList[i].Order
                        && m_cellList[i].DesignNode.Type == BranchEndComponent.BranchHead)
                        || (!m_cellList[i].Order
                        && m_cellList[i].DesignNode.Type == BranchEndComponent.BranchTail))
                    {
                        m_cellList.RemoveAt(i);
                        i--;
                    }
                }
            }
            // Second pass: skips nulls, then scans j past cells that coincide with cell i.
            // Example: A, B at A's point, then C gives a unit A–C. Reaching a null or the end
            // produces no unit.
            for (int i = 0; i < m_cellList.Count - 1; )
            {
                while (i < m_cellList.Count - 1 && (m_cellList[i] == null || m_cellList[i + 1] == null))
                    i++;
                int j;
                for (j = i + 1; j < m_cellList.Count && m_cellList[j] != null && !IsTwoComp(m_cellList[i] , m_cellList[j]); j++ ) 
                    continue;
                // A pair is formed only when a cell at a different position was found.
                if( j < m_cellList.Count && m_cellList[i] != null && m_cellList[j] != null  )
                m_unitList.Add(factory.CreateUnit(m_cellList[i], m_cellList[j]));
                // Setting i = j makes the tail of one unit the head of the next, so units chain
                // along the run without gaps.
                i = j;
            }
        }

        /// <summary>
        /// True when the squared distance between the two cells exceeds STRESS_PRECISION (0.001),
        /// so the points must be more than about 0.0316 apart. Returns false if either cell is
        /// null.
        /// </summary>
        private bool IsTwoComp(PipeCellElement cell, PipeCellElement nextCell)
        {
            if (cell != null && nextCell != null)
            {
                GeXYZ xyz = cell.GetDisXYZ(nextCell);
                if ((xyz.Z * xyz.Z + xyz.X * xyz.X + xyz.Y * xyz.Y) > StressConstant.STRESS_PRECISION)
                    return true;
            }
            return false;
        }

        private IList<PipeCellElement> m_cellList = new List<PipeCellElement>();
        private IList<UnitData> m_unitList = new List<UnitData>();
    }
}
