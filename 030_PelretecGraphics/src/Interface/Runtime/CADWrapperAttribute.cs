using System;

namespace Pelretec.Graphics.Interface.Runtime
{
    /// <summary>
    /// Summary description for CADWrapperAttribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class,AllowMultiple=false)]
    public class CADWrapperAttribute : Attribute
    {
        /// <summary>
        /// AttributeUsage allows at most one of these per class.
        /// </summary>
        public CADWrapperAttribute (string wrappee)
        {
        }
    }
}
