/*
 * Issues sequential node numbers per category and attaches assist records to each UnitData. Every
 * Create method pre-increments from a fixed base, so the first phs number is 2, tee 301, branch
 * port 501, other 10011 and attach 1001. Each Get method returns the last number issued, or the
 * base. Each UnitFactory owns one instance, so numbering is shared by all units built through that
 * factory.
 */
using System;
using Pelretec.Design;
using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Propcon.PropconDomain;
using Pelretec.Design.Pipe;
using Pelretec.Stress.StressInterface.assistent;
using Pelretec.Graphics.GeometricProcessor;
using System.Collections;

namespace Pelretec.Stress.StressInterface
{
    class NumberManager
    {
        #region properties
        public int CreatePhsNumber()
        {
            return ++m_nPhs;
        }
        public int GetPhsNumber()
        {
            return m_nPhs;
        }

        private int CreateTeeNumber()
        {
            return ++m_nTee;
        }

        /// <summary>
        /// Memoized per design node Id, so every unit that ends on the same tee gets the same tee
        /// number. Only the first call for a node advances the counter.
        /// </summary>
        public int CreateTeeNumber(DesignNodeObject node)
        {
            if (!m_hashTee.ContainsKey(node.Id))
            {
                m_hashTee.Add(node.Id, CreateTeeNumber());
                // m_nTee equals the number just stored, because the private overload incremented
                // it.
                return m_nTee;
            }
            return (int )m_hashTee[node.Id];
        }
        public int GetTeeNumber()
        {
            return m_nTee;
        }

        public int CreateBranchNumber()
        {
            return ++m_nBranchPort;
        }
        public int GetPortNumber()
        {
            return m_nBranchPort;
        }

        public int CreateOtherNumber()
        {
            return ++m_other;
        }
        public int GetOtherNumber()
        {
            return m_other;
        }

        public int CreateAttachNumber()
        {
            return ++m_nAtta;
        }
        public int GetAttachNumber()
        {
            return m_nAtta;
        }

        #endregion

        /// <summary>
        /// Chooses which assist records a unit gets from the component types at its head and tail.
        /// Each record kind has its own counter, starting at NPos 1. UnitFactory calls this after
        /// numberFrom, numberTo, outDiam and material are set, because those values are read here.
        /// </summary>
        public void SetAssistantInfo(UnitData unit)
        {
            //set bend
            if (unit.TailOwner.GetCompType() == StressUnitType.eBend)
            {
                assistBend bend = new assistBend();
                bend.NPos = ++m_bendNumber;
                unit.assistantBend = bend;
                // A bend's Start is offset 1000 from the unit's start node number.
                bend.Start = unit.numberFrom + 1000;
                PipeComponent pc= (unit.TailOwner.DesignNode as PipeComponent);
                double z = pc.GetPoint(2).Axis.Location.DistanceTo(pc.GetPoint(1).Axis.Location);
                double halfAngle = (Math.PI - pc.GetPoint(2).Axis.AngleTo(pc.GetPoint(1).Axis)) / 2;
                // dAngle stores halfAngle in degrees, not the full angle between the two port
                // axes.
                bend.dAngle = halfAngle / Math.PI * 180;
                // Radius from the chord z between the ports: z/2/sin(angle). For a 90 degree bend,
                // with halfAngle at 45 degrees, a chord of 141.4 gives a radius of 100.
                bend.dRadial = z / 2 / Math.Sin(halfAngle);
            }
            //set Rigid
            if (unit.TailOwner.GetCompType() == StressUnitType.eRigid)
            {
                // A rigid record is created only when the tail port is the far port in traversal
                // order: Leave when Order is set, otherwise Arrive. This gives one record per
                // rigid component instead of one per unit touching it.
                if (unit.TailOwner.PortNum == (unit.TailOwner.Order ? unit.TailOwner.DesignNode.Leave : unit.TailOwner.DesignNode.Arrive))
                {
                    assistRigid rigid = new assistRigid();
                    rigid.NPos = ++m_rigidNumber;
                    unit.assistantRegid = rigid;
                    rigid.Weight = GetWeight(unit.TailOwner.DesignNode as PipeComponent);
                }
            }
            // Reducer pairs are checked first. Because of the else, a unit with a reducer at both
            // ends never also gets a tee record. BoreLeave takes outDiam, which UnitFactory
            // averages for reducer pairs.
            if (unit.HeadOwner.GetCompType() == StressUnitType.eReduce && unit.TailOwner.GetCompType() == StressUnitType.eReduce)
            {
                assistReduce reduce = new assistReduce();
                reduce.NPos = ++m_reduceNumber;
                unit.assistantReduce = reduce;
                reduce.BoreLeave = unit.outDiam;
            }
            else if (unit.TailOwner.GetCompType() == StressUnitType.eTee)
            {
                assistTee tee = new assistTee();
                tee.NPos = ++m_teeNumber;
                unit.assistantSifAndTee = tee;
                tee.Number = unit.numberTo;
            }

            //allowstress
            if (unit.material != null && unit.HeadOwner.DesignNode != unit.TailOwner.DesignNode
                && unit.assistantRegid == null && unit.assistantBend == null)
            {
                assistAllow allowStress = new assistAllow();
                allowStress.NPos = ++m_allowNumber;
                unit.assistantAllowStress = allowStress;
            }
        }

        /// <summary>
        /// Looks up catalogue weight through the Propcon module using the spec component's Cmpref.
        /// It returns 0 when the component, spec or data is missing.
        /// </summary>
        private double GetWeight(PipeComponent pipeComp)
        {
            if (pipeComp != null)
            {
                Spco spco = pipeComp.GetSpco();
                if (spco != null)
                {
                    PersistAccessor pta = pipeComp.Accessor.Owner.Owner.OpenModule(Module.PropconModule).Accessor;
                    ComponentData cd = pta.Get(spco.Cmpref) as ComponentData;
                    if (cd != null)
                        return cd.Weight;
                }
            }
            return 0;
        }

        /// <summary>
        /// Base values for the Create counters. Categories use distinct starting ranges.
        /// </summary>
        private int m_nAtta = 1000;
        private int m_nPhs = 1;
        private int m_nTee=300;
        private int m_nBranchPort = 500;
        private int m_other = 10010;
        /// <summary>
        /// Maps design node Id to the tee number assigned to it.
        /// </summary>
        private Hashtable m_hashTee = new Hashtable(); 

        /// <summary>
        /// Per-kind NPos counters for assist records. They start at 0, so the first record of each
        /// kind gets 1.
        /// </summary>
        private int m_allowNumber;
        private int m_rigidNumber;
        private int m_bendNumber;
        private int m_teeNumber;
        private int m_reduceNumber;
    }
}
