/*
 * Catalogue node type that declares no members of its own beyond an empty constructor.
 */
using Pelretec.FrameWork;
using System.ComponentModel;

namespace Pelretec.Catalogue.CatalogueDomain
{
    [DisplayName("螺栓规格表（Bolt Diameter Table）")]
    public class BoltLengthTable : NodeObject
    {
        public BoltLengthTable()
        {

        }
    }
}
