/*
 * Wraps an AutoCAD Line as an IDBLine. Its constructors and Set overloads take either two points
 * or a start point and a direction vector.
 */
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Runtime;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricTranslator;


namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
	/// <summary>
	/// 对AutoDesk.AutoCAD.DatabaseServices.Line对象包装实现代码
	/// </summary>
	public class ArxLine : ArxCurve, IDBLine
	{
		public ArxLine(Autodesk.AutoCAD.DatabaseServices.Line newlyCreatedEntity) : base(newlyCreatedEntity) { }        
        public ArxLine() : base(new Autodesk.AutoCAD.DatabaseServices.Line()) { }        
		public ArxLine(GePoint3d startPt, GePoint3d entPt) 
            : base(new Autodesk.AutoCAD.DatabaseServices.Line(TranslatorForAcad.ToPoint3d(startPt), 
                                                              TranslatorForAcad.ToPoint3d(entPt))){}        
		/// <summary>
		/// The end point is pt plus v, so pt (1, 2, 0) with v (3, 0, 0) gives a line ending at (4,
		/// 2, 0); the length of v sets the line's length.
		/// </summary>
		public ArxLine(GePoint3d pt, GeVector3d v) : this(pt, pt + v) { }

        #region IDBLine 成员
        public void Set(GePoint3d startPnt, GePoint3d endPnt)
        {
            this.StartPoint = startPnt;
            this.EndPoint = endPnt;
        }
        public void Set(GePoint3d loc, GeVector3d dir)
        {
            this.StartPoint = loc;
            this.EndPoint = loc + dir;
        }
        #endregion

        #region ICopyable 成员
		/// <summary>
		/// Wraps the copied AutoCAD Line; the as-cast yields null if the copy is not a Line.
		/// </summary>
		public override object Clone()
        {
            return new ArxLine(this.CloneAcadObject() as Autodesk.AutoCAD.DatabaseServices.Line);
        }
        #endregion 
    }
}
