/*
 * Wraps a PseudoPlane graphic of a given frame and size as a planar visual assistant, passing
 * disposal and block insertion straight to that graphic.
 */
using Ct = Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.CadFacade.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
    public class VAPseudoPlane : PlanarVisualAssistant
    {
        /// <summary>
        /// 创建一个伪平面对象
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="size"></param>
        public VAPseudoPlane(GeGeneralCoordinateSystem3d pos, double size)
        {
            // The graphic is kept in the base GrPlanarObject, which Dispose, AddToBlock and
            // GrPseudoPlane all use.
            GrPlanarObject = new PseudoPlane(pos, size);
        }
        /// <summary>
        /// 销毁自己,释放内存
        /// </summary>
        public override void Dispose()
        {
            this.GrPlanarObject.Dispose();
        }
        /// <summary>
        /// 添加到块中
        /// </summary>
        /// <param name="blk"></param>
        public override void AddToBlock(IObjectId blk)
        {
            this.GrPlanarObject.AddToBlock(blk);
        }
        private PseudoPlane GrPseudoPlane
        {
            get
            {
                // The as cast returns null if GrPlanarObject has been replaced by a different
                // type.
                return this.GrPlanarObject as PseudoPlane;
            }
        }
    }
}
