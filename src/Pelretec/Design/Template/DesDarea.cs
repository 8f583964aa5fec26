/*
 * Adds nothing to DesSetBase except reporting the type code DDAR.
 */
using System;

namespace Pelretec.Design.Template
{
    public class DesDarea : DesSetBase
    {
        public override string Type { get { return "DDAR"; } }
    }
}
