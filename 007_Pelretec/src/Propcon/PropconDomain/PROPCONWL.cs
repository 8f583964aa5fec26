using System;
using Pelretec.FrameWork;
using Pelretec.ModelDomain;
using Operation = Pelretec.ModelDomain.Operation;
using Attribute = Pelretec.ModelDomain.Attribute;

using CadExtensions;

namespace Pelretec.Propcon.PropconDomain 
{
    /// <summary>
    /// This class adds nothing to NodeObject.
    /// </summary>
    public class PROPCONWL : NodeObject
	{
		public PROPCONWL() {}

	}
}
