/*
 * Two codes, 0 and 1, for a double or a string default value.
 */
namespace Pelretec.Catalogue.Interface
{
    public enum SearchValueType
    {
        eDoubleForDefault = 0,
        eStringForDefault = 1,
    }
}
