/*
 * Graphic entity that is itself a set: entities are added one at a time and read back through two
 * IList properties.
 */
namespace Pelretec.Graphics.Interface
{
    public interface IEntitySet : IGrEntity
    {
        System.Collections.Generic.IList<IGrEntity> UnderlingEntities { get; }

        void Add(IGrEntity entity);

        System.Collections.Generic.IList<IGrEntity> Items { get; }
    }
}
