/*
 * Wraps an AutoCAD selection prompt result. It reports whether the prompt succeeded or was
 * cancelled. The selected object ids can be turned into a GrEntitySet or an ArxEntitySet, and both
 * conversions return null unless the status is OK.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricTranslator;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    public class ArxSelectionResult
    {
        internal ArxSelectionResult(PromptSelectionResult acadWrappee)
        {
            m_AcadWrappee = acadWrappee;
        }
        public GrEntitySet ToEntitySet()
        {
            // A non-OK status gives null rather than an empty set, so callers must check for null.
            if (m_AcadWrappee.Status != PromptStatus.OK)
                return null;
            GrEntitySet res = new GrEntitySet();
            GrEntity ent = null;
            foreach (ObjectId id in ItemIds)
            {
                // Each id is converted to an entity through CfEntity.ConvertFrom and then wrapped
                // in a GrEntity.
                ent = WrapDatabaseResidentEntityForPelretec((ArxObjectId)id);
                if (ent != null)
                    res.Items.Add(ent);
            }
            return res;
        }
        public ArxEntitySet ToArxEntitySet()
        {
            if (m_AcadWrappee.Status != PromptStatus.OK)
                return null;
            ArxEntitySet res = new ArxEntitySet();
            CfEntity ent = null;
            foreach (ObjectId id in ItemIds)
            {
                // Unlike ToEntitySet, this wraps the id directly in a CfEntity without calling
                // ConvertFrom.
                ent = new CfEntity((ArxObjectId)id);
                if (ent != null)
                    res.Add(ent);
            }
            return res;
        }

        static GrEntity WrapDatabaseResidentEntityForPelretec(IObjectId id)
        {
            return new GrEntity(CfEntity.ConvertFrom(id));
        }
        internal ObjectId[] ItemIds
        {
            get
            {
                // Reads the selection set from Value, which only holds a selection when the status
                // is OK. Both conversions check the status before using this.
                return m_AcadWrappee.Value.GetObjectIds();
            }
        }
        public bool IsOK
        {
            get
            {
                return this.m_AcadWrappee.Status == PromptStatus.OK;
            }
        }
        /// <summary>
        /// Only Cancel counts. Other non-OK statuses leave both IsOK and IsCancelled false.
        /// </summary>
        public bool IsCancelled
        {
            get
            {
                return this.m_AcadWrappee.Status == PromptStatus.Cancel;
            }
        }
        private PromptSelectionResult m_AcadWrappee;

    }
}
