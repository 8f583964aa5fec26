using System.Collections.Generic;
using System.ComponentModel;

using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.CatalogueDomain.PT;
using Pelretec.Catalogue.CatalogueDomain.Factory;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using RalriNo;

namespace Pelretec.Design.HangerDomain {
	/// <summary>
	/// Description:吊架构件
	/// </summary>
	public class HangerComponent : DesignComponentWithCata {
		#region 构造函数
		public HangerComponent(){}
		#endregion
		/// <summary>
		/// Description:到达点
		/// </summary>
		protected int m_nArrive;
  
		/// <summary>
		/// Description:离开点
		/// </summary>
		protected int m_nLeave;
		/// <summary>
		/// Description:弯管参考
		/// </summary>
		protected ObjectId m_strCref;
		/// <summary>
		/// Description:大锁紧螺母
		/// </summary>
		protected ObjectId m_strLsrod;
		/// <summary>
		/// Description:类型
		/// </summary>
		protected string m_strGtype;
		/// <summary>
		/// Description:角度
		/// </summary>
		protected double m_dbAngle;
		/// <summary>
		/// Description:高度
		/// </summary>
		protected double m_dbHeight;

		/// <summary>
		/// Description:半径
		/// </summary>
		protected double m_dbRadious;
		/// <summary>
		/// Description:存放可用所有位置的数组
		/// </summary>
		protected string m_strInvfarray;

		/// <summary>
		/// Description:条目参考
		/// </summary>
		protected ObjectId m_strOrrf;
		/// <summary>
		/// Description:用户定义的负载
		/// </summary>
		protected double m_dbNload;
		/// <summary>
		/// Description:定义是否翻转
		/// </summary>
		protected bool m_bOriflag;
		/// <summary>
		/// Description:定义是否翻转
		/// </summary>
		protected bool m_bPosflag;
	

		/// <summary>
		/// Description:到达点
		/// </summary>
		public virtual int Arrive {
			get { return m_nArrive; }
			set { m_nArrive = value; }
		}

		/// <summary>
		/// Description:离开点
		/// </summary>
		public virtual int Leave {
			get { return m_nLeave; }
			set { m_nLeave = value; }
		}

		/// <summary>
		/// Description:大锁紧螺母
		/// </summary>
		public virtual ObjectId Lsrod {
			get { return m_strLsrod; }
			set { m_strLsrod = value; }
		}

		/// <summary>
		/// Description:弯管参考
		/// </summary>
		public virtual ObjectId Cref {
			get { return m_strCref; }
			set { m_strCref = value; }
		}

		/// <summary>
		/// Description:类型
		/// </summary>
		public virtual string Gtype {
			get { return m_strGtype; }
			set { m_strGtype = value; }
		}

		/// <summary>
		/// Description:角度
		/// </summary>
		public virtual double Angle {
			get { return m_dbAngle; }
			set { m_dbAngle = value; }
		}

		/// <summary>
		/// Description:高度
		/// </summary>
		public virtual double Height {
			get { return m_dbHeight; }
			set { m_dbHeight = value; }
		}

		/// <summary>
		/// Description:半径
		/// </summary>
		public virtual double Radious {
			get { return m_dbRadious; }
			set { m_dbRadious = value; }
		}
		/// <summary>
		/// Description:存放可用所有位置的数组
		/// </summary>
		public virtual string Invfarray {
			get { return m_strInvfarray; }
			set { m_strInvfarray = value; }
		}

		/// <summary>
		/// Description:条目参考
		/// </summary>
		public virtual ObjectId Orrf {
			get { return m_strOrrf; }
			set { m_strOrrf = value; }
		}

		/// <summary>
		/// Description:用户定义的负载
		/// </summary>
		public virtual double Nload {
			get { return m_dbNload; }
			set { m_dbNload = value; }
		}

		/// <summary>
		/// Description:定义是否翻转
		/// </summary>
		public virtual bool Oriflag {
			get { return m_bOriflag; }
			set { m_bOriflag = value; }
		}

		/// <summary>
		/// Description:定义是否翻转
		/// </summary>
		public virtual bool Posflag {
			get { return m_bPosflag; }
			set { m_bPosflag = value; }
		}
    #region IPipePartsObject 成员

		/// <summary>
		/// Ports are taken from the catalogue component and evaluated in this component's context.
		/// With no component or no port set, an empty list comes back.
		/// </summary>
		public override IList<GmPPoint> GetConnectPointSet()
		{
			IList<GmPPoint> pointSet = new List<GmPPoint>();

			CatalogueComponent scom = GetScom();
			if (scom == null)
				return pointSet;

			GTPortSet portSet = scom.PortSet;
			if (portSet == null)
				return pointSet;

			foreach (NodeObject o in portSet.SubObjects)
			{
				GTPPoint originalPoint = (GTPPoint)o;

				// Ports whose numbers match Arrive or Leave are left out. For example, with Arrive
				// 1 and Leave 2, only ports 3 and above are returned.
				if (originalPoint.Number == Leave || originalPoint.Number == Arrive)
					continue;

				GmPPoint point = GeometryFactory.CreatePoint(originalPoint, portSet, GetContext());
				// Port axes are given in catalogue space and are moved into place by this
				// component's transform.
				point.Axis = point.Axis.Transformed(GetTransform(null));
				pointSet.Add(point);
			}
			return pointSet;
		}


		/// <summary>
		/// Hanger components do nothing when they are connected.
		/// </summary>
		public override void ConnectTo(NodeObject connectedComp, NodeObject oldConnectedComp)
		{
		}

		#endregion
	}
}
