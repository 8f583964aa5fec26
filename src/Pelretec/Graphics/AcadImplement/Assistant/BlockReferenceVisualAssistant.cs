/*
 * Wraps a visual assistant's graphics in a new block and a block reference in the current space,
 * so they can be shown, hidden and moved as one insert. The base constructor creates the block at
 * the given location, adds it to the current database's block table, builds the reference and
 * shows it. The second constructor then has the underlying assistant add its members to that
 * block. Hit, pick, drag and membership queries go to the underlying assistant. The linear and
 * planar subclasses move the underlying assistant, the block origin and the reference location
 * together.
 */
using System;
using AcadApp=Autodesk.AutoCAD.ApplicationServices;
using AcadDb=Autodesk.AutoCAD.DatabaseServices;
using AcadRtm=Autodesk.AutoCAD.Runtime;
using AcadEd=Autodesk.AutoCAD.EditorInput;
using AcadGe=Autodesk.AutoCAD.Geometry;
using AcadGi=Autodesk.AutoCAD.GraphicsInterface;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
	public class BlockReferenceVisualAssistant : VisualAssistant
	{
		protected VisualAssistant UnderlyingAssistant;
		
		CfBlockTableRecord m_Block;
        CfBlockReference m_BlockRef;
        
		protected BlockReferenceVisualAssistant( GeGeneralCoordinateSystem3d brefPos )
		{
			m_Block = new CfBlockTableRecord();
			m_Block.Origin = brefPos.Location;
			CfDatabase.CurrentDatabase.BlockTable.Add(m_Block);
			m_BlockRef = new CfBlockReference(brefPos.Location,m_Block);
            // The reference has just been created, so Show adds it to the current space if it is
            // not yet in the database, rather than only setting its visibility.
            Show();
		}
		protected BlockReferenceVisualAssistant( GeGeneralCoordinateSystem3d brefPos, VisualAssistant theUnderlyingAssistant )
            : this( brefPos )
		{
			UnderlyingAssistant = theUnderlyingAssistant;
			UnderlyingAssistant.AddToBlock( Block.Id );
            UpdateAssociations();
	    }
		
		#region public propertys & methods
		/// <summary>
		/// The reference is deleted before the block record it points to, and only then is the
		/// underlying assistant disposed.
		/// </summary>
		public override void Dispose()
		{
			BlockRef.Delete();
			Block.Delete();
            UnderlyingAssistant.Dispose();
		}
		
		public override bool HasMember( AcadDb.ObjectId id )
		{
			return UnderlyingAssistant.HasMember( id );
		}
		public override void OnHitMember( AcadDb.ObjectId aid, AcadEd.InputPointContext hitPoint )
		{
            UnderlyingAssistant.OnHitMember( aid,hitPoint );
		}
        public override void OnPickMember( AcadDb.ObjectId aid )
		{
            UnderlyingAssistant.OnPickMember( aid );
            // A pick may change the block's members, so the reference is re-associated; drag does
            // not do this.
            UpdateAssociations();
		}
        public override void OnDragMember( AcadDb.ObjectId aid )
		{
            UnderlyingAssistant.OnDragMember( aid );

		}
		
		/// <summary>
		/// Places this assistant's reference, not its members, into the given block, so the whole
		/// insert can be nested in another block.
		/// </summary>
		public override void AddToBlock( IObjectId blk )
		{
            BlockRef.AddToBlock( blk );
		}
        
		/// <summary>
		/// Reassigns the same block record to the reference after the block's contents change, at
		/// construction and after a pick, so the insert reflects them.
		/// </summary>
		public void UpdateAssociations()
		{
			m_BlockRef.BlockTableRecord = m_Block;
		}
		protected void Show()
		{
			if( m_BlockRef.IsDatabaseResident )
				m_BlockRef.Visible = true;
			else
				AddToBlock(CfDatabase.CurrentDatabase.CurrentSpaceId);
		}
		
		protected void Hide()
		{
			if( m_BlockRef.IsDatabaseResident )
				m_BlockRef.Visible = false;
		}
		
		#endregion
		
		#region public propertys & methods
        /// <summary>
        /// Reads false while the reference is not in the database. Setting true then adds it to the
        /// current space. Setting false then does nothing.
        /// </summary>
        public Boolean Visible 
        {
            get 
            {
                return ( m_BlockRef.IsDatabaseResident && m_BlockRef.Visible );
            }
            set 
            {
                if ( m_BlockRef.IsDatabaseResident )
                    m_BlockRef.Visible = value;
                else if ( value )
                    AddToBlock( CfDatabase.CurrentDatabase.CurrentSpaceId );
            }
        }
		
		protected CfBlockTableRecord Block 
		{
			get 
			{
				return m_Block;
			}
		}
				
		protected CfBlockReference BlockRef 
		{
			get 
			{
				return m_BlockRef;
			}
		}
		#endregion
	}
	
	
	public class LinearBRefVisualAssistant : BlockReferenceVisualAssistant
    {
        protected LinearBRefVisualAssistant( GeAxis3d pos )
            : base( new GeGeneralCoordinateSystem3d( pos ) )
        {
            Position=pos;
        }
        public virtual GeAxis3d Position
        {
            get 
            {
                return UnderlyingPlanarAssistant.Position;            
			}
            set 
            {
				// The constructor sets Position before any underlying assistant exists, so this
				// check lets that first call move only the block origin and the reference.
				if( UnderlyingPlanarAssistant != null )
					UnderlyingPlanarAssistant.Position = value;
                Block.Origin = value.Location;
                BlockRef.Location = value.Location;
            }
        }
        protected LinearVisualAssistant UnderlyingPlanarAssistant 
        {
            get 
            {
                // This is null when the underlying assistant is not a LinearVisualAssistant.
                return UnderlyingAssistant as LinearVisualAssistant;
            }
		}
	}

    public class PlanarBRefVisualAssistant : BlockReferenceVisualAssistant
    {
        protected PlanarBRefVisualAssistant( GeGeneralCoordinateSystem3d pos )
            : base( pos )
        {}

        protected PlanarBRefVisualAssistant( PlanarVisualAssistant theUnderlyingAssistant )
            : base( theUnderlyingAssistant.Position,theUnderlyingAssistant )
        {}

        protected PlanarBRefVisualAssistant(GeGeneralCoordinateSystem3d pos, PlanarVisualAssistant theUnderlyingAssistant)
            : base( pos, theUnderlyingAssistant )
        {}

        public virtual GeGeneralCoordinateSystem3d Position
        {
            get
            {
                return UnderlyingPlanarAssistant.Position;
            }
            set
            {
                // There is no null check here, so setting Position needs an underlying
                // PlanarVisualAssistant.
                UnderlyingPlanarAssistant.Position=value;
                // Keeping the block origin equal to the insertion point means the reference adds
                // no offset. The members then appear where the underlying assistant placed them.
                Block.Origin = value.Location;
                BlockRef.Location = value.Location;
                UpdateAssociations();
            }
        }
        protected PlanarVisualAssistant UnderlyingPlanarAssistant 
        {
            get 
            {
                return UnderlyingAssistant as PlanarVisualAssistant;
            }
		}
	}
}
