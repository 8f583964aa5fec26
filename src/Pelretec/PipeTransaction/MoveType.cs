namespace Pelretec.PipeTransaction
{
    /// <summary>
    /// How the distance of a new flange or valve group is measured: to the group's middle
    /// component (中心距离) or to its end face (端面距离).
    /// </summary>
    public enum MoveType
    {
        eGroupCenter,
        eGroupEnd
    }
}
