/*
 * Base wrapper for vertex entities that adds nothing to CfEntity; its protected internal
 * constructors let only subclasses or this assembly create it.
 */
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Geometry;
using Pelretec.Graphics.Interface.Runtime;

using Pelretec.Graphics.GeometricProcessor;


namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	public class CfVertex : CfEntity, IVertex
	{
		protected internal CfVertex(IVertex wrappee)
			: base(wrappee)
		{
		}

		protected internal CfVertex(IObjectId wrappee)
			: base(wrappee)
		{
		}

	}
}
