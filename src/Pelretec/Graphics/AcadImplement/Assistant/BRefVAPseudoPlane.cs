using System;
using AcadApp=Autodesk.AutoCAD.ApplicationServices;
using AcadDb=Autodesk.AutoCAD.DatabaseServices;
using AcadRtm=Autodesk.AutoCAD.Runtime;
using AcadEd=Autodesk.AutoCAD.EditorInput;
using AcadGe=Autodesk.AutoCAD.Geometry;
using AcadGi=Autodesk.AutoCAD.GraphicsInterface;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
	public class BRefVAPseudoPlane : PlanarBRefVisualAssistant
	{
        private const double DefaultSize = 200;
		
		
		public BRefVAPseudoPlane()
            : this(GeGeneralCoordinateSystem3d.WCS,DefaultSize)
		{}
		public BRefVAPseudoPlane( GeGeneralCoordinateSystem3d pos )
            : this(pos,DefaultSize)
		{}
		/// <summary>
		/// Calls the base without an underlying assistant, so the plane graphics are created here
		/// and then placed in the block the base has already made; the insert is then refreshed to
		/// show them.
		/// </summary>
		public BRefVAPseudoPlane( GeGeneralCoordinateSystem3d pos, Double size ) : base( pos )
		{
            UnderlyingAssistant = new VAPseudoPlane(pos, size);
            UnderlyingAssistant.AddToBlock(this.Block.Id);
            UpdateAssociations();
		}
        
		public override void Run()
		{
		    // A plane is not dragged; running it only makes it visible.
		    Show();
		}
		
	}
}
