/*
 * Common base for vertex facades: it adds no members and only passes the wrapped vertex or object
 * id on to CfEntity, and its constructors are reachable only from subclasses and this assembly.
 */
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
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
