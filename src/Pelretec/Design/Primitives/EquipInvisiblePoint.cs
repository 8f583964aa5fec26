using System;
using Pelretec.FrameWork;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.Interface;

namespace Pelretec.Design.Primitives
{
    /// <summary>
    /// 设备EQUIP EQUIPMENT  Elbow Intersection virtual POINT 点接口
    /// </summary>
    public class EquipInvisiblePoint : DesignVertex
    {
        /// <summary>
        /// 设备EQUIP EQUIPMENT  Elbow Intersection virtual POINT 类型值
        /// </summary>
        public override String Type
        {
            // Fixed type key for the invisible elbow intersection point; the setter ignores any
            // value.
            get { return "IPOI"; }
            set { }
        }
    }
}
