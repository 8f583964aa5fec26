/*
 * Wraps a locator-handle assistant in a block insert and turns picks on its parts into move or
 * rotate drags. With no operation chosen, Run loops over nested picks, and OnPickMember maps each
 * picked member id to an operation type and axis and calls Run again. That second Run builds the
 * matching jig, drags DraggingTarget, and on acceptance stores the jig's result and applies it to
 * the handle, block origin and reference. Almost every property forwards to the underlying
 * VALocatorHandle, so the shared state lives there.
 */
using System;
using AcadApp=Autodesk.AutoCAD.ApplicationServices;
using AcadDb=Autodesk.AutoCAD.DatabaseServices;
using AcadRtm=Autodesk.AutoCAD.Runtime;
using AcadEd=Autodesk.AutoCAD.EditorInput;
using AcadGe=Autodesk.AutoCAD.Geometry;
using AcadGi=Autodesk.AutoCAD.GraphicsInterface;
using AcadGs=Autodesk.AutoCAD.GraphicsSystem;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
	/// <summary>
	/// Block-insert form of the manipulator handle; picking an axis, corner or arc starts a move or
	/// rotate drag, and the result is applied to the handle and kept in ResultTransformation.
	/// </summary>
	public class BRefVALocatorHandle : PlanarBRefVisualAssistant
	{
        /// <summary>
        /// Handle size used by both shorter constructors.
        /// </summary>
        private const double DefaultSize = 100;
		
        public BRefVALocatorHandle()
            : this( GeGeneralCoordinateSystem3d.WCS, DefaultSize )
		{}
        
		public BRefVALocatorHandle( GeGeneralCoordinateSystem3d pos )
            : this( pos, DefaultSize )
		{}
        
		/// <summary>
		/// The handle graphics are built at the same coordinate system as the block, and the base
		/// constructor places them inside that block's definition.
		/// </summary>
		public BRefVALocatorHandle( GeGeneralCoordinateSystem3d pos, Double size )
            : base( pos, new VALocatorHandle( pos,size ) )
		{}
		
        
		
		/// <summary>
		/// Same as calling Run directly.
		/// </summary>
		[Obsolete("Use Run() instead")]
		public void Drag()
		{
		    Run();
		}
        /// <summary>
        /// Called by Run only after an accepted drag; it applies the same transformation to the
        /// underlying handle, the block origin and the reference, in that order.
        /// </summary>
        private void Transform( GeTransformation3d trsf )
        {
			UnderlyingVALocatorHandle.Transform( trsf );
			// The block origin is transformed along with the reference so the origin keeps
			// matching the handle's location.
			Block.Origin = Block.Origin.Transformed( trsf );
            BlockRef.Transform( trsf );
        }
        
        public override void Run()
		{
		    // With no operation chosen yet, the user is asked to pick a part of the handle; once
		    // one is chosen, a drag runs.
		    switch( OperationType )
		    {
		        // The loop below leaves only through return, so control never reaches the default
		        // branch from here.
		        case LocatorHandleOperationType.None:
		            {
		                AcadEd.PromptNestedEntityResult oidsr = null;
                        AcadEd.PromptNestedEntityOptions optionsOids = new AcadEd.PromptNestedEntityOptions( "\n请选择模型编辑器的操作手柄"  );
                        // An empty Enter is not accepted as an answer, so the loop ends only on
                        // cancel or error status.
                        optionsOids.AllowNone = false;
		                // Repeats until the prompt is cancelled or fails; each accepted pick goes
		                // to OnPickMember, which runs its own drag.
		                while (true)
		                {
		                    // GetNestedEntity returns the entity picked inside the block insert,
		                    // so the id is that of an axis, corner or arc rather than the
		                    // reference itself.
		                    oidsr = AcadApp.Application.DocumentManager.MdiActiveDocument.Editor.GetNestedEntity( optionsOids );
				            if ( oidsr.Status != AcadEd.PromptStatus.OK)
                                return;
				            // OnPickMember sets the operation and re-enters Run, so each pick runs
				            // one full drag before the next prompt.
				            OnPickMember( oidsr.ObjectId );
		                }
		            }
	            
	            default:
                    {
                        // Declared outside the try block so that the finally block can dispose
                        // whatever jig was created.
                        TransformationJig transJig = null;
                        try
                        {
                            // A custom intersection-plane normal is applied only to linear
                            // movement.
                            if (OperationType == LocatorHandleOperationType.LinearMovement)
                            {
                                // HandleUCS and AxisSize come from the underlying handle; any
                                // operation type other than LinearMovement or PlanarMovement,
                                // Rotation included, gets a RotationHandleDragger.
                                transJig = new LinearMovementHandleDragger(HandleUCS, AxisSize);
                                if ( UseNondefaultIntersectionPlane )
                                    (transJig as LinearMovementHandleDragger).PlaneNormal = NormalOfNondefaultIntersectionPlane.Direction;
                            }
                            else if (OperationType == LocatorHandleOperationType.PlanarMovement)
                                transJig = new PlanarMovementHandleDragger(HandleUCS, AxisSize);
                            else
                                transJig = new RotationHandleDragger(HandleUCS, AxisSize);
                            // The jig moves the composite object held by the underlying handle
                            // while the user drags.
                            transJig.JiggedEntity = DraggingTarget;
                            // Copies this handle's prompt options into the jig's own options
                            // before the drag starts.
                            VALocatorHandle.CopyPromptOptions(PromptOptions, transJig.PromptOptions);
                            // The prompt result is stored even when it is rejected, so callers can
                            // check its status after Run.
                            LastPromptResult = transJig.Drag();
                            // None and Other are accepted as well as OK, so a drag ended without a
                            // normal point pick still applies the transformation from the jig.
                            if (LastPromptResult.Status == AcadEd.PromptStatus.OK
                                || LastPromptResult.Status == AcadEd.PromptStatus.None
                                || LastPromptResult.Status == AcadEd.PromptStatus.Other
                                )
                            {
                                // ResultTransformation is set before Transform is called, because
                                // that call reads the property back.
                                ResultTransformation = transJig.ResultTransformation;
                                SamplingAcquisition = transJig.SamplingAcquisition;
                                Transform(ResultTransformation);
                            }
                        }
                         catch (System.Exception  ex)
                        {
                            // Errors are reported and not rethrown; the finally block still
                            // disposes the jig.
                            ErrorManager.Error(ex);
                        }
                        finally
                        {
                            // transJig is still null if a dragger constructor threw.
                            if (transJig != null)
                                transJig.Dispose();
                        }
                    }
                    break;

            }
        }
	
        /// <summary>
        /// Replaces the base behaviour: instead of forwarding to the underlying assistant, it
        /// chooses the operation itself; an id matching none of the nine parts returns without
        /// changing the operation or dragging.
        /// </summary>
        public override void OnPickMember( AcadDb.ObjectId aid )
		{
            // A corner chooses planar movement on the plane normal to the listed axis, for example
            // the XOY corner uses Z; an arc chooses rotation about its own axis.
            if ( GrLocatorHandle.XAxis.Id.Equals( aid ) )
                SetOperationStatus(
                    LocatorHandleOperationType.LinearMovement
                    , LocatorHandleOperationAxis.X
                ); 
            else if ( GrLocatorHandle.YAxis.Id.Equals( aid ) )
                SetOperationStatus(
                    LocatorHandleOperationType.LinearMovement
                    , LocatorHandleOperationAxis.Y
                ); 
            else if ( GrLocatorHandle.ZAxis.Id.Equals( aid ) )
                SetOperationStatus(
                    LocatorHandleOperationType.LinearMovement
                    , LocatorHandleOperationAxis.Z
                ); 
            else if ( GrLocatorHandle.XOYCorner.Id.Equals( aid ) )
                SetOperationStatus(
                    LocatorHandleOperationType.PlanarMovement
                    , LocatorHandleOperationAxis.Z
                ); 
            else if ( GrLocatorHandle.YOZCorner.Id.Equals( aid ) )
                SetOperationStatus(
                    LocatorHandleOperationType.PlanarMovement
                    , LocatorHandleOperationAxis.X
                ); 
            else if ( GrLocatorHandle.ZOXCorner.Id.Equals( aid ) )
                SetOperationStatus(
                    LocatorHandleOperationType.PlanarMovement
                    , LocatorHandleOperationAxis.Y
                ); 
            else if ( GrLocatorHandle.XArc.Id.Equals( aid ) )
                SetOperationStatus(
                    LocatorHandleOperationType.Rotation
                    , LocatorHandleOperationAxis.X
                ); 
            else if ( GrLocatorHandle.YArc.Id.Equals( aid ) )
                SetOperationStatus(
                    LocatorHandleOperationType.Rotation
                    , LocatorHandleOperationAxis.Y
                ); 
            else if ( GrLocatorHandle.ZArc.Id.Equals( aid ) )
                SetOperationStatus(
                    LocatorHandleOperationType.Rotation
                    , LocatorHandleOperationAxis.Z
                ); 
            else return;
            // With an operation now set, Run takes its drag branch.
            Run();
            // Run moves the block contents, so the insert is refreshed after the drag.
            UpdateAssociations();
		}
        /// <summary>
        /// The operation type and axis are stored on the underlying handle; OperationType and
        /// OperationAxis read them back.
        /// </summary>
        public void SetOperationStatus( LocatorHandleOperationType opType,LocatorHandleOperationAxis opAxis )
        {
			UnderlyingVALocatorHandle.SetOperationStatus( opType,opAxis );
        }
        /// <summary>
        /// The object the jig moves during a drag; it is assigned to the jig in Run.
        /// </summary>
        public GrCompositeGraphicObject DraggingTarget 
        {
            
            get 
            {
                return UnderlyingVALocatorHandle.DraggingTarget;
			}
            set 
            {
				UnderlyingVALocatorHandle.DraggingTarget = value;
            }
            
		}
		public LocatorHandleOperationType OperationType
        {
            get
            {
                return UnderlyingVALocatorHandle.OperationType;
			}
            set
            {
				UnderlyingVALocatorHandle.OperationType = value;
            }
        }
		public LocatorHandleOperationAxis OperationAxis
        {
            get
            {
                return UnderlyingVALocatorHandle.OperationAxis;
			}
            set
            {
				UnderlyingVALocatorHandle.OperationAxis = value;
            }
        }
		/// <summary>
		/// Coordinate system every dragger is built on.
		/// </summary>
		public GeGeneralCoordinateSystem3d HandleUCS
        {
            get
            {
                return UnderlyingVALocatorHandle.HandleUCS;
            }
		}
        /// <summary>
        /// Holds the last accepted drag's transformation; a cancelled or failed drag leaves the
        /// previous value.
        /// </summary>
        public GeTransformation3d ResultTransformation
		{
			get
			{
                return UnderlyingVALocatorHandle.ResultTransformation;
			}
			set
			{
                UnderlyingVALocatorHandle.ResultTransformation = value;
			}
		}
		/// <summary>
		/// Copied from the jig together with ResultTransformation after an accepted drag.
		/// </summary>
		public PointAcquiredEventArgs SamplingAcquisition
		{
			get
			{
                return UnderlyingVALocatorHandle.SamplingAcquisition;
			}
			set
			{
                UnderlyingVALocatorHandle.SamplingAcquisition = value;
			}
		}
		public AcadEd.PromptResult LastPromptResult
		{
			get
			{
                return UnderlyingVALocatorHandle.LastPromptResult;
			}
			set
			{
                UnderlyingVALocatorHandle.LastPromptResult = value;
			}
		}
        public AcadEd.JigPromptPointOptions PromptOptions
        {
            get
            {
                return UnderlyingVALocatorHandle.PromptOptions;
			}
        }
        
		/// <summary>
		/// Passed to each dragger constructor along with HandleUCS.
		/// </summary>
		public double AxisSize
		{
			get
			{
                return UnderlyingVALocatorHandle.AxisSize;
			}
			set
			{
                UnderlyingVALocatorHandle.AxisSize = value;
			}
		}

        /// <summary>
        /// Supplies the member ids that OnPickMember compares against the picked id.
        /// </summary>
        LocatorHandle GrLocatorHandle 
        {
            get 
            {
                return UnderlyingVALocatorHandle.GrLocatorHandle;
            }
        }
        
		/// <summary>
		/// Read only for linear movement.
		/// </summary>
		public Boolean UseNondefaultIntersectionPlane;
		/// <summary>
		/// Read only when UseNondefaultIntersectionPlane is true and the operation is linear
		/// movement; its Direction becomes the dragger's PlaneNormal.
		/// </summary>
		public GeVector3d NormalOfNondefaultIntersectionPlane;
		
        /// <summary>
        /// Uses an as-cast, so it is null if the underlying assistant is not a VALocatorHandle, and
        /// every forwarding member would then throw.
        /// </summary>
        protected VALocatorHandle UnderlyingVALocatorHandle 
        {
            get 
            {
                return UnderlyingAssistant as VALocatorHandle;
            }
		}
		
	}
}
