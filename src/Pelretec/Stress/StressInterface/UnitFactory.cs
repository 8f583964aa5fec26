/*
 * Builds a UnitData from a head and tail cell, deriving node numbers, the offset, diameter,
 * material and wall thickness, then has NumberManager attach assist records. CreateUnit's order
 * matters: outDiam and material are set before thickness, which reads both. SetAssistantInfo runs
 * last because it reads material and outDiam. The factory owns its NumberManager, so every unit it
 * builds shares one set of counters.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Propcon.PropconDomain;
using Pelretec.Stress.StressInterface.assistent;

namespace Pelretec.Stress.StressInterface
{
    class UnitFactory
    {
        #region
        #endregion
        NumberManager m_numberManager = new NumberManager();

        #region methods
        public UnitData CreateUnit(PipeCellElement firstCell, PipeCellElement nextCell)
        {
            UnitData data = new UnitData(firstCell, nextCell);

            data.xyz = nextCell.GetDisXYZ(firstCell);
            // The true and false flags tell GetCompNumber which end of the unit each cell is.
            data.numberFrom = firstCell.GetCompNumber(m_numberManager, true);
            data.numberTo = nextCell.GetCompNumber(m_numberManager, false);
            data.outDiam = GetOutsideDiam(data);
            data.material = GetMateriaInfo(firstCell.DesignNode);
            data.thickness = GetThickness(firstCell.DesignNode ,firstCell.PortNum, data);
            m_numberManager.SetAssistantInfo(data);

            return data;
        }

        /// <summary>
        /// For a reducer pair, returns the average of the reducer's diameter and that of the
        /// previous branch member, or the branch head if the reducer comes first. Example: 219.1
        /// and 168.3 give 193.7. If the reducer is not found in the branch (index -1), its own
        /// diameter is returned.
        /// </summary>
        private double GetOutsideDiam(UnitData unit)
        {
            if (unit.HeadOwner.DesignNode.Type == "REDU"
                && unit.TailOwner.DesignNode.Type == "REDU")
            {
                double diam = GetOutsideDiam(unit.HeadOwner.DesignNode);
                Branch branch = unit.HeadOwner.DesignNode.Owner as Branch;
                int index = branch.SubObjects.IndexOf(unit.HeadOwner.DesignNode as NodeObject);
                if (index > 0)  //如果当前的不是第一个
                {
                    diam = (diam + GetOutsideDiam(branch.SubObjects[index - 1] as ITubeComponent)) / 2;
                }
                else if (index == 0)  //如果当前的是第一个,使用分支起始元件
                {
                    diam = (diam + GetOutsideDiam(branch.GetBranchHead())) / 2;
                }
                return diam;
            }
            else if (unit.HeadOwner.DesignNode.Owner != unit.TailOwner.DesignNode.Owner
                && unit.HeadOwner.DesignNode.Type == "TEE") //如果是三通的分支取三通前一个的直径
            {
                PipeComponent pipeComp = unit.HeadOwner.DesignNode as PipeComponent;
                Branch branch = pipeComp.Accessor.Get(pipeComp.Cref) as Branch;
                ITubeComponent tube = null;
                if (branch != null)
                {
                    tube = branch.GetBranchHead();
                    if (branch.Tref == pipeComp.Id)	//如果当前的是分支起始三通
                    {
                        tube = branch.Prev(branch.GetBranchTail());	//则取prevComponent
                    }
                }
                return GetOutsideDiam(tube);
            }
            else if (unit.TailOwner.Order && unit.TailOwner.PortNum == unit.TailOwner.DesignNode.Arrive)
            {
                return GetOutsideDiam(unit.HeadOwner.DesignNode);
            }
            else if (!unit.TailOwner.Order && unit.TailOwner.PortNum == unit.TailOwner.DesignNode.Leave)
            {
                return GetOutsideDiam(unit.TailOwner.DesignNode);
            }
            else if (unit.TailOwner.PortNum == 0)
            {
                return GetOutsideDiam(unit.HeadOwner.DesignNode);
            }
            return GetOutsideDiam(unit.HeadOwner.DesignNode);

        }

        /// <summary>
        /// Returns Param[1] of the tube's catalogue component. The result is 0 when there is no
        /// tube, no spec, or fewer than two parameters.
        /// </summary>
        private double GetOutsideDiam(ITubeComponent tube)
        {
            Tube tub = null;
            if (tube != null)
                tub = tube.Tube;
            if (tub != null)
            {
                //取钢管,虚元件的直径当成钢管的直径,与划分单元一致
                CatalogueComponent spec = tube.Tube.GetScom();
                if (spec != null && spec.Param != null && spec.Param.Count >= 2)
                {
                    return (double)spec.Param[1];
                }
            }

            return 0;
        }

        /// <summary>
        /// Computed only when the port is not the arrive port. First sums the catalogue thickness
        /// entries. If the sum is not positive and the data is TubeData, the thickness is derived
        /// from weight, density and outDiam instead; otherwise the result is 0.
        /// </summary>
        private double GetThickness(ITubeComponent tube,int nPort,UnitData unit)
        {
            Tube tub = tube.Tube;
            if (nPort != tube.Arrive && tub != null)
            {
                Spco spco = tube.Tube.GetSpco();
                if (spco != null)
                {
                    PersistAccessor pta = spco.Accessor.Owner.Owner.OpenModule(Module.PropconModule).Accessor;
                    PropconComponentData propcon = pta.Get(spco.Cmpref) as PropconComponentData;
                    if (propcon != null && propcon.SdthicknessArray != null)
                    {
                        double thickness = 0;
                        foreach (double item in propcon.SdthicknessArray)
                        {
                            thickness += item;
                        }
                        if (thickness > 0)
                            return thickness;
                        else if (propcon is TubeData && unit.material != null && unit.material.Density > 0
                            && unit.outDiam > 0 && propcon.Weight > 0)
                        {
                            // Solves for the inner diameter d = sqrt(D² −
                            // 4000000·Weight/π/Density) and returns (D − d)/2. Example: D = 100
                            // and a term of 3600 give d = 80, so the thickness is 10.
                            return (unit.outDiam - Math.Sqrt(unit.outDiam * unit.outDiam - 4000000 * propcon.Weight / Math.PI / unit.material.Density)) / 2;
                        }
                    }
                }
            }
            
            return 0;
        }

        /// <summary>
        /// Follows component to spec to MaterialText and passes Xtext to MaterialSet. A null at any
        /// step returns null.
        /// </summary>
        private Material GetMateriaInfo(ITubeComponent tube)
        {
            PipeComponent pipeCom = GetPipeComp(tube);

            Spco spco = null;
            MaterialText materialText = null;

            if (pipeCom != null)
            {
                spco = pipeCom.GetSpco();
            }

            if (spco != null)
            {
                materialText = spco.MaterialText;
            }

            if (materialText != null)
            {
                return MaterialSet.Instance().GetMaterial(materialText.Xtext);
            }

            return null;
        }

        /// <summary>
        /// Pipe components are returned as they are. A branch head maps to the component referenced
        /// by the branch's Href. Any other type gives null.
        /// </summary>
        private PipeComponent GetPipeComp(ITubeComponent tube)
        {
            PipeComponent pipeComp = tube as PipeComponent;

            if (pipeComp != null)
                return pipeComp;
            else if (tube.Type == BranchEndComponent.BranchHead)
            {
                BranchEndComponent branchEnd = tube as BranchEndComponent;
                Branch branch = branchEnd.Owner as Branch;
                return branch.Accessor.Get(branch.Href) as PipeComponent;
            }

            return null;
        }
        #endregion
    }
}
