/*
 * Declares an object that exposes a NodeObject through its read-only ActualObject property.
 */
namespace Pelretec.FrameWork
{
    public interface IPseudoObject
    {
        NodeObject ActualObject { get; }
    }
}
