/*
 * Wraps an AutoCAD Editor and exposes its selection prompts. Point and coordinate-system values
 * are converted between this program's geometry types and AutoCAD's through TranslatorForAcad.
 * Each prompt result is wrapped in ArxSelectionResult, where callers check the status and turn the
 * selection into entity sets.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;
using Pelretec.Graphics.CadFacade.DatabaseServices;

using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricTranslator;


namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    public class ArxEditor
    {
        public ArxEditor()
        {
            // Binds to the editor of the document active at construction time. Switching documents
            // later does not rebind it.
            m_AcadWrappee = Application.DocumentManager.MdiActiveDocument.Editor;
        }
        internal ArxEditor(Editor acadWrappee)
        {
            m_AcadWrappee = acadWrappee;
        }
        public GeCoordinateSystem3d CurrentUserCoordinateSystem
        {
            get
            {
                // Converted on each read, so it reflects the UCS current at that moment.
                return TranslatorForAcad.ToCoordinateSystem3d(m_AcadWrappee.CurrentUserCoordinateSystem);
            }
        }

        public ArxSelectionResult SelectSingleOnly()
        {
            PromptSelectionOptions opt = new PromptSelectionOptions();
            // SingleOnly ends the selection prompt after the first selection instead of waiting
            // for more.
            opt.SingleOnly = true;
            return new ArxSelectionResult(m_AcadWrappee.GetSelection(opt));
        }
        public ArxSelectionResult SelectPrevious()
        {
            return new ArxSelectionResult(m_AcadWrappee.SelectPrevious());
        }
        public ArxSelectionResult SelectLast()
        {
            return new ArxSelectionResult(m_AcadWrappee.SelectLast());
        }
        public ArxSelectionResult SelectImplied()
        {
            return new ArxSelectionResult(m_AcadWrappee.SelectImplied());
        }

        public ArxSelectionResult GetSelection()
        {
            return new ArxSelectionResult(m_AcadWrappee.GetSelection());
        }
        public ArxSelectionResult SelectAll()
        {
            return new ArxSelectionResult(m_AcadWrappee.SelectAll());
        }
        public ArxSelectionResult SelectCrossingPolygon(IList<GePoint3d> polygon)
        {
            // The polygon's points are converted in list order into a Point3dCollection.
            return new ArxSelectionResult(m_AcadWrappee.SelectCrossingPolygon(TranslatorForAcad.ToPoint3dCollection(polygon)));
        }
        public ArxSelectionResult SelectCrossingWindow(GePoint3d pt1, GePoint3d pt2)
        {
            // The two corners are converted separately and passed in the given order.
            return new ArxSelectionResult(m_AcadWrappee.SelectCrossingWindow(TranslatorForAcad.ToPoint3d(pt1), TranslatorForAcad.ToPoint3d(pt2)));
        }
        public ArxSelectionResult SelectFence(IList<GePoint3d> fence)
        {
            // The fence points are converted the same way as the polygon vertices.
            return new ArxSelectionResult(m_AcadWrappee.SelectFence(TranslatorForAcad.ToPoint3dCollection(fence)));
        }
        public ArxSelectionResult SelectWindowPolygon(IList<GePoint3d> polygon)
        {
            return new ArxSelectionResult(m_AcadWrappee.SelectWindowPolygon(TranslatorForAcad.ToPoint3dCollection(polygon)));
        }
        public ArxSelectionResult SelectWindow(GePoint3d pt1, GePoint3d pt2)
        {
            return new ArxSelectionResult(m_AcadWrappee.SelectWindow(TranslatorForAcad.ToPoint3d(pt1), TranslatorForAcad.ToPoint3d(pt2)));
        }
        private Editor m_AcadWrappee;
    }
}
