namespace Pelretec.Graphics.Interface.DatabaseServices
{
    /// <summary>
    /// Solid whose body is built from a few shape parameters (primitives, extrusions,
    /// revolutions) rather than edited freely.
    /// </summary>
    public interface IDBParameterizedSolid3d : ISolid3d
    {
    }
}
