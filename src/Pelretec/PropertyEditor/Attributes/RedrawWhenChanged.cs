/*
 * Marker attribute for properties that carries no data; its presence is the only signal.
 */
using System;

namespace Pelretec.PropertyEditor.Attributes
{
    /// <summary>
    /// 修改属性后需要重新绘制
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class RedrawWhenChanged : Attribute
    {
        public RedrawWhenChanged()
        {
        }
    }
}
