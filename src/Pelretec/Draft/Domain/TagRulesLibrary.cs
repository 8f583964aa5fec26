/*
 * A node with the fixed type code TRLB and no data of its own; its Type setter ignores
 * assignments.
 */
using Pelretec.FrameWork;

namespace Pelretec.Draft.Domain
{
    public class TagRulesLibrary : NodeObject
    {
        public override string Type
        {
            get { return "TRLB"; }
            set { }
        }
        
        public TagRulesLibrary()
            : base()
        { 
        }
    }
}
