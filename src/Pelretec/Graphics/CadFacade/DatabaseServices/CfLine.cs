/*
 * Wraps a database line entity. Constructors adopt an existing line or object id, or have
 * DBObjectFactory create one. Set changes the endpoints through the StartPoint and EndPoint
 * properties of the base classes.
 */
namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	using System;

	using Pelretec.Graphics.Interface.ApplicationServices;
	using Pelretec.Graphics.Interface.DatabaseServices;
	using Pelretec.Graphics.GeometricProcessor;

	public class CfLine : CfCurve, IDBLine
	{	public CfLine(IDBLine wrappee)
			: base(wrappee)
		{}

		public CfLine(IObjectId wrappee)
			: base(wrappee)
		{}

		public CfLine()
			: this(Application.Instance.DBObjectFactory.CreateLine())
		{}

		public CfLine(GePoint3d startPt, GePoint3d entPt)
			: this(Application.Instance.DBObjectFactory.CreateLine(startPt, entPt))
		{}

		public CfLine(GePoint3d pt, GeVector3d v) : this(pt, pt + v) 
		{}

		public void Set(GePoint3d startPnt, GePoint3d endPnt)	
		{	StartPoint = startPnt;
			EndPoint = endPnt;
		} // method

		/// <summary>
		/// The end point is derived from the vector: loc (1,0,0) with dir (0,2,0) gives end point
		/// (1,2,0).
		/// </summary>
		public void Set(GePoint3d loc, GeVector3d dir)
		{	StartPoint = loc;
			EndPoint = loc + dir;
		} // method

		#region ICloneable Members

		public override object Clone()			
		{	return new CfLine(CloneWrappedDBObject() as IDBLine);
		} // method

		#endregion
	} // class
}
