/*
 * Accepts every entity, and any two instances compare equal and share a constant hash, so all
 * instances act as the same key.
 */
namespace Pelretec.Graphics.GeometricModel
{
	/// <summary>
	/// A filter that matches any object
	/// </summary>
	public class NullPrimitiveFilter : IPrimitiveFilter
	{

		#region METHODS

		public bool IsMatchedBy (GmEntity aGmEntity)
		{
			return true;
		}

    
            public override bool Equals (object obj)
            {
            NullPrimitiveFilter theOther = obj as NullPrimitiveFilter;
            return theOther != null;
            }

            public override int GetHashCode ()
            {
            return 0;
            }
		#endregion METHODS
}
}
