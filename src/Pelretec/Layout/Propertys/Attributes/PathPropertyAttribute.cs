/*
 * Marker attribute for properties and fields; it holds no data, so only its presence matters.
 */
using System;

namespace Pelretec.Layout.Propertys.Attributes
{
    /// <summary>
    /// 修改策略属性定义，
    /// 表示属性值是一个文件路径值
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class PathPropertyAttribute : Attribute
    {
        public PathPropertyAttribute()
        {
        }
    }
}
