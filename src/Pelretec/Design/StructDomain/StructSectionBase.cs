/*
 * Holds a structural section's attributes: orientation (Bangle, Jusline), descriptive texts,
 * hidden numeric and text values, and references to material and start/end joints. Jusline names a
 * key in the catalogue component's port set. GetOrignPLine looks that key up and builds a point,
 * GetDesignPLine moves that point with GetTransform(null), and GetPLines lists every key.
 * JointStart and JointEnd cache joint objects resolved through Accessor from the stored ObjectIds,
 * and setting either the id or the joint keeps the two in step. GetGraphicRepresentation merges
 * the children's graphics with the component's own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pelretec.FrameWork;
using RalriNo;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.CatalogueDomain.PT;
using Pelretec.Catalogue.CatalogueDomain.Factory;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Design.StructDomain
{
  /// <summary>
  /// StructSectionBase 的摘要说明
  /// </summary>
  public class StructSectionBase : DesignComponentWithCata
  {
    /// <summary>
    /// 这个是属性 Antype的注释
    /// </summary>
    protected string m_strAntype;
    /// <summary>
    /// 这个是属性 Bangle的注释
    /// </summary>
    protected double m_dbBangle;
    /// <summary>
    /// 这个是属性 CtyEnd的注释
    /// </summary>
    protected string m_strCtyEnd;
    /// <summary>
    /// 这个是属性 CtyStart的注释
    /// </summary>
    protected string m_strCtyStart;
    /// <summary>
    /// 这个是属性 Description的注释
    /// </summary>
    protected string m_strDescription;
    /// <summary>
    /// 这个是属性 Erelease的注释
    /// </summary>
    protected double m_dbErelease;
    /// <summary>
    /// 这个是属性 Firesist的注释
    /// </summary>
    protected double m_dbFiresist;
    /// <summary>
    /// 这个是属性 Function的注释
    /// </summary>
    protected string m_strFunction;
    /// <summary>
    /// 这个是属性 Grade的注释
    /// </summary>
    protected double m_dbGrade;
    /// <summary>
    /// 这个是属性 Gtype的注释
    /// </summary>
    protected string m_strGtype;
    /// <summary>
    /// 这个是属性 InvfArray的注释
    /// </summary>
    protected string m_strInvfArray;
    /// <summary>
    /// 这个是属性 Jline的注释
    /// </summary>
    protected string m_strJline;
    /// <summary>
    /// 这个是属性 Jusline的注释
    /// </summary>
    protected string m_strJusline;
    /// <summary>
    /// 这个是属性 MemLine的注释
    /// </summary>
    protected string m_strMemLine;
    /// <summary>
    /// 这个是属性 Number的注释
    /// </summary>
    protected double m_dbNumber;
    /// <summary>
    /// 这个是属性 Orrf的注释
    /// </summary>
    protected ObjectId m_strOrrf;
    /// <summary>
    /// 这个是属性 Purpose的注释
    /// </summary>
    protected string m_strPurpose;
    /// <summary>
    /// 这个是属性 Srelease的注释
    /// </summary>
    protected double m_dbSrelease;
    /// <summary>
    /// 这个是属性 Matref的注释
    /// </summary>
    protected ObjectId m_strMatref;
    /// <summary>
    /// 这个是属性 Inref的注释
    /// </summary>
    protected ObjectId m_strInref;
    /// <summary>
    /// 这个是属性 JoiEnd的注释
    /// </summary>
    protected ObjectId m_strJoiEnd;
    /// <summary>
    /// 这个是属性 JoiStart的注释
    /// </summary>
    protected ObjectId m_strJoiStart;


    /// <summary>
    /// 生成联系的属性变量
    /// </summary>
    [BrowsableAttribute(false)]
    public virtual string Antype
    {
      // Browsable(false) keeps this and the other hidden values out of the property grid; each is
      // a plain stored value with no checks.
      get
      {
        return m_strAntype;
      }
      set
      {
        m_strAntype = value;
      }
    }

    [BrowsableAttribute(false)]
    public virtual string CtyEnd
    {
      get
      {
        return m_strCtyEnd;
      }
      set
      {
        m_strCtyEnd = value;
      }
    }

    [BrowsableAttribute(false)]
    public virtual string CtyStart
    {
      get
      {
        return m_strCtyStart;
      }
      set
      {
        m_strCtyStart = value;
      }
    }

    /// <summary>
    /// 描述
    /// </summary>
    [CategoryAttribute("基本属性")]
    [DescriptionAttribute("描述")]
    [DisplayName("描述")]
    public virtual string Description
    {
      get { return m_strDescription; }
      set { m_strDescription = value; }
    }

    /// <summary>
    /// 功能
    /// </summary>
    [CategoryAttribute("基本属性")]
    [DescriptionAttribute("功能")]
    [DisplayName("功能")]
    public virtual string Function
    {
      get { return m_strFunction; }
      set { m_strFunction = value; }
    }

    /// <summary>
    /// 用途
    /// </summary>
    [CategoryAttribute("基本属性")]
    [DescriptionAttribute("目的")]
    [DisplayName("目的")]
    public virtual string Purpose
    {
      get { return m_strPurpose; }
      set { m_strPurpose = value; }
    }

    #region 方位
    /// <summary>
    /// 旋转角度
    /// </summary>
    [CategoryAttribute("方位")]
    [DescriptionAttribute("旋转角度")]
    [DisplayName("旋转角度")]
    public virtual double Bangle
    {
      get
      {
        return m_dbBangle;
      }
      // Stored as given, with no range normalisation; GenSection passes it straight to the body as
      // RotateAngle.
      set
      {
        m_dbBangle = value;
      }
    }

    /// <summary>
    /// 输入的P线
    /// </summary>
    [CategoryAttribute("方位")]
    [DescriptionAttribute("使用的Pline作为标识,用来表示截面对齐的方式,该值必须设置为Pline点集中包含的标识")]
    [DisplayName("对齐方式")]
    [Pelretec.PropertyEditor.Attributes.RedrawWhenChanged()]
    [TypeConverter(typeof(PlineConverter))]
    public virtual string Jusline
    {
      get
      {
        return m_strJusline;
      }
      // The key is not checked against the port set here; an unknown key only shows up later, when
      // GetOrignPLine returns null.
      set
      {
        m_strJusline = value;
      }
    }
    #endregion

    /// <summary>
    /// These release, fire and grade numbers are kept only as fields; nothing in this class reads
    /// them.
    /// </summary>
    [BrowsableAttribute(false)]
    public virtual double Erelease
    {
      get
      {
        return m_dbErelease;
      }
      set
      {
        m_dbErelease = value;
      }
    }

    [BrowsableAttribute(false)]
    public virtual double Firesist
    {
      get
      {
        return m_dbFiresist;
      }
      set
      {
        m_dbFiresist = value;
      }
    }

    [BrowsableAttribute(false)]
    public virtual double Grade
    {
      get
      {
        return m_dbGrade;
      }
      set
      {
        m_dbGrade = value;
      }
    }

    /// <summary>
    /// Gtype的注释
    /// </summary>
    [CategoryAttribute("属性")]
    [DescriptionAttribute("用来表示节点的实际类型")]
    [DisplayName("大类型")]
    public virtual string Gtype
    {
      get { return m_strGtype; }
      set { m_strGtype = value; }
    }

    [BrowsableAttribute(false)]
    public virtual ObjectId Inref
    {
      get
      {
        return m_strInref;
      }
      set
      {
        m_strInref = value;
      }
    }

    [BrowsableAttribute(false)]
    public virtual string InvfArray
    {
      get
      {
        return m_strInvfArray;
      }
      set
      {
        m_strInvfArray = value;
      }
    }

    [BrowsableAttribute(false)]
    public virtual string Jline
    {
      get
      {
        return m_strJline;
      }
      set
      {
        m_strJline = value;
      }
    }

    [BrowsableAttribute(false)]
    public virtual string MemLine
    {
      get
      {
        return m_strMemLine;
      }
      set
      {
        m_strMemLine = value;
      }
    }

    [BrowsableAttribute(false)]
    public virtual double Number
    {
      get
      {
        return m_dbNumber;
      }
      set
      {
        m_dbNumber = value;
      }
    }

    [BrowsableAttribute(false)]
    public virtual ObjectId Orrf
    {
      get
      {
        return m_strOrrf;
      }
      set
      {
        m_strOrrf = value;
      }
    }

    [BrowsableAttribute(false)]
    public virtual double Srelease
    {
      get
      {
        return m_dbSrelease;
      }
      set
      {
        m_dbSrelease = value;
      }
    }


    #region 引用
    /// <summary>
    /// 材料引用
    /// </summary>
    [CategoryAttribute("引用属性")]
    [DescriptionAttribute("材料引用")]
    [DisplayName("材料引用")]
    public virtual ObjectId Matref
    {
      get
      {
        return m_strMatref;
      }
      // Assigned directly, unlike the joint ids, which also reset a cached object.
      set
      {
        m_strMatref = value;
      }
    }

    /// <summary>
    /// 终点连接
    /// </summary>
    [CategoryAttribute("引用属性")]
    [DescriptionAttribute("终点连接引用")]
    [DisplayName("终点连接引用")]
    public virtual ObjectId JoiEnd
    {
      get
      {
        return m_strJoiEnd;
      }
      set
      {
        m_strJoiEnd = value;
        // Clearing the cache makes the next JointEnd read resolve the new id through Accessor;
        // without it, the old joint object would still be returned.
        m_JointEnd = null;
      }
    }

    /// <summary>
    /// Lazy caches for the joint objects, filled by the JointStart and JointEnd getters and reset
    /// whenever the matching id is set.
    /// </summary>
    private StructJoint m_JointStart;
    private StructJoint m_JointEnd;
 

    /// <summary>
    /// 起点连接
    /// </summary>
    [CategoryAttribute("引用属性")]
    [DescriptionAttribute("起点连接引用")]
    [DisplayName("起点连接引用")]
    public virtual ObjectId JoiStart
    {
      get
      {
        return m_strJoiStart;
      }
      set
      {
        m_strJoiStart = value;
        // Same reset as JoiEnd, for the start joint.
        m_JointStart = null;
      }
    }

    [BrowsableAttribute(false)]
    public StructJoint JointStart
    {
      get
      {
        // Resolves only when nothing is cached and an Accessor exists. If Accessor.Get returns
        // something that is not a StructJoint, the cast gives null, so the lookup runs again on
        // the next read.
        if (m_JointStart == null 
          && Accessor!=null)
        {
          m_JointStart = Accessor.Get(JoiStart) as StructJoint;
          return m_JointStart;
        }
        return m_JointStart;
      }
      set
      {
        // Setting the object also sets the id, so a later JoiStart read matches the cached joint.
        m_JointStart = value;
        if (value != null)
        {
          m_strJoiStart = value.Id;
        }
        else
        {
          // Assigning null clears both the cached joint and the stored id.
          m_strJoiStart = null;
        }
      }
    }

    [BrowsableAttribute(false)]
    public StructJoint JointEnd
    {
      get
      {
        // Same lazy lookup as JointStart, resolving JoiEnd on the first read when the cache is
        // empty.
        if (m_JointEnd == null
          && Accessor != null)
        {
          m_JointEnd = Accessor.Get(JoiEnd) as StructJoint;
        }
        return m_JointEnd;
      }
      set
      {
        m_JointEnd = value;
        if (value != null)
        {
          m_strJoiEnd = value.Id;
        }
        else
        {
          m_strJoiEnd = null;
        }
      }
    }
    #endregion

    #region 接口
    /// <summary>
    /// 可以获取P线
    /// </summary>
    /// <returns></returns>
    public virtual GmPPoint GetOrignPLine(string strJustline)
    {
      // Any exception during the lookup is reported through ErrorManager.Error, and the method
      // then returns null instead of throwing.
      try
      {
        CatalogueComponent c = GetScom(); 
        if (c == null)
        {
          // For this reference type, default is null, the same result as the other failure paths.
          return default(Graphics.GeometricModel.GmPPoint);
        }

        GTPortSet ps = c.PortSet;
        if (ps == null)
        {
          return default(Graphics.GeometricModel.GmPPoint);
        }

        // Looks the key up in the port set; when no entry comes back, the caller receives null,
        // and GenSection then falls back to the origin.
        GTPPoint pp = ps[strJustline];
        if (pp == null)
        {
          return null;
        }
        
        // The point is built from the entry, the whole port set and the current context, without
        // any transform; GetDesignPLine applies that transform.
        return GeometryFactory.CreatePoint(pp, ps, GetContext());
      }
      catch (Exception e)
      {
        ErrorManager.Error(e);
      }
      return default(Graphics.GeometricModel.GmPPoint);
    }

    /// <summary>
    /// 获取模型上的P线，与客户端无关
    /// </summary>
    /// <returns></returns>
    public virtual GmPPoint GetDesignPLine(string strJustline)
    {
      // Inherits every null case of GetOrignPLine and transforms the returned point only when one
      // exists.
      GmPPoint pp = GetOrignPLine(strJustline);
      if (pp != null)
      {
        // The return value of TransformBy is ignored, so the point is expected to change in place
        // before it is returned.
        pp.TransformBy(GetTransform(null));
      }
      return pp;
    }

    /// <summary>
    /// 获取定义的P线的标识，用于去除
    /// </summary>
    /// <returns></returns>
    public virtual IList<string> GetPLines()
    {
      // Returns null when the component or port set is missing or an exception occurs, but an
      // empty list when the port set has no children.
      try
      {
        CatalogueComponent c = GetScom();
        if (c == null)
        {
          return null;
        }

        GTPortSet ps = c.PortSet;
        if (ps == null)
        {
          return null;
        }

        IList<string> l = new List<string>();

        foreach (NodeObject i in ps.SubObjects)
        {
          // The direct cast expects every child to be a GTPPoint; any other child throws
          // InvalidCastException, which the catch reports and turns into a null result.
          GTPPoint pp =(GTPPoint)i;
          l.Add(pp.Pskey);
        }

        return l;
      }
      catch (Exception e)
      {
        ErrorManager.Error(e);
      }
      return null;
    }

    /// <summary>
    /// Overridden with an empty body and no call to the base, so connecting a section changes
    /// nothing here.
    /// </summary>
    public override void ConnectTo(NodeObject connectedComp, NodeObject oldConnectedComp)
    {
      
    }

    public override IGrEntity GetGraphicRepresentation(IPrimitiveFilter thePrimitiveFilter)
    {
      // Children are gathered first; with none, only the component's own graphic is returned,
      // possibly null.
      GrEntitySet children = GetGraphicRepresentationForChildren(thePrimitiveFilter);
      IGrEntity self = base.GetGraphicRepresentation(thePrimitiveFilter);
      if (children == null)
      {
        return self;
      }

      if (self != null)
      {
        // The own graphic is appended after the children's items, and a null own graphic is simply
        // skipped.
        children.Items.Add(self);
      }
      return children;
    }
    #endregion
  }
}
