/*
 * Condition codes; every value after eNone is a distinct power of two, from 1 to 8.
 */
namespace Pelretec.Catalogue.Interface
{
    public enum Condition
    {
        eNone = 0,
        eAll = 1,
        eEqual = 2,
        eUpper = 4,
        eLower = 8,
    }
}
