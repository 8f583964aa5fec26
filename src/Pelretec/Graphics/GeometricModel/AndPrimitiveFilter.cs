/*
 * Combines two filters so an entity matches only when both do, and the && short-circuit skips the
 * right filter once the left one rejects.
 */
namespace Pelretec.Graphics.GeometricModel
{
	public class AndPrimitiveFilter : IPrimitiveFilter
	{
		private IPrimitiveFilter LeftPart;
		private IPrimitiveFilter RightPart;

		public AndPrimitiveFilter(IPrimitiveFilter theLeftPart, IPrimitiveFilter theRightPart)
		{
			LeftPart = theLeftPart;
			RightPart = theRightPart;
		}

		public bool IsMatchedBy(GmEntity aEntity)
		{
			return ( LeftPart.IsMatchedBy(aEntity) && RightPart.IsMatchedBy(aEntity) );
		}

		public override bool Equals(object obj)
		{
			AndPrimitiveFilter theOther = obj as AndPrimitiveFilter;
			if (theOther == null)
			{
				return (false);
			}
			// Operand order is ignored, so And(a,b) equals And(b,a), and the XOR hash is also
			// order-independent, so equal filters hash alike.
			return	(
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
