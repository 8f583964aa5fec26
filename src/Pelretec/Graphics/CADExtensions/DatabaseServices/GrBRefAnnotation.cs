/*
 * Shows a wrapped annotation through a block reference. The block that already holds the wrapped
 * annotation is captured at construction. Its origin is then set to the annotation's location, and
 * a reference to that block is inserted at that same point into the host block. Create runs these
 * in order, origin first and insertion second, so the referenced contents appear where the
 * annotation stood. Color changes are pushed into the captured block's entities as by-block
 * colors.
 */
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.Utilities;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.Interface.ApplicationServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    public sealed class GrBRefAnnotation : GrAnnotationDecorator
    {
        private IObjectId m_BlockId;

        private IBlockReference BRefShape
        {
            get
            {
                return WrappedEntity as IBlockReference;
            }
            set
            {
                WrappedEntity = value;
            }
        }

        /// <summary>
        /// Without an explicit host, the reference goes into the model space of the active
        /// document's database.
        /// </summary>
        public GrBRefAnnotation(GrAnnotation aDecoratee)
            : this(aDecoratee, Application.Instance.DocumentManager.ActiveDocument.Database.ModelSpaceId)
        { }

        public GrBRefAnnotation(GrAnnotation aDecoratee, IObjectId hostBlock)
            : base(aDecoratee)
        {
            // Captured before Create, because both JustifyDecoratee and CreateDecoration read this
            // block id.
            m_BlockId = Decoratee.HostBlock;
            Create(hostBlock);
        }

        public override IObjectId HostBlock
        {
            get
            {
                // Null until CreateDecoration has inserted the reference.
                if (BRefShape != null)
                {
                    return BRefShape.BlockId;
                }
                else
                {
                    return null;
                }
            }
        }

        public override Color Color
        {
            get
            {
                return base.Color;
            }
            set
            {
                base.Color = value;
                Color c = value.Clone() as Color;
                // ByBlock lets the block's entities take the color of the reference; nothing is
                // recolored when no block id was captured.
                c.ColorMethod = ColorMethod.ByBlock;
                if (m_BlockId != null)
                {
                    CfBlockTableRecord obj = new CfBlockTableRecord(m_BlockId);
                    foreach (CfEntity entity in obj)
                    {
                        entity.Color = c;
                    }
                }
            }
        }

        /// <summary>
        /// Move the decoratee to origin relative to the decoration
        /// Override this prop once more to bypass the original origin setting of the decoratee, 
        /// to allow the decoratee to be stationary on its original postion from the decorated one
        /// </summary>
        /// <param name="hostBlock"></param>
        protected override void JustifyDecoratee(IObjectId hostBlock)
        {
            if (Decoratee != null)
            {
                using (ForceCommitDBObjectAccessor<IBlockTableRecord> bto = new ForceCommitDBObjectAccessor<IBlockTableRecord>(m_BlockId, AccessMode.Write))
                {
                    // Placing the block origin at the annotation's location, instead of
                    // translating the decoratee as the base does, keeps the inserted contents at
                    // their original position.
                    bto.DBObject.Origin = Decoratee.Location;
                }
            }
        }

        protected override void CreateDecoration(IObjectId hostBlock)
        {
            if (BRefShape == null)
            {
                BRefShape = new CfBlockReference(Decoratee.Location, m_BlockId);
                BRefShape.AddToBlock(hostBlock);
            }
        }
    }
}
