using System;
using System.ComponentModel.Design;

namespace Pelretec.Converters
{
    /// <summary>
    /// 列表编辑器: edits the members of a list property in the collection dialog.
    /// </summary>
    public class IListTypeEditor : CollectionEditor
    {
        public IListTypeEditor(Type type)
            : base(type)
        {
        }
    }
}
