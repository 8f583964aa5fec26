/*
 * Resolves design-parameter values for an equipment item from its catalogue data. FindData follows
 * the active project's catalogue module, the equipment's Spref and the component's dataset to find
 * a matching entry. RunId then uses that entry's Number to pick a value from Desparam. Both
 * KeyPointByPn overloads defer to RunId. PropEquipment must be set before any lookup.
 */
using System;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.FrameWork;
using RalriNo;

namespace Pelretec.Design.Equip
{    
    public class PelretecEquipContextHandleStrategy : ContextHandleStrategy
    {
        private DataSet               m_dataset   = null;
        private Equipment              m_equipment  = null;
        public Equipment   PropEquipment
        {
            set { m_equipment = value;}
            get { return m_equipment;}
        }

        /// <summary>
        /// Returns null as soon as any link in the chain is missing. It also stores the component's
        /// dataset in m_dataset as a side effect.
        /// </summary>
        private Data FindData(string strId)
        {
            Project prj = Application.Instance().ActiveProject;
            if (prj == null)
            {
                return null;
            }
            Module module = prj.OpenModule(Module.CataModule);
            if (module == null)
            {
                return null;
            }
            Spco spco = module.Accessor.Get(m_equipment.Spref) as Spco;
            if (spco == null)
            {
                return null;
            }
            Component component = spco.CatalogueComponent as Component;
            if (component == null)
            {
                return null;
            }
            m_dataset = component.DataSet;
            if (m_dataset == null)
            {
                return null;
            }

            foreach (NodeObject obj in m_dataset.SubObjects)
            {
                Data temp = obj as Data;
                // The first entry whose DKey matches and whose Purpose is "DESP" is returned.
                if (temp.DKey == strId &&
                    temp.Purpose == "DESP")
                {
                    return temp;
                }
            }
            return null;
        }
        public override Variant RunId(string strId)
        {
            Data data = FindData(strId);
            if (data == null)
            {
                return 0.0;
            }

            // Number is one-based, so Number 3 reads Desparam[2]. A value outside 1 to Count gives
            // 0.0.
            if (data.Purpose == "DESP" && data.Number >= 1 && data.Number <= m_equipment.Desparam.Count)
            {
                return (double)m_equipment.Desparam[data.Number - 1];
            }
            return 0.0;
        }

        /// <summary>
        /// nIndex and refObj are ignored.
        /// </summary>
        public override Variant KeyPointByPn(string strId, int nIndex, object refObj)
        {
            return RunId(strId);
        }
        public override Variant KeyPointByPn(string strId, int nIndex)
        {
            return RunId(strId);
        }
    }
}
