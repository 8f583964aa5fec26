/*
 * Declares an empty class whose only constructor does nothing.
 */
namespace Pelretec.Draft.Domain.Element.ProfileService
{
    class DimensionService
    {
        public DimensionService()
        {

        }
    }
}
