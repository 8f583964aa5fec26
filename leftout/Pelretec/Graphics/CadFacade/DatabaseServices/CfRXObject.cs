/*
 * Holds at most one IRXObject and forwards cloning, copying, comparison and disposal to it, giving
 * each a defined result when nothing is wrapped. Derived wrappers reach the object through the
 * protected WrappedRXObject property. WrappedObject exposes it publicly, with a type check on
 * assignment.
 */
using System;

using Pelretec.Graphics.Interface.Runtime;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	///<remarks><para>This is a wrapper around an <see cref="IRXObject"/> instance.</para>
	///<para>It implements the <see cref="IRXObject"/> interface.</para>
	/// </remarks>
	[CADWrapper( "IRXObject" )]
	public class CfRXObject : IRXObject
	{
		IRXObject m_WrappedRXObject;

		protected CfRXObject()
		{
		}

		protected CfRXObject( IRXObject theWrappedObject )
		{
			WrappedRXObject = theWrappedObject;
		}

		virtual public Object Clone()
		{
			if( WrappedRXObject != null )
			{
				// Always produces a plain CfRXObject; CfDBObject and CfEntity override this to
				// return their own type.
				return new CfRXObject( WrappedRXObject.Clone() as IRXObject );
			}
			else
			{
				return new CfRXObject();
			}
		}

		virtual public void CopyFrom( Object source )
		{
			CfRXObject other = source as CfRXObject;

			if( other == null )
			{
				throw new Common.TechSupport.NotDesiredArgumentTypeException( source.GetType(), new Type[] { typeof( CfRXObject ) } );
			}

			// With no wrapped object the copy is skipped without error.
			if( WrappedRXObject != null )
			{
				WrappedRXObject.CopyFrom( other.WrappedRXObject );
			}
		}

		virtual public int CompareTo( Object obj )
		{
			if( WrappedRXObject != null )
			{
				// A wrapper passed as obj is compared through its wrapped object.
				CfRXObject otherWrapper = obj as CfRXObject;
				return WrappedRXObject.CompareTo( otherWrapper != null ? otherWrapper.WrappedRXObject : obj );
			}
			else if( obj == null )
			{
				return 0;
			}
			else
			{
				return -1;
			}
		}

		virtual public object WrappedObject
		{
			get{ return WrappedRXObject; }
			set
			{
				// Null clears the wrapped object; any non-null value must be an IRXObject or the
				// setter throws.
				if( value == null )
				{
					WrappedRXObject = null;
				}
				else
				{
					IRXObject ro = value as IRXObject;

					if( ro != null )
					{
						WrappedRXObject = ro;
					}
					else
					{
						throw new Common.TechSupport.NotDesiredArgumentTypeException( value.GetType(), new Type[] { typeof( IRXObject ) } );
					}
				}
			}

		}

		virtual public void Dispose()
		{
			if(WrappedRXObject != null)
			{
				WrappedRXObject.Dispose();
				// Cleared after disposing, so a second Dispose call does nothing.
				WrappedRXObject = null;
			}
		}

		protected IRXObject WrappedRXObject
		{
			get { return m_WrappedRXObject; }
			set { m_WrappedRXObject = value; }
		}
	}
}
