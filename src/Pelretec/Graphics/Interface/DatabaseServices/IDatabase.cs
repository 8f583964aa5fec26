/*
 * Contract for a drawing database. It exposes read-only ids of its symbol tables, named objects
 * dictionary and standard records, and settable ids of the current layer, linetype, dimension
 * style and text styles. It also covers file reading, saving, block insertion and its transaction
 * manager. Objects enter the database through AddDBObject, which returns their IObjectId.
 */
using System;
using Pelretec.Graphics.Interface.Runtime;
using System.IO;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public interface IDatabase :
        IRXObject,
        ICloneable,
        ICopyable,
        IComparable,
        IDisposableWrapper,
        IObjectWrapper,
        IDisposable 
    {
        IDatabaseTransactionManager TransactionManager { get; }

        /// <summary>
        /// The string given to CADWrapper does not always match the property name: CurrentLayerId
        /// carries Clayer and ByBlockLinetypeId carries ByBlockLinetype, so search for both names
        /// when tracing a property. ModelSpaceId, DimstyleData and LineWeightDisplay carry no
        /// attribute.
        /// </summary>
        [CADWrapper("BlockTableId")]
        IObjectId BlockTableId{ get;}

        [CADWrapper( "DimStyleTableId")]
        IObjectId DimStyleTableId{ get;}

        [CADWrapper( "LayerTableId")]
        IObjectId LayerTableId{ get;}

        [CADWrapper( "LinetypeTableId")]
        IObjectId LinetypeTableId{ get;}

        [CADWrapper( "RegAppTableId")]
        IObjectId RegAppTableId{ get;}

        [CADWrapper( "TextStyleTableId")]
        IObjectId TextStyleTableId{ get;}

        [CADWrapper( "UcsTableId")]
        IObjectId UcsTableId{ get;}

        [CADWrapper( "ViewportTableId")]
        IObjectId ViewportTableId{ get;}

        [CADWrapper( "ViewTableId")]
        IObjectId ViewTableId{ get;}

        [CADWrapper("NamedObjectsDictionaryId")]
        IObjectId NamedObjectsDictionaryId { get;}

        IObjectId ModelSpaceId{ get;}

        [CADWrapper("ByBlockLinetype")]
        IObjectId ByBlockLinetypeId{ get;}

        [CADWrapper("ByLayerLinetype")]
        IObjectId ByLayerLinetypeId{ get;}

        [CADWrapper("ContinuousLinetype")]
        IObjectId ContinuousLinetypeId{ get;}

        [CADWrapper("LayerZero")]
        IObjectId LayerZeroId{ get;}

        [CADWrapper("Celtype")]
        IObjectId CurrentLinetypeId { get; set; }

        [CADWrapper("Clayer")]
        IObjectId CurrentLayerId { get; set; }

        [CADWrapper("CurrentSpaceId")]
        IObjectId CurrentSpaceId { get;}

        [CADWrapper("Dimstyle")]
        IObjectId CurrentDimensionStyleId { get; set; }

        /// <summary>
        /// Typed as a whole IDimStyleTableRecord rather than an id, next to
        /// CurrentDimensionStyleId.
        /// </summary>
        IDimStyleTableRecord DimstyleData{ get; set; }

        [CADWrapper( "Dimtxsty")]
        IObjectId CurrentDimensionTextStyleId{ get; set; }

        [CADWrapper( "PaperSpaceVportId")]
        IObjectId PaperSpaceVportId{ get;}

        [CADWrapper("Textstyle")]
        IObjectId CurrentTextStyleId { get; set; }

        
        bool LineWeightDisplay { get; set; }

        IObjectId AddDBObject(IDBObject appendIt);
        void ReadDwgFile (string fileName, FileShare fileSharing, bool allowCPConversion, string password);
        /// <summary>
        /// There are two Insert forms: one names a single block, and the other takes separate
        /// source and destination block names. Both take the source IDatabase and return an
        /// IObjectId.
        /// </summary>
        IObjectId Insert(string blockName, IDatabase dataBase, bool preserveSourceDatabase);
        IObjectId Insert(string sourceBlockName, string destinationBlockName, IDatabase dataBase, bool preserveSourceDatabase);
        void SaveAs(string fileName);
    }
}
