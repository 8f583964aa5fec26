/*
 * Applies one fixed transformation, given at construction, to a given list of nodes without
 * prompting the user; Start does nothing when that list is null or empty.
 */
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork;

namespace Pelretec.Design.DesignTransaction.OrientationTransaction
{
    /// <summary>
    /// 变换基类
    /// </summary>
    public class BaseTransaction : OrientationTransaction
    {
        /// <summary>
        /// The identity default is always replaced by the constructor argument.
        /// </summary>
        private GeTransformation3d m_Trans = GeTransformation3d.Identity;

        public BaseTransaction(IList<NodeObject> list, GeTransformation3d trans)
        {
            m_List = list;
            m_Trans = trans;
        }


        public override void Start()
        {
            if (m_List == null || m_List.Count == 0)
                return;

            this.TransformSelection(m_Trans);
        }
    }
}
