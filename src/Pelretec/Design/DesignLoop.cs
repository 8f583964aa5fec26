/*
 * Adds no members to NodeObject; EquipPolygon and EquipPolyhedronPointList derive from it.
 */
namespace Pelretec.Design
{
    using Pelretec.FrameWork;

    /// <summary>
    /// 设计图元 = 环，抽象的设计图元
    /// </summary>
    public class DesignLoop : NodeObject
    {
        public DesignLoop()
        {
        }
    }
}
