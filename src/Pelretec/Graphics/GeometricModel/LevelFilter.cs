/*
 * Matches primitives whose level range contains Level, bounds included, and lets every entity that
 * is not a primitive pass.
 */
namespace Pelretec.Graphics.GeometricModel
{
	/// <summary>
	/// Summary description for LevelFilter.
	/// </summary>
	public class LevelFilter : IPrimitiveFilter
	{
		public int Level;

		public LevelFilter(int theLevel)
		{
			Level = theLevel;
		}

		private bool IsMatchedBy(GmPrimitive aPrimitive)
		{
			// For example, Level 6 matches a primitive with bounds 2 and 6 but not one with bounds
			// 7 and 9.
			return ( Level >= aPrimitive.LowerBoundOfLevels && Level <= aPrimitive.UpperBoundOfLevels );
		}

		public bool IsMatchedBy(GmEntity aEntity)
		{
			GmPrimitive aPrimitive = aEntity as GmPrimitive;
			if (aPrimitive == null)
			{
				return (true);
			}
			return (IsMatchedBy(aPrimitive));
		}

		public override bool Equals(object obj)
		{
			if (obj == this)
			{
				return (true);
			}
		
			LevelFilter theOther = obj as LevelFilter;
			if (theOther == null)
			{
			return false;
			}
			return (Level == theOther.Level);
		}

		public override int GetHashCode ()
		{
			// Equal filters share the same Level, so using it as the hash is consistent.
			return (Level);
		}
	}
}
