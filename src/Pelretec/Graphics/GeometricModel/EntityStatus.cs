/*
 * Status codes with values 0, 1, 2 and 4, so each nonzero code occupies its own bit.
 */
namespace Pelretec.Graphics.GeometricModel
{
    public enum EntityStatus
    {
        PF_NONE = 0x00000000,
        PF_OBSTRUCT = 0x00000001,
        PF_PIPING = 0x00000002,
        PF_CENTERLINE = 0x00000004
    }
}
