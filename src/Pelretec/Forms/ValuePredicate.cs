/*
 * Regex filters for list data. ValuePredicate matches an object's ToString text against a pattern
 * and rejects null. PropertyPredicate first reads one property from the target through its
 * descriptor, then applies the same test to that value.
 */
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.ComponentModel;

namespace Pelretec.Forms
{
	public class ValuePredicate
	{
		private Regex Filter;
		
		public ValuePredicate (Regex theFilter)
		{
			Filter = theFilter;
		}
		public bool IsMatched (object target)
		{
			if( target == null)
				return false;
			
			// IsMatch succeeds on a match anywhere in the text unless the pattern is anchored.
			return (Filter.IsMatch(target.ToString()));
		}
	}
	
	public class PropertyPredicate
	{
		private PropertyDescriptor m_PropertyDescriptor;
		
		private Regex Filter;
		
		private ValuePredicate m_ValuePredicate;
		
		public PropertyPredicate (Regex theFilter, PropertyDescriptor thePropDescr)
		{
			Filter = theFilter;
			
			m_PropertyDescriptor = thePropDescr;
			
			m_ValuePredicate = new ValuePredicate (theFilter);
			
		}
		
		public bool IsMatched (object target) 
		{
			// A null property value makes the match fail.
			object TargetValue = m_PropertyDescriptor.GetValue(target);
			
			return m_ValuePredicate.IsMatched(TargetValue);
		}
	}
}
