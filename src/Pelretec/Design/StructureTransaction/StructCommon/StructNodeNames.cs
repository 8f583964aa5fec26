/*
 * Static helpers for structure nodes. One builds an automatic child name from the parent's text, a
 * type code and a counter of similar siblings. The other climbs the owner chain until a node
 * relates to the given type, then invokes an error message and returns that node.
 */
using System;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.FrameWork;
using Pelretec.Msg;

namespace Pelretec.Design.StructureTransaction.StructCommon
{
    internal class StructNodeNames
    {
        #region Static Methods

        public static string ExtractAutoNodeName(NodeObject parent, string strPdmsType)
        {
            // A null parent yields null rather than a name.
            if (null == parent)
                return null;

            string strParentName = parent.ToString();
            int nCount = 1;

            // Counts children of the same type whose names contain the parent's text; unnamed
            // children are skipped.
            foreach (NodeObject node in parent.SubObjects)
            {
                if (node.Type == strPdmsType)
                    if (node.Name != null)
                        if (node.Name.IndexOf(strParentName) >= 0)
                            nCount++;
            }

            // With parent P, type STRU and two matches, this gives P_ST003.
            string strCount = nCount.ToString("D3");
            if (strPdmsType == "STRU")
                strPdmsType = "ST";

            return string.Format("{0}_{1}{2}", strParentName, strPdmsType, strCount);
        }

        public static NodeObject ExtractNodeFather(NodeObject child, string strPdmsType)
        {
            // Stops at World or a null node, so a failed climb returns null.
            if (null == child || child is World)
                return null;

            if (ClassRelationManager.Instance.IsBrother(strPdmsType, child) ||
               ClassRelationManager.Instance.IsParent(strPdmsType, child.Type))
            {
                child.GetModule();

                Message message = new Message(PelretecEnum.Error, PelretecEnum.EfPDMSTYPENAME_UNMATCH);
                message.AddParam(child);
                message.Invoke();
                return child;
            }
            else
                return ExtractNodeFather(child.Owner, strPdmsType);
        }

        #endregion
    }
}
