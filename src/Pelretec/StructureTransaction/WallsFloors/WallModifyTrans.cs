/*
 * Has no fields or behavior: an internal class whose public constructor does nothing.
 */
namespace Pelretec.StructureTransaction.WallsFloors
{
    using Pelretec.CommonTransaction;
    using Pelretec.FrameWork;
    using Pelretec.Graphics.GeometricModel;
    using Pelretec.Graphics.GeometricProcessor;

    class WallModifyTrans
    {
        public WallModifyTrans()
        {
        }
    }
   }
