/*
 * Keeps a shared document list and a lazily created current document, and leaves document creation
 * and the active document to subclasses.
 */
using System.Collections.Generic;

namespace Pelretec.Graphics.GeometricModel
{
   public abstract class AbstractGrDocumentManager
   {
      public IList<IGrDocument> Documents { get { return m_Documents; } }

      public  int DocumentCount { get { return m_Documents.Count; } }

      public IGrDocument CurrentDocument {
         // The getter ignores CreateModelDocument's return value and returns the field, so the
         // result is non-null only if the override assigns CurrentDocument. Setting
         // CurrentDocument does not add the document to Documents.
         get {
            if (m_CurDocument == null)
               CreateModelDocument();

            return m_CurDocument;
         }
         set {
            m_CurDocument = value;
         }
      }

      public abstract IGrDocument  CreateModelDocument();

      public abstract IGrDocument  CreatePaperDocument();

      public abstract IGrDocument ActiveDocument { get; set; }

      #region Private Field Member

      IList<IGrDocument> m_Documents = new List<IGrDocument>();

      private IGrDocument m_CurDocument;

      #endregion Private Field Member
   }
}
