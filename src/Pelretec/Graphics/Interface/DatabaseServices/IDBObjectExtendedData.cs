/*
 * Builds and reads a typed list of extended-data values. Each Add method has a matching Current
 * getter on the enumerator that GetEnumerator returns.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.Interface.Runtime;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
	public interface IDBObjectExtendedData : 
		IDisposableWrapper, 
		IObjectWrapper, 
		IDisposable {

		/// <summary>
		/// The interface does not declare IEnumerable, yet foreach still works through the C#
		/// GetEnumerator pattern, yielding object items.
		/// </summary>
		IDBObjectExtendedDataEnumerator GetEnumerator();

		void AddInteger( int value );
		void AddReal( double value );
		void AddDistance( double value );
		void AddScale( double value );
		void AddString( string value );
		void AddRegAppName( string value );
		void AddControlString( string value );
		void AddLayerName( string value );
		void AddPoint( GePoint3d value );
		void AddVector( GeVector3d value );
		void AddPosition( GePoint3d value );
		void AddDirection( GeVector3d value );
		void AddDisplacement( GeVector3d value );
	}

	/// <summary>
	/// Several kinds share one CLR type: Real, Distance and Scale are all double, and Point and
	/// Position are both GePoint3d. The type of a value therefore cannot say which Add call stored
	/// it.
	/// </summary>
	public interface IDBObjectExtendedDataEnumerator : System.Collections.IEnumerator {
		// Properties
		int CurrentInteger { get; }
		double CurrentReal { get; }
		double CurrentDistance { get; }
		double CurrentScale { get; }
		string CurrentString { get; }
		string CurrentRegAppName { get; }
		string CurrentControlString { get; }
		string CurrentLayerName{ get; }
		GePoint3d CurrentPoint3d{ get; }
		GeVector3d CurrentVector3d{ get; }
		GePoint3d CurrentPosition3d{ get; }
		GeVector3d CurrentDirection3d{ get; }
		GeVector3d CurrentDisplacement3d{ get; }
	}
}
