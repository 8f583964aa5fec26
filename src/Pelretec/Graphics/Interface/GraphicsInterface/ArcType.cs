/*
 * Three arc drawing kinds, simple, sector and chord, numbered 0 to 2.
 */
namespace Pelretec.Graphics.Interface.GraphicsInterface
{
    public enum ArcType
    {
        ArcSimple = 0x00,
        ArcSector =0x01,
        ArcChord = 0x02
    }
}
