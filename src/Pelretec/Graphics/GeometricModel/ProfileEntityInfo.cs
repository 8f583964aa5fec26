using System.Collections.Generic;
using Pelretec.Graphics.Interface;

namespace Pelretec.Graphics.GeometricModel
{
   /// <summary>
   /// Here we just build a container to distinguish each entity element
   /// i.e. like block reference(top level), a polyline etc. EntityList
   /// would be the container for any nested block(representation) that 
   /// allow only none nested entity
   /// </summary>
   public class ProfileEntityInfo
   {
      /// <summary>
      /// Element contains the reference to GrEntityRepresentation or GelSimpleArcLine
      /// </summary>
      public IDraw Element
      {
         // Holds either the top-level drawable element or null, which is its initial value.
         get { return m_Element; }
         set { m_Element = value; }
      }

      private IDraw m_Element = null;

      /// <summary>
      /// A list contains the entities from an element. i.e. Elmeent may
      /// contain entity list if it's a block reference
      /// </summary>
      public List<IGrEntity> EntityList
      {
         // Filled only for elements that have nested entities, such as block references; otherwise
         // it stays empty.
         get { return m_EntityList; }
      }

      /// <summary>
      /// The list is created once and has no setter, so callers change its contents in place rather
      /// than replacing it.
      /// </summary>
      private List<IGrEntity> m_EntityList = new List<IGrEntity>();
   }
}
