using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    /// <summary>
    /// A GmLeader drawn as a leader through its vertices, with its text set drawn as a vertical
    /// list at the leader's text position (GmLeader.ActualTextSetPos). The texts are created in
    /// the block the tag is added to.
    /// </summary>
    public class GrTag : GrEntity
    {
        #region Private Data

        private GrVerticalAnnotationList m_TextList;

        #endregion

        #region Constructors

        public GrTag(GmLeader geomDef)
            : base(geomDef, new CfLeader())
        {
            foreach (GePoint3d vertex in geomDef.Vertexts)
            {
                LeaderShape.AppendVertex(vertex);
            }
            if (!geomDef.Color.IsDefaultColor())
            {
                LeaderShape.Color = geomDef.Color;
            }
        }

        #endregion

        #region Entity actions

        /// <summary>
        /// Adds the leader, then draws the texts in the same block, moved so that the list's
        /// top-left corner is at the leader's text position.
        /// </summary>
        public override IObjectId AddToBlock(IObjectId containerBlockId)
        {
            IObjectId id = base.AddToBlock(containerBlockId);
            if (m_TextList == null)
            {
                GmTextSet textSet = GeomLeader.TextSet;
                textSet.Location = textSet.Location + (GeomLeader.ActualTextSetPos - textSet.ActualPos);
                m_TextList = new GrVerticalAnnotationList(textSet, containerBlockId);
            }
            return id;
        }

        /// <summary>
        /// Once the texts are drawn, they move with their list; the leader's own vertices and
        /// shape are moved here, so the texts' definitions are not moved a second time through
        /// the leader's text set.
        /// </summary>
        public override void Transform(GeTransformation3d trsf)
        {
            if (m_TextList == null)
            {
                base.Transform(trsf);
                return;
            }
            m_TextList.Transform(trsf);
            for (int i = 0; i < GeomLeader.Vertexts.Count; i++)
            {
                GeomLeader.Vertexts[i] = trsf * GeomLeader.Vertexts[i];
            }
            if (WrappedEntity != null)
            {
                WrappedEntity.Transform(trsf);
            }
        }

        public override void Delete()
        {
            base.Delete();
            if (m_TextList != null)
            {
                m_TextList.Delete();
                m_TextList = null;
            }
        }

        #endregion

        #region Support

        private GmLeader GeomLeader
        {
            get { return GeomDefinition as GmLeader; }
        }

        private ILeader LeaderShape
        {
            get { return WrappedEntity as ILeader; }
        }

        #endregion
    }
}
