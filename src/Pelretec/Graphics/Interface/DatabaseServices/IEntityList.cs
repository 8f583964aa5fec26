using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    /// <summary>
    /// A list of entities that is itself an entity; the List members give or set the property of
    /// every entity in list order.
    /// </summary>
    public interface IEntityList : IDBObjectList, IEntity
    {
        IList<IObjectId> BlockIdList { get; }
        IList<int> ColorIndexList { get; set; }
        IList<GeTransformation3d> CompoundObjectTransformList { get; }
        IList<GeGeneralCoordinateSystem3d> EcsList { get; }
        IList<GeExtents3d> GeomExtentsList { get; }
        IList<double> TransparencyList { get; set; }
        IList<bool> VisibleList { get; set; }
        IList<bool> IsPlanarList { get; }
        IList<GePlane> PlaneList { get; }
        /// <summary>
        /// Adds every entity to the block and gives their ids in list order.
        /// </summary>
        new IList<IObjectId> AddToBlock(IObjectId blkId);
        new IList<IObjectId> AddToModelSpace();
        IList<GeometricModel.Color> ColorList { get; set; }
        IList<IObjectId> LayerIdList { get; set; }
        IList<IObjectId> LineTypeIdList { get; set; }
        IList<double> LineTypeScaleList { get; set; }
        IList<LineWeight> LineWeightList { get; set; }
        IList<string> LayerList { get; set; }
        IList<string> LinetypeList { get; set; }
    }
}
