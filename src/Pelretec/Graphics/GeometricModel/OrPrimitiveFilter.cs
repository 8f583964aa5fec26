/*
 * Combines two filters so an entity matches when either one does, and the || short-circuit runs
 * the right filter only when the left one rejects.
 */
namespace Pelretec.Graphics.GeometricModel
{
	public class OrPrimitiveFilter : IPrimitiveFilter
	{
		private IPrimitiveFilter LeftPart;
		private IPrimitiveFilter RightPart;

		public OrPrimitiveFilter (IPrimitiveFilter theLeftPart, IPrimitiveFilter theRightPart)
		{
			LeftPart = theLeftPart;
			RightPart = theRightPart;
		}

		public bool IsMatchedBy (GmEntity aEntity)
		{
			return ( LeftPart.IsMatchedBy(aEntity) || RightPart.IsMatchedBy(aEntity) );
		}

		public override bool Equals (object obj)
		{
		OrPrimitiveFilter theOther = obj as OrPrimitiveFilter;
		if (theOther == null)
			{
				return (false);
			}
		// && binds tighter than ||, so this is true when either pairing matches, and operand order
		// does not matter, in line with the order-independent XOR hash below.
		return  (
				LeftPart.Equals(theOther.LeftPart)  && RightPart.Equals(theOther.RightPart)
				||
				LeftPart.Equals(theOther.RightPart) && RightPart.Equals(theOther.LeftPart)
				);
		}

		public override int GetHashCode ()
		{
		int result;
		result = LeftPart.GetHashCode () ^ RightPart.GetHashCode ();
		return (result);
		}
	}
}
