#region Imports

using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.Interface.GraphicsInterface;
using Pelretec.Graphics.Interface.Runtime;

#endregion

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    /// <summary>
    /// Contract for every drawable database entity; it is both a database object and a set of
    /// drawing traits, so implementations must satisfy both base contracts.
    /// </summary>
    [CADWrapper("Entity")]
    public interface IEntity : IDBObject, IDrawableTraits
    {
        #region Methods

        /// <summary>This function Transforms an entity.	</summary>
        void Transform(GeTransformation3d transform);
        /// <summary>This function adds an entity to a block in the database.	</summary>
        IObjectId AddToBlock(IObjectId containerBlockId);
        /// <summary>This function adds an entity to the model space in the database.	</summary>
        IObjectId AddToModelSpace();
        /// <summary>This function draws the object into the given instance of the gGeometry class.	</summary>
        void Draw(IGeometry drawer);

        /// <summary>
        /// Parameterless overload of Draw, distinct from the overload that renders into a supplied
        /// IGeometry drawer.
        /// </summary>
        void Draw();

        /// <summary>
        /// Call this function when the entity has been updated inside a transaction
        /// </summary>
        void UpdateRepresentationOnDataChanged();

        #endregion

        #region Properties
        
        /// <summary>This function returns the block ID for this entity.</summary>
        IObjectId BlockId { get; }
        
        /// <summary>This function sets or gets the color index of this entity.</summary>
        int ColorIndex { get; set; }
        
        /// <summary>
        /// Read-only transform for the compound object this entity belongs to, kept separate from
        /// the entity's own coordinate system in Ecs.
        /// </summary>
        GeTransformation3d CompoundObjectTransform { get; }
        /// <summary>
        /// Returns The entity coordinate system transform for this entity.
        /// </summary>
        GeGeneralCoordinateSystem3d Ecs { get; }
        
        /// <summary>
        /// This function returns the geometric extents of an entity.
        /// </summary>
        GeExtents3d GeomExtents { get; }
        
        /// <summary>
        /// This function returns true if the entity is planar.
        /// </summary>
        bool IsPlanar { get; }
        
        /// <summary>
        /// This function sets or gets the visibility of an entity.
        /// </summary>
        bool Visible { get; set; }
        
        /// <summary>
        /// Transparency
        /// </summary>
        double Transparency { get; set; }
        
        /// <summary>
        /// Plane
        /// </summary>
        GePlane Plane { get; }

        #endregion
    }
}
