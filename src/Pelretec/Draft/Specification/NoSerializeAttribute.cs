/*
 * Marks a property that SpecTranslator.FillPropertys skips when reading XML.
 */
using System;

namespace Pelretec.Draft.Specification
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class NoSerializeAttribute : Attribute
    {
        public NoSerializeAttribute()
        {

        }

    }
}
