/*
 * Sort comparers for list data, all built on AbstractComparer, which keeps the direction as a
 * multiplier: 1 for ascending, -1 for descending, 0 for none. ValueComparer compares two values
 * directly. PropertyComparer reads one property from each object by reflection and passes the two
 * results to a ValueComparer. PropertiesComparer runs one PropertyComparer per sort description in
 * order and returns the first non-zero result. With a multiplier of 1, each comparer treats the
 * same reference as equal and puts null first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;

namespace Pelretec.Forms
{
	public abstract class AbstractComparer: IComparer
	{
		/// <summary>
		/// Every raw comparison result is multiplied by this value. For example, a raw -1 with
		/// modifier -1 becomes 1, which reverses the order; with 0, every result is 0.
		/// </summary>
		protected int SortOrderModifier = 1;

		protected AbstractComparer() {}

		protected AbstractComparer ( ListSortDirection theSortDir)
		{
			SortDirection = theSortDir;
		}

		protected AbstractComparer (SortOrder theSortOrder)
		{
			SortOrder = theSortOrder;
		}

		protected AbstractComparer (int theSortOrderModifier)
		{
			SortOrderModifier = theSortOrderModifier;
		}

		#region IComparer Members

		public abstract int Compare(object x, object y);

		#endregion

		/// <summary>
		/// Any modifier other than 1 or -1, such as 0 or a 2 passed to the int constructor, reads
		/// back as None.
		/// </summary>
		public SortOrder SortOrder
		{
            get
            {
            	if ( SortOrderModifier == 1) {
            		return SortOrder.Ascending;
            	}
            	else if ( SortOrderModifier == -1) 
            	{
					return SortOrder.Descending;
            	}
            	return SortOrder.None;
            }
			set
			{
				if( value == SortOrder.Ascending)
	               SortOrderModifier = 1; 
				else if( value == SortOrder.Descending)
	               SortOrderModifier = -1;
				else SortOrderModifier = 0;
			}
		}

		/// <summary>
		/// A modifier of zero or above reads as Ascending here, even though SortOrder reports None
		/// for 0.
		/// </summary>
		public ListSortDirection SortDirection 
		{
			get 
			{
				if (SortOrderModifier < (0)) {
					return ListSortDirection.Descending;
				}
				else 
				{
					return ListSortDirection.Ascending;
				}
			}
			set 
			{
				if ( value == ListSortDirection.Ascending) {
					SortOrderModifier = (1);
				}
				else {
					SortOrderModifier = (-1);
				}
			}
		}
	}
	
		
	public class ValueComparer: AbstractComparer
	{
		public ValueComparer() {}

		public ValueComparer (ListSortDirection theSortDir) : base(theSortDir) {}
		
		public ValueComparer (SortOrder theSortOrder) : base(theSortOrder) {}

		public ValueComparer (int theSortOrderModifier): base(theSortOrderModifier) {}

		/// <summary>
		/// The fallbacks run in order: x's CompareTo, then y's CompareTo with the sign flipped
		/// because the arguments are swapped, then ToString text. For example, x=3 and y=5
		/// descending gives a negative raw result times -1, which is positive, so 3 sorts after 5.
		/// </summary>
		public override int Compare (object x, object y)
		{
			if (x == y) {
				return (0);
			}

			if (x == null) {
				return  (-SortOrderModifier);
			}

			if (y == null) {
				return  (SortOrderModifier);
			}

			IComparable x1 = x as IComparable;

			if (x1 != null) {
				return (SortOrderModifier * x1.CompareTo(y));
			}
			
			IComparable y1 = y as IComparable;

			if (y1 != null) 
			{
				return (-SortOrderModifier * y1.CompareTo(x));
			}

			return (SortOrderModifier * String.Compare(x.ToString(), y.ToString()));
		}

	}

	public class PropertyComparer: AbstractComparer
	{
		public PropertyComparer  ( PropertyDescriptor thePropDescr, ListSortDirection theSortDir):
				base(theSortDir)
			{
				ActivePropertyDescriptor = thePropDescr;
			}
			
		public PropertyComparer (ListSortDescription theSortDesc):
			this(theSortDesc.PropertyDescriptor, theSortDesc.SortDirection){}

 		private PropertyDescriptor m_PropertyDescriptor;

		/// <summary>
		/// Holds the getter of the property named by the descriptor. It stays null until a
		/// descriptor is set, and then Compare returns 0 for any two distinct non-null objects.
		/// </summary>
		private MethodInfo GetMethod;

		public override int Compare (object x, object y)
		{
			if (x == y) {
				return (0);
			}

			if (x == null) {
				return (-SortOrderModifier);
			}

			if (y == null) {
				return (SortOrderModifier);
			}
			if ( GetMethod == null) {
				return (0);
			}

			Object objValue_x = GetMethod.Invoke(x, null);
			Object objValue_y = GetMethod.Invoke(y, null);

			return (ValueComparer.Compare(objValue_x, objValue_y));
		}

		public ListSortDescription SortDescription
		{
			get 
			{
				return new ListSortDescription(ActivePropertyDescriptor, SortDirection);
			}
			set 
			{
				ActivePropertyDescriptor = value.PropertyDescriptor;
				SortDirection = value.SortDirection;
			}
		}

		public PropertyDescriptor ActivePropertyDescriptor
		{
			get
			{
				return m_PropertyDescriptor;
			}
			set 
			{
				m_PropertyDescriptor = value;
				if (m_PropertyDescriptor == null) {
					return;
				}

				// The property is looked up by name on the descriptor's component type.
				// GetGetMethod() returns only a public getter.
				PropertyInfo ThePropertyInfo = m_PropertyDescriptor.ComponentType.GetProperty(m_PropertyDescriptor.Name);
				GetMethod = ThePropertyInfo.GetGetMethod();
			}
		}

		private ValueComparer m_ValueComparer;

		/// <summary>
		/// Created on first use with the current SortOrderModifier. Later direction changes on this
		/// comparer are not passed to it.
		/// </summary>
		public ValueComparer ValueComparer
		{
			get 
			{
				if(m_ValueComparer == null) 
				{
					m_ValueComparer = new ValueComparer (SortOrderModifier);
				}
				return m_ValueComparer;
			}
		}
	}

	public class PropertiesComparer: AbstractComparer
	{
		public PropertiesComparer (ListSortDescriptionCollection theSortDescriptions)
		{
			SortDescriptions = theSortDescriptions;
		}
		#region IComparer Members

		public override int Compare (object x, object y)
		{
			if (x == y) {
				return (0);
			}

			if (x == null) {
				return (-SortOrderModifier);
			}

			if (y == null) {
				return (SortOrderModifier);
			}

			int iResult = 0;

			// Each description brings its own direction, so keys can mix directions. For example,
			// Name ascending then Size descending: only objects with equal names are ordered by
			// size.
			foreach (ListSortDescription TheSortDescription in m_SortDescriptions) 
			{
				PropertyComparer ThePropertyComparer = 
					new PropertyComparer (TheSortDescription);

				iResult = ThePropertyComparer.Compare (x, y);

				if (iResult != 0) {
					return (iResult);
				}
			}
			return (0);

		}

		#endregion

		private ListSortDescriptionCollection m_SortDescriptions;
				
		public ListSortDescriptionCollection SortDescriptions
		{
			get {return m_SortDescriptions;} 
			set {m_SortDescriptions = value;}
		}
	}	

}
