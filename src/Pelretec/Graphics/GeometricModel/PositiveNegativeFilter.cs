/*
 * Selects entities by their IsPlus sign, and Value holds which of the positive and negative kinds
 * are accepted.
 */
namespace Pelretec.Graphics.GeometricModel
{
	/// <summary>
	/// Filter on entity positive or negative
	/// </summary>
	public class PositiveNegativeFilter : IPrimitiveFilter
{
		public	PositiveNegativeFilterEnum	Value;
		public PositiveNegativeFilter (bool includePositive, bool includeNegative)
		{
		Value = PositiveNegativeFilterEnum.None;

		// With both flags set, entities of either sign are accepted.
		if (includePositive){ Value|=PositiveNegativeFilterEnum.PositiveOnly; }
		if (includeNegative){ Value|=PositiveNegativeFilterEnum.NegativeOnly; }
		}

		public PositiveNegativeFilter (PositiveNegativeFilterEnum thePositiveNegativeFlags)
		{
		Value = thePositiveNegativeFlags;
		}

		public bool IsMatchedBy (GmEntity aEntity)
		{
		// Unlike the primitive-only filters, this test applies to any GmEntity. For example, with
		// only PositiveOnly set, an entity whose IsPlus is false is rejected.
		bool Test_Positive = ( ( Value & PositiveNegativeFilterEnum.PositiveOnly ) != 0 );
		bool Test_Negative = ( ( Value & PositiveNegativeFilterEnum.NegativeOnly ) != 0 );
        if (aEntity.IsPlus) { return (Test_Positive); }
        return (Test_Negative);
		}

        public override bool Equals(object obj)
        {
            if (obj == this)
            {
                return (true);
            }

            PositiveNegativeFilter OtherFilter = obj as PositiveNegativeFilter;
            if (OtherFilter == null)
            {
                return false;
            }
            return (Value == OtherFilter.Value);
        }

		 public override int GetHashCode ()
		{
		// The hash is Value's integer, which is consistent with Equals.
		return ((int)Value);
		}
	}
}
