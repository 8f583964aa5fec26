/*
 * Node type shown as a multi-bolt list; it adds no members of its own.
 */
using System.Collections.Generic;
using System.ComponentModel;
namespace Pelretec.Catalogue.CatalogueDomain
{
    [DisplayName("多螺栓列表（Multi-bolt List）")]
    public class MultiBoltList : Pelretec.FrameWork.NodeObject
    {
        public MultiBoltList() { }
    }
}
