/*
 * Wraps a double so catalogue values print as a right-aligned five-character column with optional
 * two-digit hundredths, and can be compared or equated with either another wrapper or a raw
 * double.
 */
namespace Pelretec.Catalogue.Transaction
{
	public struct MyDouble : System.IComparable, System.IComparable<double>, System.IEquatable<double>
	{
		public double Value;

		public MyDouble(double dbValue)
		{
			Value = dbValue;
		}

		public static MyDouble Parse(string strValue)
		{
			return new MyDouble(double.Parse(strValue));
		}

		public override string ToString()
		{
			int integerPart = (int)Value;
			if (Value - integerPart > 0.005)
			{
				// Truncates rather than rounds: 3.256 gives fraction 0.256, hundredths 25, output
				// "    3.25". Negative values have a negative fraction that never exceeds 0.005,
				// so they print the integer part only.
				int hundredths = (int)((Value - integerPart) * 100);
				return string.Format("{0, 5}.{1:00}", integerPart, hundredths);
			}
			return string.Format("{0,5}", integerPart);
		}

		public override bool Equals(object obj)
		{
			if (obj is MyDouble)
			{
				return ((MyDouble)obj).Value == Value;
			}
			// Any other object goes to double.Equals(object), which is true only for a boxed
			// double of equal value.
			return Value.Equals(obj);
		}

		public bool ContainsIn(System.Collections.Generic.ICollection<double> list)
		{
			if (list == null)
				return false;
			return list.Contains(Value);
		}

		public override int GetHashCode()
		{
			return Value.GetHashCode();
		}

		#region IComparable<double> Members

		public int CompareTo(double other)
		{
			return Value.CompareTo(other);
		}

		#endregion

		#region IEquatable<double> Members

		public bool Equals(double other)
		{
			return Value.Equals(other);
		}

		#endregion

		#region IComparable Members

		public int CompareTo(object obj)
		{
			if (obj is MyDouble)
			{
				return Value.CompareTo(((MyDouble)obj).Value);
			}
			// Other objects go to double.CompareTo(object): null sorts first, and a non-double
			// throws ArgumentException.
			return Value.CompareTo(obj);
		}

		#endregion
	}
}
