/*
 * Ties a plan graphic entity to the profile entity ids collected from plan objects. TransformBy
 * hands those ids to the plan API as the current selection and then applies the transform to them.
 */
using System.Collections.Generic;

using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Draft.Transaction.Plan
{
    public class PlanGmEntity : GmEntity
    {
        #region 成员变量
        private List<long> m_listProfileEntitys = new List<long>();
        #endregion

        /// <summary>
        /// 索引断面Id列表
        /// </summary>
        public List<long> ListProfileEntitys
        {
            get { return m_listProfileEntitys; }
            // The setter copies the values into the existing list rather than keeping the caller's
            // list. Null just empties it.
            set { m_listProfileEntitys.Clear(); if (value != null) m_listProfileEntitys.AddRange(value); }
        }

        #region 公共方法
        /// <summary>
        /// 设值函数
        /// </summary>
        public void SetFrom(Dictionary<object, PlanObject> mapNodeToPlanObj)
        {
            // Replaces any previous ids with the DraftEntitys of every PlanObject, in the
            // dictionary's value order.
            m_listProfileEntitys.Clear();

            foreach (PlanObject planObj in mapNodeToPlanObj.Values)
            {
                m_listProfileEntitys.AddRange(planObj.DraftEntitys);
            }
        }

        /// <summary>
        /// 拷贝及移动图元
        /// </summary>
        public override void TransformBy(GeTransformation3d form)
        {
            // With no ids nothing is transformed, and this override does not call the base
            // implementation. The current selection must be set before apiTransformBy, which acts
            // on that selection.
            if (m_listProfileEntitys.Count > 0)
            {
                PlanManager.PLANAPI.apiSetCurrentEntitys(m_listProfileEntitys);
                PlanManager.PLANAPI.apiTransformBy(form);
            }
        }
        #endregion

    }
}
