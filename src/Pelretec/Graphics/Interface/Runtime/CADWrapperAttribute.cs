using System;

namespace Pelretec.Graphics.Interface.Runtime
{
    /// <summary>
    /// Summary description for CADWrapperAttribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class|AttributeTargets.Interface|AttributeTargets.Property,AllowMultiple=false)]
    public class CADWrapperAttribute : Attribute
    {
        /// <summary>
        /// AttributeUsage allows at most one of these per class, interface or property.
        /// </summary>
        public CADWrapperAttribute (string wrappee)
        {
        }
    }
}
