using System;
using System.Collections.Generic;

namespace Pelretec.FrameWork.BaseType
{
    /// <summary>
    /// Takes a picked node only when the node itself is of one of the types; unlike
    /// EqualTypeSelectionFilter it does not go up to an owner of the type.
    /// </summary>
    public class OnlyEqualTypeSelectionFilter : EqualTypeSelectionFilter
    {
        public OnlyEqualTypeSelectionFilter(string strType)
            : base(strType)
        {
        }

        public OnlyEqualTypeSelectionFilter(IList<string> strList)
            : base(strList)
        {
        }

        public override bool CanSelect(object obj)
        {
            NodeObject node = obj as NodeObject;
            return node != null && m_strList.IndexOf(node.Type) != -1;
        }

        public override object GetSelctedBy(object obj)
        {
            return CanSelect(obj) ? obj : null;
        }
    }
}
