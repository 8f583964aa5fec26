/*
 * Obstruction levels 0 to 2; None and NoObstruction are aliases whose value is that of eNo, 0.
 */
namespace Pelretec.Graphics.GeometricModel
{
    public enum Obstruction
    {
        eNo = 0,
        eSoft = 1,
        eHard = 2,
        None = eNo,
        NoObstruction = eNo
    }
}
