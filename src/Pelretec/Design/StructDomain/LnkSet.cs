/*
 * Set node reporting the Type code LNKS and holding one object reference, Orrf, which is read and
 * written with no checks.
 */
using System;

namespace Pelretec.Design.StructDomain
{
  /// <summary>
  /// Description:连接集合
  /// </summary>
  public class LnkSet : DesSetBase
  {
    /// <summary>
    /// Description:对应的目录或设计构建的类内
    /// </summary>
    protected Pelretec.FrameWork.ObjectId m_orrf;

    /// <summary>
    /// 对应的目录或设计构建的类内
    /// </summary>
    public virtual Pelretec.FrameWork.ObjectId Orrf
    {
      get
      {
        return this.m_orrf;
      }
      set
      {
        this.m_orrf = value;
      }
    }

    /// <summary>
    /// The Type code is fixed here, and this override has no setter.
    /// </summary>
    public override string Type
    {
      get
      {
        return "LNKS";
      }
    }

    public LnkSet() {}
  }
}
