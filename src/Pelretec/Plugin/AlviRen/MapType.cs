/*
 * Names four modes, valued 0 to 3 in declaration order.
 */
namespace Pelretec.Plugin.AlviRen
{
    public enum MapType
    {
        OnlyUserExpress = 0,
        OnlyUserMap,
        UserExpressBeforeMap,
        UserMapBeforeExpress
    }
}
