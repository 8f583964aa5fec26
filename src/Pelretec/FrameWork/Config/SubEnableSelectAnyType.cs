/*
 * Gives a SubSelectionType whose filter never depends on the stored type list: every call returns
 * a fresh EnableAnySelectionFilter, whichever constructor filled the base.
 */
using System;
using System.Collections.Generic;

using Pelretec.Graphics.EditorInput;

namespace Pelretec.FrameWork.Config
{
    [Serializable]
    public class SubEnableSelectAnyType : SubSelectionType
    {
        public SubEnableSelectAnyType()
        {
        }

        public SubEnableSelectAnyType(string strType, string strDesp)
            : base(strType, strDesp)
        {
        }
        public SubEnableSelectAnyType(IList<string> list, string strDesp)
            : base(list, strDesp)
        {
        }
        public override SelectionFilter CreateSelectionFilter()
        {
            // The type strings and description passed to the constructors stay in the base but
            // play no part in this choice.
            return new EnableAnySelectionFilter();
        }
    }
}
