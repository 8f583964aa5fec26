/*
 * Adds a visible handle to the linear-movement jig. The handle is built on the drag axis, added to
 * the current space when the jig is constructed, moved by each location increment and drawn after
 * the jigged entity. Dispose is the only place here that deletes it from the drawing again.
 */
using AcDb = Autodesk.AutoCAD.DatabaseServices;

using Pelretec.Graphics.AcadImplement.GraphicsInterface;
using Pelretec.Graphics.AcadImplement.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using AcGi = Autodesk.AutoCAD.GraphicsInterface;
using Pelretec.Graphics.GeometricTranslator;
using AcEd = Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Colors;
using Pelretec.Graphics.CadFacade.DatabaseServices;


namespace Pelretec.Graphics.AcadImplement.Assistant
{
    public class LinearMovementHandleDragger : LinearMovementJig
    {
        /// <summary>
        /// 拖动时，显示的手柄。
        /// </summary>
        private LinearMovementHandle DraggingHandle;

        /// <summary>
        /// The base constructor already assigns Position, which runs the overridden setter below
        /// while DraggingHandle is still null. The null checks in this class cover that early call.
        /// </summary>
        public LinearMovementHandleDragger(GeGeneralCoordinateSystem3d hucs, double handSize) : base(hucs)
        {
            DraggingHandle = new LinearMovementHandle(new GeAxis3d(Position.Location, Position.XDirection), handSize);
            DraggingHandle.AddToBlock(CfDatabase.CurrentDatabase.CurrentSpaceId);
        }

        public override AcEd.PromptResult Drag()
        {
            BeforeDrag();
            AcEd.PromptResult RetVal = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.Drag(this);
            AfterDrag();
            return RetVal;
        }

        /// <summary>
        /// The base moves JiggedEntity first. The handle then gets the same increment, so both stay
        /// in step with CurrentLocation.
        /// </summary>
        protected override void TransformOnCurrentLocationChanged(GeTransformation3d transformationIncrement)
        {
            base.TransformOnCurrentLocationChanged(transformationIncrement);
            if (DraggingHandle != null)
                DraggingHandle.Transform(transformationIncrement);
        }

        protected override bool WorldDraw(AcGi.WorldDraw drawer)
        {
            base.WorldDraw(drawer);
            if (DraggingHandle != null)
            {
                DraggingHandle.Draw((ArxGeometry)drawer.Geometry);
            }
            return true;
        }

        /// <summary>
        /// The handle is deleted before the base disposes the dynamic dimensions. Setting the field
        /// to null makes a repeated Dispose skip the deletion.
        /// </summary>
        public override void Dispose()
        {
            if (DraggingHandle != null)
            {
                DraggingHandle.Delete();
                DraggingHandle = null;
            }
            base.Dispose();
        }

        public override GeGeneralCoordinateSystem3d Position
        {
            set
            {
                // The handle is reset to the new frame's origin and X axis rather than
                // transformed, so any offset already applied to it is discarded.
                base.Position = value;
                if (DraggingHandle != null)
                    DraggingHandle.Position = new Pelretec.Graphics.GeometricProcessor.GeGeneralCoordinateSystem3d(Position.Location, Position.XDirection);
            }
        }
    }
}
