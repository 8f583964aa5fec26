/*
 * Template node that owns design primitives and data sets, recalculates them by rule, scales them
 * and builds a display entity from them. A refresh needs an Equipment owner. If that equipment's
 * template comes from the catalogue, the catalogue geometry is processed into new nodes, which are
 * copied into the child primitives by position. Otherwise the DesDpse children are refreshed
 * first, then the other children, then the template itself. Rule expressions are evaluated with
 * the template context created by CreateContext.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Design.Equip;
using Pelretec.Design.Primitives;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using RalriNo;


namespace Pelretec.Design.Template
{
	/// <summary>
	/// 模版
	/// </summary>
	public class DesTemplate : DesignNodeObject, IScaleable, IHasNotCoordinateForPdms, IHasCoordinate
	{
		#region 构造函数
		public DesTemplate()
		{
			// The Type getter below returns TMPL whatever value is stored.
			Type = "TMPL";
		}
		#endregion

		#region 成员变量
		/// <summary>
		/// DDRF数组
		/// </summary>
		protected StdArrayList m_strDdrfArray;
		/// <summary>
		/// 相对关系代码数组
		/// </summary>
		protected StdArrayList m_strInvfArray;
		/// <summary>
		/// 本地名字数组
		/// </summary>
		protected StdArrayList m_strLcnfArray;
		/// <summary>
		/// 规则执行次序数组
		/// </summary>
		protected StdArrayList m_strRseqArray;
		/// <summary>
		/// 继承来的标记
		/// </summary>
		protected ObjectId m_strOrrf;
		/// <summary>
		/// 描述
		/// </summary>
		protected string m_strDescription;
		/// <summary>
		/// 功能
		/// </summary>
		protected string m_strFunction;
		/// <summary>
		/// 电子数据库类型
		/// </summary>
		protected string m_strGType;
		/// <summary>
		/// 图面号
		/// </summary>
		protected int m_nNumber;
		/// <summary>
		/// 目的
		/// </summary>
		protected string m_strPurpose;
		/// <summary>
		/// 类型代码
		/// </summary>
		protected string m_strTType;
		/// <summary>
		/// 上下文句柄策略
		/// </summary>
		protected ContextHandleStrategyForTemple m_ContextHandleStragegy;
		#endregion

		#region 重载基类
		protected override BaseContextHandleStrategy CreateContext()
		{
			return new ContextHandleStrategyForTemple();
		}
		/// <summary>
		/// 取得数据集
		/// </summary>
		/// <returns></returns>
		public virtual DesDdse GetDataSet()
		{
			// Returns the first DesDdse child in SubObjects order, or null when there is none; any
			// later DesDdse children are never reached.
			foreach (NodeObject obj in SubObjects)
			{
				if (obj is DesDdse)
					return obj as DesDdse;
			}
			return null;
		}
		#endregion

		#region 属性
		/// <summary>
		/// DDRF数组
		/// </summary>
		public virtual StdArrayList DdrfArray {
			get { return m_strDdrfArray; }		
			set { m_strDdrfArray = value; }
		}

		/// <summary>
		/// 得到类型
		/// </summary>
		public override string Type
		{
			get { return "TMPL"; }
		}

		/// <summary>
		/// Description:描述
		/// </summary>
		[Category("基本属性")]
		[DisplayName("描述")]
		[Description("描述")]
		public virtual string Description {
			get { return m_strDescription; }
			set { m_strDescription = value; }
		}
		/// <summary>
		/// Description:功能
		/// </summary>
		[Description("功能")]
		[Category("基本属性")]
		[DisplayName("功能")]
		public virtual string Function {
			get { return m_strFunction; }
			set { m_strFunction = value; }
		}


		/// <summary>
		/// Description:电子数据库类型
		/// </summary>
		[Browsable(false)]
		public virtual string GType {
			get { return m_strGType; }
			set { m_strGType = value; }
    }

		/// <summary>
		/// 相对关系代码数组
		/// </summary>
		public virtual StdArrayList InvfArray {
			get { return m_strInvfArray; }		
			set { m_strInvfArray = value; }
		}

		/// <summary>
		/// 本地名字数组
		/// </summary>
		[Category("基本属性")]
		[DisplayName("本地名字数组")]
		[Description("为防止名字重复,当创建标准设备时,其模版及所属的\n子实体名字重新分配,所以使用本地名字")]
		public virtual StdArrayList LcnfArray {
			get { return m_strLcnfArray; }		
			set { m_strLcnfArray = value; }
		}

		/// <summary>
		/// Description:图面号
		/// </summary>
		[Browsable(false)]
		public virtual int Number{
			get { return m_nNumber; }
			set { m_nNumber = value; }
		}

		/// <summary>
		/// 继承来的标记
		/// </summary>
		[Browsable(false)]
		public virtual ObjectId Orrf {
			get { return m_strOrrf; }		
			set { m_strOrrf = value; }
		}



		/// <summary>
		/// Description:目的
		/// </summary>
		[DisplayName("目的")]
		[Description("目的")]
		[Category("基本属性")]
		public virtual string Purpose {
			get { return m_strPurpose; }
			set { m_strPurpose = value; }
		}

		/// <summary>
		/// 规则执行次序数组
		/// </summary>
		[Description("由于解析规则时,会出现引用实体属性\n的情况,所以规则的解析需要一定的顺序")]
		[DisplayName("规则顺序数组")]
		[Category("基本属性")]
		public virtual StdArrayList RseqArray {
			get { return m_strRseqArray; }
			set { m_strRseqArray = value; }
		}

		/// <summary>
		/// Description:类型代码
		/// </summary>
		[Browsable(false)]
		public virtual string TType {
			get { return m_strTType; }
			set { m_strTType = value; }
    }
		#endregion

		#region 重载基类
		/// <summary>
		/// 按规则重新计算
		/// </summary>
		public override void RefreshByRuler()
		{
			// Without an Equipment owner the refresh does nothing.
			Equipment equipment = Owner as Equipment;
			if (equipment == null)
				return;

			if (equipment.HasTempleFromCata())
				RefreshCataTemplate();
			else
				RefreshDesiTemplate();
		}
		#endregion

		/// <summary>
		/// 刷新目录模版
		/// </summary>
		private void RefreshCataTemplate()
		{
			Equipment equipment = Owner as Equipment;
			// A new equipment context is made on each refresh and given the owning equipment
			// through PropEquipment; the DesignProcessor works through it.
			PelretecEquipContextHandleStrategy context = new PelretecEquipContextHandleStrategy();
			context.PropEquipment = equipment;
			// GetSpco() and its CatalogueComponent must be present; only the geometry set is
			// tested for null.
			CatalogueComponent scom = equipment.GetSpco().CatalogueComponent;
			DesignProcessor l = new DesignProcessor(context);
			NodeObject geo = scom.GeometrySet;
		    IList<NodeObject> objs = new List<NodeObject>();
			if(geo != null)
			{
				foreach(NodeObject node in geo.SubObjects)
				{
					// Each catalogue geometry node can yield zero or more processed nodes, and
					// these are flattened into one list in order.
					IList<NodeObject> l2 = l.Process(node);
					foreach(NodeObject o in l2)
					{
						objs.Add(o);
					}
				}
			}

			try
			{
				// Children are paired with processed nodes by position, so the n-th child takes
				// objs[n]. Non-primitive children also advance n. For example, children
				// [primitive, set, primitive] with objs [a, b, c] make the primitives copy a and
				// c, and b goes unused.
				int n = 0;
				foreach (NodeObject o in SubObjects)
				{
					if (n >= objs.Count)
					{
						// Once the processed nodes run out, the remaining children are left
						// unchanged.
						return;
					}
					if (o is DesPrimitive)
						(o as DesPrimitive).CopyPart(objs[n]);
					n++;
				}
			}
			catch (Exception ex)
			{
				// The try block surrounds the whole loop, so an exception from CopyPart is
				// reported and ends the copying; children after the failing one are not updated.
				ErrorManager.Error(ex);
			}
		}
		/// <summary>
		/// 刷新对象及子对象采用的规则
		/// </summary>
		/// <param name="obj"></param>
		private void RefreshRulerForObjAndSubObj(NodeObject obj)
		{
			// The walk is depth-first with the parent before its children, and the recursion is as
			// deep as the tree.
			RefreshRulerOnlyForObj(obj);
			foreach (NodeObject o in obj.SubObjects)
			{
				RefreshRulerForObjAndSubObj(o);
			}
		}
		/// <summary>
		/// 只刷新对象采用的规则
		/// </summary>
		/// <param name="subObj"></param>
		private void RefreshRulerOnlyForObj(NodeObject subObj)
		{
			// Each rule has the form Name(expression). For 'Height (A+2)', the text before the
			// first '(' is trimmed to the property name Height, and the expression keeps the rest,
			// '(A+2)', including the parenthesis.
			StdArrayList rules = subObj.RuleArray;
			if(rules == null)
			{
				return ;
			}
			// A null or empty rule array leaves the object unchanged.
			if (rules.Count <= 0)
			{
				return;
			}
			foreach (string str in (System.Collections.ArrayList)rules)
			{
				int nPos = str.IndexOf("(");
				if (nPos == -1)
				{
					// A rule without '(' is reported and skipped, and the remaining rules still
					// run.
					ErrorManager.Error(subObj.Id + "的规则" + str + "不正确");
					continue;
				}
				string strName = str.Substring(0, nPos).Trim();
				string strRule = str.Substring(nPos);
				PropertyInfo pi = subObj.GetProperty(strName);
				if (pi == null)
				{
					 ErrorManager.Error("无法得到" + strName + "对应的属性");

					continue;
				}

				// Read-only properties are skipped without a report, unlike missing properties,
				// which are reported.
				if (pi.CanWrite == false)
					continue;

				Variant o = null;
				try
				{
					// The expression is parsed with this template's context even when subObj is a
					// nested child.
					o = ExpParser.ParseExp(strRule, GetContext());
				}
				catch (Exception exe)
				{
					ErrorManager.Error(exe);
					continue;
				}

				// The parsed value goes to the setter unconverted. A type mismatch comes back as
				// an exception from Invoke, which is reported, and that rule is then skipped.
				object[] objs = new object[] { o.Value };

				try
				{
					pi.GetSetMethod().Invoke(subObj, objs);
				}
				catch (Exception exe1)
				{
					ErrorManager.Error(exe1);
					continue;
				}       
			}
		}
		/// <summary>
		/// 刷新模版
		/// </summary>
		private void RefreshDesiTemplate()
		{
			foreach (NodeObject obj in SubObjects)
			{
				// All DesDpse children are refreshed before any other child, and the template
				// refreshes itself last.
				if (obj is DesDpse)
					obj.RefreshByRuler();
			}

			foreach (NodeObject obj in SubObjects)
			{
				if (!(obj is DesDpse))
					obj.RefreshByRuler();
			}
            
			RefreshSelfByRuler();
		}

        #region IScaleable 成员
    /// <summary>
    /// 创建用于界面显示的实体
    /// </summary>
    /// <returns></returns>
    public virtual GmEntity CreateNEntity()
		{
			GmSet set = new GmSet();
      set.IsPlus = false;
			foreach (NodeObject o in SubObjects)
			{
				if( o is DesPrimitive)
				{
          var prim = o as DesPrimitive;
          // Primitives marked IsPlus are left out of the display set, and a null entity is also
          // skipped.
          if (prim.IsPlus)
            continue;
					GmEntity gm = prim.CreateEntity();
					if (gm == null)
						continue;
					// Each entity is placed by the primitive's transform for this template type.
					gm.TransformBy(prim.GetTransform(GetType()));
					set.Add(gm);
				}
			}
			return set;
		}
		/// <summary>
		/// 缩放
		/// </summary>
		/// <param name="trans"></param>
		public override void Scale(GeTransformation3d trans)
		{
			// Scaling is passed on only to DesignNodeObject children; base.Scale is not called
			// here.
			foreach (NodeObject o in SubObjects)
			{
				if (o is DesignNodeObject)
					(o as DesignNodeObject).Scale(trans);
			}

		}
		#endregion
	}
}
