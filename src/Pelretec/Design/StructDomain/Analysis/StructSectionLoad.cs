/*
 * Holds a text description and an integer load-case number for a section load, both stored without
 * checks; StructSectionPointLoad builds on it with its own Type code, distance, force and moment.
 */
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.StructDomain.Analysis
{
  /// <summary>
  /// Description:位置载荷集合
  /// </summary>
  public class StructSectionLoad : NodeObject
  {
    /// <summary>
    /// Description:描述
    /// </summary>
    protected string m_strDescription;

    /// <summary>
    /// Description:描述
    /// </summary>
    public virtual string Description
    {
      get
      {
        return m_strDescription;
      }
      set
      {
        m_strDescription = value;
      }
    }

    /// <summary>
    /// Description:载荷工况
    /// </summary>
    protected int m_nLCase;

    /// <summary>
    /// Description:载荷工况
    /// </summary>
    public virtual int LCase
    {
      get
      {
        return m_nLCase;
      }
      set
      {
        m_nLCase = value;
      }
    }
    /// <summary>
    /// A new instance has a null Description and an LCase of zero until they are set.
    /// </summary>
    public StructSectionLoad() {}
  }
}
