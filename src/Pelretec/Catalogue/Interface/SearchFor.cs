/*
 * Search criteria codes numbered 0 to 12 in declaration order, from eByType to eAllBores.
 */
namespace Pelretec.Catalogue.Interface
{
    public enum SearchFor
    {
        eByType = 0,
        eBySType = 1,
        eByShop = 2,
        eByTemp = 3,
        eByBoltDiameter = 4,
        eByBoltType = 5,
        eByAnyBore = 6,
        eByBore1 = 7,
        eByBore2 = 8,
        eByBore3 = 9,
        eByBore4 = 10,
        eAllTypes = 11,
        eAllBores = 12,
    }
}
