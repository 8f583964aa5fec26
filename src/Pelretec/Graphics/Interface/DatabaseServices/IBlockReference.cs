/*
 * Placed block instance: the referenced record id, placement given both as one transform and as
 * location, rotation, scale and normal, plus its attribute references.
 */
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public interface IBlockReference : IEntity
    {
        /// <summary>
        /// Getter only, so the list object cannot be replaced through this property.
        /// </summary>
        IList<IAttributeReference> AttributeCollection { get; }
        IObjectId BlockTableRecord { get; set; }
        GeTransformation3d BlockTransform { get; set; }
        GeVector3d Normal { get; set; }
        GePoint3d Location { get; set; }
        double Rotation { get; set; }
        GeVector3d ScaleFactors { get; set; }
    }
}
