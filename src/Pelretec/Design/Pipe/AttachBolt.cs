namespace Pelretec.Design.Pipe
{
    /// <summary>
    /// 附加螺栓
    /// </summary>
    public class AttachBolt : SecondBolt
    { 
    }
}
