using System;

namespace Pelretec.FrameWork
{
    /// <summary>
    /// 标记不复制的属性: NodeObject.CopyPropertiesFrom skips a property that carries it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NoCopyAttribute : Attribute
    {
    }
}
