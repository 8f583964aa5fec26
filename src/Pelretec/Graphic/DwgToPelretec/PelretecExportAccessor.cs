/*
 * Supplies the accessor for the export tree: it registers one DbCombo numbered 1000 as the current
 * database, and GetSubObjects returns a new empty list for every node.
 */
using System.Collections.Generic;

using Pelretec.FrameWork;
using System.Collections;
using Pelretec.PdmsDars;
using Pelretec.FrameWork.ClassRelation;

namespace Pelretec.Graphic.DwgToPelretec
{
    class PelretecExportAccessor : PdmsAccessor
    {

        //构造函数
        public PelretecExportAccessor()
            : base()
        {
            m_currentDb = new DbCombo(1000);
            m_dbIdToSession.Add(m_currentDb.DbNumber, m_currentDb);
        }


        /// <summary>
        /// 获取这个node的子元素
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public override IList GetSubObjects(NodeObject node)
        {
            return new ArrayList();
        }
    }
}
