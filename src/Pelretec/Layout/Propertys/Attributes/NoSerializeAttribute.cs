/*
 * Marker attribute for properties and fields; it holds no data, so only its presence matters.
 */
using System;

namespace Pelretec.Layout.Propertys.Attributes
{
    /// <summary>
    /// 修改策略描述类型，
    /// 表示此类型不被序列化到策略里
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class NoSerializeAttribute : Attribute
    {
        public NoSerializeAttribute()
        {
        }
    }
}
