/*
 * Accepts primitives whose obstruction flag falls in a category set in Value, a bit set built from
 * three booleans or passed in directly. Entities that are not primitives always pass.
 */
namespace Pelretec.Graphics.GeometricModel
{
	public class ObstructionFilter : IPrimitiveFilter
	{
		public ObstructionFilterEnum Value;

		public ObstructionFilter (bool includeNoObstruction, bool includeSoftObstruction, bool includeHardObstruction)
		{
		Value = ObstructionFilterEnum.None;
		if (includeNoObstruction)	{ Value|=ObstructionFilterEnum.NoObstructionOnly;	}
		if (includeSoftObstruction)	{ Value|=ObstructionFilterEnum.SoftObstructionOnly;	}
		if (includeHardObstruction)	{ Value|=ObstructionFilterEnum.HardObstructionOnly;	}
		}

		public ObstructionFilter (ObstructionFilterEnum theObstructionFlags)
		{
		Value = theObstructionFlags;
		}

		private bool IsMatchedBy (GmPrimitive aPrimitive)
		{
		int Ref = 0;
        // The no-obstruction case maps to its own bit, and any other flag is doubled to form the
        // bit to test. For example, a flag with integer value 2 is tested against 4.
        if (aPrimitive.ObstructionFlag == Obstruction.eNo) { Ref = (int)ObstructionFilterEnum.NoObstructionOnly; }
        else { Ref = 2 * (int)aPrimitive.ObstructionFlag; }
        return (((int)Value & Ref) != 0);
		}

        public bool IsMatchedBy(GmEntity aEntity)
        {
            GmPrimitive aGmPrimitive = aEntity as GmPrimitive;
            if (aGmPrimitive == null) { return (true); }
            return (IsMatchedBy(aGmPrimitive));
        }

		/// <summary>
		/// Applies the same flag-to-bit mapping as the private IsMatchedBy but returns an enum
		/// value, so the two mappings must change together.
		/// </summary>
		public static ObstructionFilterEnum Convert (Obstruction obstrFlag)
		{
			ObstructionFilterEnum	Result;

		if (obstrFlag == Obstruction.eNo)
			{
				Result = ObstructionFilterEnum.NoObstructionOnly;
			}
		else
			{
				Result = (ObstructionFilterEnum)(2*(int)obstrFlag);
			}
	
		return (Result);
		}

        public override bool Equals(object obj)
        {
            if (obj == this)
            {
                return (true);
            }

            ObstructionFilter OtherFilter = obj as ObstructionFilter;
            if (OtherFilter == null)
            {
                return false;
            }
            return (Value == OtherFilter.Value);
        }

        public override int GetHashCode ()
        {
            // Equal filters share the same Value, so its integer is a consistent hash.
            return ((int)Value);
        }
	}
}
