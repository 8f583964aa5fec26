/*
 * Registry is a DraftManagerObject whose Type always reads "REGI"; setting it does nothing.
 */
using System;
using Pelretec.FrameWork;

namespace Pelretec.Draft.Domain
{
    public class Registry : DraftManagerObject
    {        
        public override string Type
        {
            set { }
            get { return "REGI"; }
        }

    }
}
