/*
 * Groups the drawing entities that belong to one node, found by its full name, into visible and
 * hidden lists, and derives a state from them.
 */
using System.Collections.Generic;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.FrameWork;
using Pelretec.Graphics.Interface;
namespace Pelretec.Draft.Domain.Service
{
    internal class EntityInfo
    {
        string m_strXData;
        NodeObject m_NodeObject;
        List<CfEntity> m_NormalEntity = new List<CfEntity>();
        List<CfEntity> m_HideEntity = new List<CfEntity>();

        /// <summary>
        /// Setting the name also resolves NodeObject, so the two stay consistent.
        /// </summary>
        public string XData
        {
            get
            {
                return m_strXData;
            }
            set
            {
                m_strXData = value;
                this.m_NodeObject = NodeObject.GetElementByFullName(value);
            }
        }

        /// <summary>
        /// The returned lists are the live fields, so callers add entities to them directly.
        /// </summary>
        public List<CfEntity> NormalEntity
        {
            get { return m_NormalEntity; }

        }
        public List<CfEntity> HideEntity
        {
            get { return m_HideEntity; }
        }

        public NodeObject NodeObject
        {
            get { return m_NodeObject; }
        }

        /// <summary>
        /// 得到实体
        /// </summary>
        /// <returns></returns>
        public EntityList GetAllEntity()
        {

            // Builds a new list on each call, with visible entities first and then hidden ones.
            EntityList list = new EntityList();

            foreach (CfEntity entity in m_NormalEntity)
            {
                list.Add(entity);
            }
            foreach (CfEntity entity in m_HideEntity)
            {
                list.Add(entity);
            }
            return list;
        }

        public EntityState EntityState
        {
            get
            {
                // Any visible entity makes the state eNormal regardless of the stored value; the
                // stored state is reported only when there are no visible entities.
                if (m_NormalEntity.Count > 0)
                {
                    return EntityState.eNormal;
                }
                return this.m_EntityState;
            }
        }

        EntityState m_EntityState;

    }
}
