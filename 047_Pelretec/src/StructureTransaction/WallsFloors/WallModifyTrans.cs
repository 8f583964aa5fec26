namespace Pelretec.StructureTransaction.WallsFloors
{
    using Pelretec.CommonTransaction;
    using Pelretec.FrameWork;
    using Pelretec.FrameWork.Modules;
    using Pelretec.Graphics.GeometricModel;
    using Pelretec.Graphics.GeometricProcessor;
    using Pelretec.Graphics.Primitives;
    using Pelretec.UIElements;
    using Pelretec.UIElements.Pdms;

    /// <summary>
    /// Holds no state or behaviour beyond the default constructor.
    /// </summary>
    class WallModifyTrans
    {
        public WallModifyTrans()
        {
        }
    }
   }
