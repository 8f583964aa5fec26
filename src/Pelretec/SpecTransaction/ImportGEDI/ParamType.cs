using System;
using Pelretec.FrameWork;

namespace Pelretec.SpecTransaction.ImportGEDI
{
    /// <summary>
    /// PML参数类型
    /// </summary>
    public enum ParamType
    {
        /// <summary>
        /// Explicit values 0 to 2; keep them stable if these numbers are stored or compared.
        /// </summary>
        String =0,     //字符串类型
        Double =1,     //浮点数类型
        Int = 2,       //整数类型
    }

}
