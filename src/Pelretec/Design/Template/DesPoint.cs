/*
 * Connection points defined in a design template: a Cartesian base and cylindrical and spherical
 * subclasses that add stored values and their own Type codes. Snap and connect queries both go
 * through GetPointSet, which returns a single GmPPoint from GetPoint(0). That point copies bore,
 * connection type, description, number, purpose and key from the object and takes its axis from
 * the Z axis moved by the object's transform. The context is taken from the owner, so a point
 * needs an Owner before it is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;


namespace Pelretec.Design.Template {
	/// <summary>
	/// Description:笛卡尔坐标连接点
	/// </summary>
	public class CartesianPoint : DesignNodeObject, ILocalNameObject, IPPointComponent, ICloneable {
		#region 构造函数
		public CartesianPoint(){

		}
		#endregion

		#region 成员变量
		/// <summary>
		/// Description:描述
		/// </summary>
		protected string m_strDescription;
		/// <summary>
		/// Description:功能
		/// </summary>
		protected string m_strFunction;
		/// <summary>
		/// 本地名字
		/// </summary>
		protected string m_strLname;
		/// <summary>
		/// 输出文件用到的顺序号
		/// </summary>
		protected int m_nNumber;
		/// <summary>
		/// Description:内径
		/// </summary>
		protected double m_dbBore;
		/// <summary>
		/// Description:连接件类型
		/// </summary>
		protected string m_strDconnect;
		/// <summary>
		/// Description:连接件特征码
		/// </summary>
		protected string m_strPskey;
		/// <summary>
		/// Description:目的
		/// </summary>
		protected string m_strPurpose;
		/// <summary>
		/// Description:大孔附加系数
		/// </summary>
		protected double m_dbPvifilter;
		/// <summary>
		/// Description:规则执行次序号
		/// </summary>
		protected short m_shortRseqnumber;
		/// <summary>
		/// 对应的设计或目录对像的类型
		/// </summary>
		protected ObjectId m_strOrrf;
		#endregion

		#region 属性
		/// <summary>
		/// 得到或设置本地名字
		/// </summary>
		public virtual string Lname
		{
			get { return m_strLname; }
			set { m_strLname = value; }
		}

		/// <summary>
		/// 输出文件用到的顺序号
		/// </summary>
		public virtual int Number {
			get { return m_nNumber; }
			set { m_nNumber = value; }
		}

		/// <summary>
		/// 对应的设计或目录对像的类型
		/// </summary>
		public virtual ObjectId Orrf {
			get { return m_strOrrf; }
			set { m_strOrrf = value; }
		}
		#endregion


		/// <summary>
		/// Description:内径
		/// </summary>
		public virtual double Bore {
			get { return m_dbBore; }
			set { m_dbBore = value; }
		}

		/// <summary>
		/// Description:连接件类型
		/// </summary>
		public virtual string Dconnect {
			get { return m_strDconnect; }
			set { m_strDconnect = value; }
		}

		/// <summary>
		/// Description:描述
		/// </summary>
		public virtual string Description {
			get { return m_strDescription; }
			set { m_strDescription = value; }
		}

		/// <summary>
		/// Description:功能
		/// </summary>
		public virtual string Function {
			get { return m_strFunction; }
			set { m_strFunction = value; }
		}

		/// <summary>
		/// Description:连接件特征码
		/// </summary>
		public virtual string Pskey {
			get { return m_strPskey; }
			set { m_strPskey = value; }
		}

		/// <summary>
		/// Description:目的
		/// </summary>
		public virtual string Purpose {
			get { return m_strPurpose; }
			set { m_strPurpose = value; }
		}

		/// <summary>
		/// Description:大孔附加系数
		/// </summary>
		public virtual double Pvifilter {
			get { return m_dbPvifilter; }
			set { m_dbPvifilter = value; }
		}


		/// <summary>
		/// Description:规则执行次序号
		/// </summary>
		public virtual short Rseqnumber {
			get { return m_shortRseqnumber; }
			set { m_shortRseqnumber = value; }
		}


		#region IPPObject 成员

		public override string Type
		{
			get
			{
				// Type reports DPCA for this class, and the setter below discards whatever is
				// assigned.
				return "DPCA";
			}
			set
			{
				
			}
    }

    public override BaseContextHandleStrategy GetContext()
    {
      // The point has no context of its own; with a null Owner this line throws a
      // NullReferenceException.
      return this.Owner.GetContext();
    }

    /// <summary>
    /// The body is empty, so a connection leaves this point unchanged.
    /// </summary>
    public virtual void ConnectTo(Pelretec.FrameWork.NodeObject connectedComp, Pelretec.FrameWork.NodeObject oldConnectedComp)
		{
		}

		public virtual IList<GmPPoint> GetSnapPointSet()
		{
			// Snap points and connect points are the same list, built anew on each call.
			return GetPointSet();
		}

		public virtual IList<GmPPoint> GetConnectPointSet()
		{
			return GetPointSet();

		}

		public virtual IList<GmPPoint> GetPointSet()
		{

			IList<GmPPoint> ps = new List<GmPPoint>();			
			// The list always has exactly one entry, because index 0 is the only index GetPoint
			// accepts.
			ps.Add(GetPoint(0));
			return ps;

		}

		public virtual GmPPoint GetPoint(int nIndex)
		{
			// Any index other than 0 returns null rather than throwing.
			if (nIndex != 0)
				return null;

			GmPPoint point = new GmPPoint();
			point.Bore = this.Bore;
			point.ConnectionType = this.Dconnect;
			point.Description = this.Description;
			point.Number = this.Number;
			point.Purpose = this.Purpose;
			point.SKey = this.Pskey;
			// Position and direction come only from GetTransform applied to the global Z axis;
			// none of the stored numeric fields other than Bore and Number feed the point.
			point.Axis = GeAxis3d.OZ.Transformed(GetTransform(null));
			return point;
		}

		/// <summary>
		/// The body is empty, so setting a coordinate system by index has no effect.
		/// </summary>
		public virtual void SetCoorSystem(int nIndex, GePoint3d point, GeDirection3d dir)
		{
		}
		#endregion
	}

	/// <summary>
	/// Description:柱坐标连接点
	/// </summary>
	public class CylindricalPoint : CartesianPoint {

		#region 构造函数
		/// <summary>
		/// Adds angle, height and radius values; the inherited GetPoint does not read any of them.
		/// </summary>
		public CylindricalPoint(){}
		#endregion
		#region 成员变量
		/// <summary>
		/// Description:角度
		/// </summary>
		protected double m_dAngle;
		/// <summary>
		/// Description:高度
		/// </summary>
		protected double m_dHeight;

		/// <summary>
		/// Description:半径
		/// </summary>
		protected double m_dbRadius;
		#endregion

		/// <summary>
		/// Description:角度
		/// </summary>
		public virtual double Angle {
			get { return m_dAngle; }
			set { m_dAngle = value; }
		}



		/// <summary>
		/// Description:高度
		/// </summary>
		public virtual double Height {
			get { return m_dHeight; }
			set { m_dHeight = value; }
		}

		/// <summary>
		/// Description:半径
		/// </summary>
		public virtual double Radius {
			get { return m_dbRadius; }
			set { m_dbRadius = value; }
		}

		#region IPPObject 成员

		public override string Type
		{
			get
			{
				// Reports DPCY; the setter below discards assigned values.
				return "DPCY";
			}
			set
			{
				
			}
		}

	
		#endregion
	}

	/// <summary>
	/// Description:球坐标连接点
	/// </summary>
	public class SphericalPoint : CartesianPoint {


		#region 构造函数
		/// <summary>
		/// Adds a radius and a direction; the inherited GetPoint reads neither of them.
		/// </summary>
		public SphericalPoint(){}
		#endregion

		/// <summary>
		/// Description:半径
		/// </summary>
		protected double m_dbRadius;
	 
		/// <summary>
		/// Description:半径
		/// </summary>
		public virtual double Radius {
			get { return m_dbRadius; }
			set { m_dbRadius = value; }
		}

		#region IPPObject 成员

		public override string Type
		{
			get
			{
				// Reports DPSP; the setter below discards assigned values.
				return "DPSP";
			}
			set
			{
				
			}
		}

		#endregion
		/// <summary>
		/// The direction is stored as given, and nothing in this class or its base reads it.
		/// </summary>
		protected GeDirection3d m_DDirection;
		public virtual GeDirection3d DDirection
		{
			get { return m_DDirection; }
			set { m_DDirection = value; }
		}
}

}
