/*
 * Holds clash candidates keyed by entity id, each wrapped in a ClashPrimitive, and hands them out
 * as a list for the clash engine. Every Add keeps the first entry for an id and silently ignores
 * later ones. The NodeObject overload looks up a design node in the current document's graphic
 * space. It adds the node's leaf entity and, when one exists, its tube entity, each under its own
 * id with a display name.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.GeometricModel;
using Pelretec.FrameWork;

using AcadDB = Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Design.DesignClashDetection
{
    /// <summary>
    /// 碰撞检查对象的链表
    /// </summary>
    public class ClashDetectionList
    {
        #region fields
        
        /// <summary>
        /// 碰撞检查 List
        /// </summary>
        private Dictionary<string, ClashPrimitive> m_ClashList = new Dictionary<string,ClashPrimitive>();
        #endregion

        #region Methods

        /// <summary>
        /// 查找图元对象
        /// </summary>
        /// <param name="strId"></param>
        /// <returns></returns>
        public bool IsExist(string strId)
        {
            return m_ClashList.ContainsKey(strId);
        }

        /// <summary>
        /// 重载添加图元对象Id
        /// </summary>
        /// <param name="strId"></param>
        /// <param name="grEnt"></param>
        public void Add(string strId, IGrEntity grEnt)
        {
            if (m_ClashList.ContainsKey(strId)==true)
                return;
           
            // Entries added this way start unchecked and have an empty name.
            m_ClashList.Add(strId, new ClashPrimitive(grEnt,false));
        }

        /// <summary>
        /// 重载添加图元对象Id
        /// </summary>
        /// <param name="strId"></param>
        /// <param name="grPrimitive"></param>
        public void Add(string strId, ClashPrimitive grPrimitive)
        {
            if (m_ClashList.ContainsKey(strId) == true)
                return;

            m_ClashList.Add(strId,grPrimitive);
        }

        /// <summary>
        /// 添加图元
        /// </summary>
        /// <param name="node"></param>
        public void Add(NodeObject node)
        {
            if (node == null)
                return;

            // Lookup failures are reported through ErrorManager rather than thrown, and an entity
            // added before the failure stays in the list.
            try
            {
                IGraphicSpace graphicSpace = Application.DocumentManager.CurrentDocument.GraphicSpace;
                if (graphicSpace != null)
                {
                    IGrEntity entity = graphicSpace.GetEntityForLeafElement(node.GetFullName());
                    // Entities with an empty id are skipped, so nothing is stored under the empty
                    // key.
                    if (entity != null && entity.GetId() != "")
                        Add(entity.GetId(), new ClashPrimitive(entity,false,node.GetPdmsName()));

                    // A second lookup joins the full name to the TUBE type name. Its entry is
                    // named after the node plus ".Tube", so "P1" becomes "P1.Tube".
                    entity = graphicSpace.GetEntityForLeafElement(node.GetFullName() + "\a" + PdmsTypeManager.TUBE);
                    if (entity != null && entity.GetId() != "")
                        Add(entity.GetId(), new ClashPrimitive(entity, false,node.GetPdmsName()+".Tube"));
                }
            }
            catch(Exception err)
            {
                ErrorManager.Error(err);
            }
        }


        #endregion //Methods

        #region properties

        /// <summary>
        /// 碰撞的实体列表
        /// </summary>
        public IList<ClashPrimitive> ClashEntities
        {
            // Builds a new list on each call, so callers can change the list without touching the
            // dictionary; the order follows dictionary enumeration.
            get
            {
                List<ClashPrimitive> ents = new List<ClashPrimitive>();
                Dictionary<string, ClashPrimitive>.Enumerator enumerator = m_ClashList.GetEnumerator();
                while (enumerator.MoveNext())
                    ents.Add(enumerator.Current.Value);
                
                return ents;
            }
        }
        #endregion

        #region 删除图元

        /// <summary>
        /// 删除特定的元素
        /// </summary>
        /// <param name="strId"></param>
        public void RemoveAt(string strId)
        {
            // Removing an id that is not present does nothing.
            m_ClashList.Remove(strId);
        }

        public void Clear()
        {
            m_ClashList.Clear();
        }


        #endregion //删除图元
    }
}
