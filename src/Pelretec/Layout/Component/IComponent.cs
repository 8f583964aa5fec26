/*
 * Gives each implementing layout component a read-only property object.
 */
namespace Pelretec.Layout.Component
{
    public interface IComponent 
    {
        Pelretec.Layout.Propertys.Property Property
        {
            get;
        }
    }
}
