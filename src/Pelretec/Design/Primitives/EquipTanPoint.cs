/*
 * A DesignVertex subclass whose Type is always the fixed key "TANP"; the setter discards its
 * value, so the key cannot be changed.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.Interface;

namespace Pelretec.Design.Primitives
{
    /// <summary>
    /// 设备EQUIP EQUIPMENT TANGENT POINT 点接口
    /// </summary>
    public class EquipTanPoint :DesignVertex
    {
        public override String Type
        {
            get { return "TANP"; }
            set { }
        }
    }
}
