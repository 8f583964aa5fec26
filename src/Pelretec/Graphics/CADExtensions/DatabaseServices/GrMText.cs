/*
 * Keeps a CAD MText shape in step with a GmText geometry object. Constructors chain down to one
 * that hands both to the base class and then calls Create, which copies the geometry's placement,
 * orientation, size settings, color and contents onto the shape and adds it to a host block.
 * Setters write each value to both objects, and most getters read the geometry. Actual size and
 * the bottom-left offset come from the shape, and the corner points are built from Location plus
 * those measured offsets.
 */
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.CadFacade;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
	/// <summary>
	///The MText Graphic entity. Initiates in current model space.
	/// </summary>
	public sealed class GrMText : GrAnnotation
	{
		/// <summary>
		/// The MText Graphic entity. Initiates in current model space.
		/// </summary>
		public GrMText ()
			: this (new GmText ())
		{
		}
		public GrMText (GmText geom)
			:this (geom, new CfMText ())
		{
		}
		/// <summary>
		/// Uses the active document's model space as host, so an active document must exist.
		/// </summary>
		private GrMText (GmText geom, IMText shape)
			: this (geom, shape, Application.Instance.DocumentManager.ActiveDocument.Database.ModelSpaceId)
		{
		}
		
		#region Creation of MText Graphics in Standard PelreTec Application...

		/// <summary>
		/// host block version of MText Graphics...
		/// </summary>
		///<remarks>Added v1.0.3757.20607</remarks>		
		public GrMText (IObjectId hostBlock)
			: this (new GmText (), hostBlock)
		{
		}

		/// <summary>
		/// MText graphic entity preset with a GmText geometry entity. Is created on host block.
		/// </summary>
		///<remarks>Added v1.0.3757.20607</remarks>		
		public GrMText (GmText geom, IObjectId hostBlock)
			: this (geom, new CfMText (), hostBlock)
		{
		}
		
		/// <summary>
		/// Constructing a Graphic using the 2 or 3 entities, the graphic, the geometry and the CAD entity...
		/// </summary>
		/// <remarks>Added v1.0.3794.20960</remarks>
		public GrMText (GmText geom, IMText shape, IObjectId hostBlock)
			: base (geom, shape)
		{
			// Create overwrites the shape's settings with the geometry's values, so a passed-in
			// shape ends up matching geom.
			Create (hostBlock);
		}
		#endregion Creation
		
		/// <summary>
		/// The cloned shape goes through Create, so it is refreshed from the cloned geometry before
		/// it is added.
		/// </summary>
		public override object Clone ()
		{
			// The clone is added to the same block that holds this text.
			GrMText newEnt = new GrMText (GeomText.Clone () as GmText, MTextShape.Clone () as IMText, HostBlock);
			return newEnt;
		}
		
		public override IObjectId HostBlock {
			get {
				// With no wrapped shape there is no host block, so this returns null.
				if (MTextShape != null) {
					return MTextShape.BlockId;
				}
				return null;
			}
		}
		
		protected override void Create (IObjectId hostBlock)
		{
			// Fallback so that Create works even when no IMText was supplied.
			if (MTextShape == null) {
				MTextShape = new CfMText ();
			}
			
			MTextShape.Location = GeomText.Location;
			
			MTextShape.Normal = (GeVector3d) Normal;
			MTextShape.XDirection = (GeVector3d) GeomText.Direction;
			MTextShape.TextHeight = GeomText.Height;
			MTextShape.Attachment = GeomText.AttachmentType;
			MTextShape.FlowDirection = (Pelretec.Graphics.Interface.DatabaseServices.FlowDirection) GeomText.FlowDirection;
			MTextShape.Width = GeomText.Width;
			
			// A default color on the geometry leaves the shape's own color unchanged.
			if (!GeomText.Color.IsDefaultColor ()) {
				MTextShape.Color = GeomText.Color;
			}
			
			MTextShape.Contents = GeomText.Context;
			
			// Added only after every property is set.
			MTextShape.AddToBlock (hostBlock);
		}
		
		public override GePoint3d Location {
			set { 
				GeomText.Location = value;
				MTextShape.Location = value; 
			}
			get { return GeomText.Location; }
		}
		
		public override GeDirection3d Normal {
			set { 
				GeomText.Normal = value;
				MTextShape.Normal = (GeVector3d)value; 
			}
			get { return GeomText.Normal; }
		}
		
		public override GeDirection3d XDirection {
			set { 
				// The shape is set first and the geometry copies the shape's stored direction, so
				// both hold the same value.
				MTextShape.XDirection = (GeVector3d)value;
				GeomText.Direction = MTextShape.XDirection.Direction;
			}
			get { return GeomText.Direction; }
		}
		
		public override AttachmentPoint AttachmentMode {
			set { 
				GeomText.AttachmentType = value;
				MTextShape.Attachment = value;
			}
			get { return GeomText.AttachmentType; }
		}
		
		/// <summary>
		/// Measured by the CAD shape from its current contents, not taken from GmText.
		/// </summary>
		public override double ActualWidth {
			get { return MTextShape.ActualWidth; }
		}

		public override double ActualHeight {
			get { return MTextShape.ActualHeight; }
		}
		
		public override GeVector3d LocationToActualMiddleCenterPoint {
			get {
				// Example: with a zero bottom-left offset, width 10, height 4, and X and Y along
				// the x and y axes, the result is (5, 2, 0).
				GeVector3d query = LocationToActualBottomLeftPoint + (XDirection * (this.ActualWidth / 2.0)) + (base.YDirection * (this.ActualHeight / 2.0));
				return query;
			}
		}
		
		public GeVector3d LocationToActualTopLeftPoint {
			get { return LocationToActualBottomLeftPoint + (base.YDirection * this.ActualHeight); }
		}
		
		public GeVector3d LocationToActualBottomLeftPoint {
			get { return MTextShape.LocationToActualBottomLeftPoint; }
		}
		
		public GePoint3d ActualTopLeftPoint {
			get { return this.Location + LocationToActualTopLeftPoint; }
			// Moves Location so that the top-left corner lands on value. The offset is taken
			// before the move.
			set { this.Location = value - LocationToActualTopLeftPoint; }
		}
		
		public GePoint3d ActualBottomLeftPoint {
			get { return this.Location + LocationToActualBottomLeftPoint; }
			set { this.Location = value - LocationToActualBottomLeftPoint; }
		}
		
		public string Contents {
			set {
				// The geometry stores the text in its Context member.
				GeomText.Context = value;
				MTextShape.Contents = value;
			}
			get { return GeomText.Context; }
		}
		
		IMText MTextShape {
			// Null when the wrapped entity is not an IMText.
			get{ return this.WrappedEntity as IMText; }
			set {this.WrappedEntity = value;}
		}
		
		GmText GeomText {
			get{ return GeomDefinition as GmText; }
		}
	}
}
