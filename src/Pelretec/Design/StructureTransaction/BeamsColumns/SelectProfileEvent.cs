/*
 * Handler signature that receives a sctnProfileSetting and returns nothing.
 */
namespace Pelretec.Design.StructureTransaction.BeamsColumns
{
    public delegate void profileSelectEventHandler(sctnProfileSetting defaultset);
}
