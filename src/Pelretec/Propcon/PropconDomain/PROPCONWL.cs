/*
 * A NodeObject subtype with no members or display label of its own.
 */
using System;
using Pelretec.FrameWork;


namespace Pelretec.Propcon.PropconDomain 
{
    public class PROPCONWL : NodeObject
	{
		public PROPCONWL() {}

	}
}
