/*
 * Inverts a wrapped filter, so an entity matches exactly when the inner filter rejects it.
 */
namespace Pelretec.Graphics.GeometricModel
{
	public class NoPrimitiveFilter : IPrimitiveFilter
	{
		private IPrimitiveFilter Part;

		public NoPrimitiveFilter(IPrimitiveFilter thePart)
		{
			Part = thePart;
		}

		public bool IsMatchedBy(GmEntity aEntity)
		{
			return !(Part.IsMatchedBy(aEntity));
		}

		public override bool Equals(object obj)
		{
			if (obj == this)
			{
				return (true);
			}
		
			NoPrimitiveFilter theOther = obj as NoPrimitiveFilter;
			if (theOther == null)
			{
				return (false);
			}
			return (Part.Equals(theOther.Part));
		}

		public override int GetHashCode ()
		{
			int result;
			// The bitwise complement keeps the hash consistent with Equals while differing from
			// the inner filter's own hash.
			result = ~Part.GetHashCode ();
			return (result);
		}
	}
}
