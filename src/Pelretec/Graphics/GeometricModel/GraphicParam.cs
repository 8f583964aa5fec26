/*
 * Holds per-entity drawing parameters as settable values with defaults: empty Id and XData, an
 * identity transform, colour (255, 255, 255) and the DesignComponent representation. ScomId is a
 * public field with no initializer, so it starts as null.
 */
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.GeometricModel
{
   public class GraphicParam
   {
      public string Id
      {
         get { return m_strId; }
         set { m_strId = value; }
      }

      public string XData 
      {
         get { return m_strXData; }
         set { m_strXData = value; }
      }

      public string ScomId;

      public GeTransformation3d Transform { get { return m_mtForm; } set { m_mtForm = value; } }

      public Color Color { get { return m_Color; } set { m_Color = value; } }

      public GrEntityRepresentation EntityRepresentation { get { return m_EntityRep; } set { m_EntityRep = value; } }

      #region Private Field Member

      string m_strId = "";

      string m_strXData = "";
      GeTransformation3d m_mtForm = GeTransformation3d.Identity;
      Pelretec.Graphics.GeometricModel.Color m_Color = new Pelretec.Graphics.GeometricModel.Color(255, 255, 255);

      GrEntityRepresentation m_EntityRep = GrEntityRepresentation.DesignComponent;

      #endregion Private Field Member
   }
}
