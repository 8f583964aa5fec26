/*
 * Contract for the space that displays model entities and holds drawing-style tables. Entities are
 * shown or updated together with a GraphicParam, while erase and highlight address them only by an
 * element id string. Lookup methods map ids to IGrEntity objects and map an IGrEntity back to its
 * IDraw owner. Named dimension-style, layer and text-style records are fetched by name, checked
 * with the Has methods and selected through the Current properties.
 */
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.GeometricModel
{
    public interface IGraphicSpace
    {
        void Show(GmEntity entity, GraphicParam param);
        void Update(GmEntity entity, GraphicParam param);
        void Erase(string aElementId);
        void Highlight(string aElementId, Color color);
        void ClearAll(bool eraseEntities);
        /// <summary>
        /// Overload of Show for an IGrEntity that is already built, rather than a GmEntity.
        /// </summary>
        void Show(IGrEntity entity, GraphicParam param);
        IList<ProfileEntityInfo> CreateProfile(GeDirection3d viewDirection, IList<IObjectId> list);
        IGrEntity GetEntityForLeafElement(string aElementId);
        IGrEntity GetEntityForElement(string aElementId);
        IDraw GetElementForEntity(IGrEntity aGrEntity);
        void SetCurrentElement(IDraw obj);
        void ActivateCurrentElement();
        void SetHighlightElement(IDraw obj);
        IDimStyleTableRecord GetDimStyleTableRecord(string strName, bool bCreateNewWhenNotExist);
        ILayerTableRecord GetLayerTableRecord(string strName, bool bCreateNewWhenNotExist);
        ITextStyleTableRecord GetTextStyleTableRecord(string strName, bool bCreateNewWhenNotExist);
        DimStyle OpenDimStyle(string strName, bool bCreateNewWhenNotExist);
        bool HasTextStyle(string strName);
        bool HasLayer(string strName);
        bool HasDimStyle(string strName);
        string CurrentTextStyle { get; set;}
        string CurrentLayer { get; set;}
        string CurrentDimStyle { get; set; }
        IDatabase HostDatabase { get; }
        IGrDocument Document { get; }
        void ReLoad();
    }
}
