/*
 * Equipment design node that loads its catalogue specification through Spref and builds its
 * design-parameter list from one of two sources. When the Spco found through Spref has a
 * CatalogueComponent, parameter values and titles come from that component's data set. Otherwise
 * they come from the data set of the first DesTemplate child. InitDesparam evaluates each entry
 * whose Purpose is "DESP" into slot Number-1 of the parameter list. The DesiParamEditor property
 * pairs those values with titles from GetDesiParamDesc for editing. Setting Spref drops the cached
 * Spco, so the next GetSpco reloads it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;

using Pelretec.Graphics.GeometricModel;
using Pelretec.FrameWork;
using Pelretec.FrameWork.Config;
using Pelretec.FrameWork.BaseType;

using Pelretec.Design.Equip;
using Pelretec.Design.Template;
using Pelretec.Design.Primitives;
using Pelretec.Design.StructDomain;

using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Graphics.GeometricProcessor;
using RalriNo;
using Pelretec.Converters;

namespace Pelretec.Design.Equip
{
	public class Equipment : DesignNodeObject, IScaleable
	{
		/// <summary>
		/// Design parameter values, indexed from zero by each DESP entry's Number minus one. It
		/// stays null until InitDesparam or the Desparam setter assigns it, and AddDespParam needs
		/// it to be non-null.
		/// </summary>
		protected StdArrayList m_DesparamArray;
		protected int m_nArea;
		protected bool m_bBuilt;
		protected string m_strDescription;
		protected string m_strDscode;
		protected string m_strFstatus;
		protected string m_strFunction;
		protected string m_strInschedule;
		protected string m_strInvfArray;
		protected int m_nNumber;
		protected ObjectId m_strIspec;
		protected ObjectId m_strOrrf;
		protected ObjectId m_strSpref;
		protected ObjectId m_strStlref;
		/// <summary>
		/// Cached result of GetSpco for the current Spref; the Spref setter resets it to null.
		/// </summary>
		protected Spco m_Spco;
		protected string m_strPtspec;
		protected string m_strPurpose;
		protected string m_strSkey;
		protected string m_strStmf;
		
		public Equipment()
		{
			// The virtual call runs the most derived override, so a SubEquipment keeps its
			// existing Color instead of taking the configured equipment colour.
			this.Color = GetColorBySetting();
		}

		protected override BaseContextHandleStrategy CreateContext()
		{
			return new ContextHandleStrategyForEquip();
		}

		protected override Color GetColorBySetting()
		{
			return GlobalConfig.Instance.ColorConfig.EquipColor;
		}

		/// <summary>
		/// Template children are refreshed in a first pass, before any other child and before the
		/// node itself, so every later refresh runs after all templates are updated.
		/// </summary>
		public override void RefreshByRuler()
		{
			foreach(NodeObject node in this.SubObjects)
			{
				if(node is Template.DesTemplate)
				{
					node.RefreshByRuler();
				}
			}
			foreach(NodeObject node in this.SubObjects)
			{
				if(!(node is Template.DesTemplate))
				{
					node.RefreshByRuler();
				}
			}
			RefreshSelfByRuler();
		}

		[Category("引用属性")]
		[DisplayName("元件引用")]
		[Description("指向等级库中的一个规范引用")]
		public virtual ObjectId Spref
		{
			get	{ return m_strSpref; }
			set
			{
				m_strSpref = value;
				m_Spco = null;
			}
		}

		/// <summary>
		/// Opens the catalogue module through Accessor.Owner.Owner and returns its accessor, or
		/// null when this node has no Accessor.
		/// </summary>
		protected PersistAccessor GetSpcoAccessor()
		{
			if(this.Accessor != null)
			{
				return this.Accessor.Owner.Owner.OpenModule(Module.CataModule).Accessor;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Loads lazily and caches. A null Spref returns null and caches nothing. A set Spref
		/// requires the node to have an Accessor, because the lookup goes through GetSpcoAccessor.
		/// If the stored object is not an Spco, the cache stays null and the next call looks it up
		/// again.
		/// </summary>
		public virtual Spco GetSpco()
		{
			if(m_Spco==null)
			{
				if(this.Spref == null)
				{
					return null;
				}
				m_Spco = this.GetSpcoAccessor().Get(this.Spref) as Spco;
			}
			return m_Spco;

		}

		/// <summary>
		/// Returns the first DesTemplate among the children in SubObjects order, or null if there
		/// is none.
		/// </summary>
		public virtual DesTemplate GetTemplate()
		{
			foreach(NodeObject node in this.SubObjects)
			{
				if(node is DesTemplate)
				{
					return node as DesTemplate;
				}
			}
			return null;
		}

		
		/// <summary>
		/// Builds parameter titles from the same source that InitDesparam uses. The list is padded
		/// with empty strings far enough to hold slot Number-1 for each DESP entry, so slots with
		/// no title read as "". It returns an empty list when the Spco, data set or template is
		/// missing.
		/// </summary>
		private IList<string> GetDesiParamDesc()
		{
			IList<string> result=new List<string>();
			if(HasTempleFromCata())
			{

				Spco spco=this.GetSpco();
				if(spco==null)
				{
					return result;
				}
				CatalogueComponent component=spco.CatalogueComponent;
				if(component!=null)
				{
					DataSet dataSet=component.DataSet;
					if(dataSet==null)
					{
						return result;
					}
					foreach(NodeObject node in dataSet.SubObjects)
					{
						Data datum=(Data)node;
						// Only entries whose Purpose is "DESP" are design parameters; every other
						// data entry is skipped.
						if(datum.Purpose=="DESP")
						{
							int index=datum.Number;
							if(result.Count<index)
							{
								for(int i=result.Count-1;i<index;i++)
								{
									result.Add("");
								}
							}
							if(datum.Dtitle!=null)
							{
								result[index-1]=datum.Dtitle;
							}

						}
					}
					return result;
				}
			}
			else
			{
				Pelretec.Design.Template.DesTemplate templ=this.GetTemplate();
				if(templ!=null)
				{
					DesDdse dataSet=templ.GetDataSet();
					if(dataSet==null)
					{
						return result;
					}
					foreach(DesData datum in dataSet.SubObjects)
					{
						if(datum.Purpose=="DESP")
						{
							int index=datum.Number;
							if(result.Count<index)
							{
								for(int i=result.Count-1;i<index;i++)
								{
									result.Add("");
								}
							}
							if(datum.DTitle!=null)
							{
								result[index-1]=datum.DTitle;
							}

						}
					}
					return result;
				}
			}
			return result;
		}


		/// <summary>
		/// Grows the list with 0.0 until nIndex is a valid slot, then stores dVal there. For
		/// example, with 2 values and nIndex 4, slots 2, 3 and 4 are added as 0.0 and slot 4 is
		/// then set to dVal. Parameter numbers missing from the data set therefore read as 0.0.
		/// </summary>
		public virtual void AddDespParam(double dVal,int nIndex)
		{
			if(m_DesparamArray.Count<=nIndex)
			{
				for(int i=m_DesparamArray.Count;i<=nIndex;i++)
				{
					m_DesparamArray.Add(0.0);
				}
			}
			m_DesparamArray[nIndex]=dVal;
		}


		public virtual void InitDesparam()
		{
			// A new list is created before any early return, so when the source is missing the
			// result is an empty list rather than the old values.
			m_DesparamArray=new StdArrayList();
			
			if(HasTempleFromCata())
			{
				Spco spco=this.GetSpco();
				if(spco==null)
				{
					return;// for safety reason
				}
				CatalogueComponent component=spco.CatalogueComponent;
				if(component!=null)
				{
					DataSet dataSet=component.DataSet;
					if(dataSet==null)
					{
						return;
					}
					foreach(NodeObject node in dataSet.SubObjects)
					{
						Data datum=(Data)node;
						if(datum.Purpose=="DESP")
						{
							try
							{
								// The catalogue branch evaluates Dproperty in the component's
								// context. A parse error or a non-double result is reported to
								// ErrorManager and skipped, and the loop continues with the next
								// entry.
								double dValue=(double)ExpParser.ParseExp(datum.Dproperty,component.GetContext());
								int index=datum.Number;
								AddDespParam(dValue,index-1);
							}
							catch(Exception e)
							{
								ErrorManager.Error(e);
							}
						}
					}
				}
			}
			else
			{
				DesTemplate templ=this.GetTemplate();
				if(templ!=null)
				{
					DesDdse dataSet=templ.GetDataSet();
					if(dataSet==null)
					{
						return;
					}
					foreach(DesData datum in dataSet.SubObjects)
					{
						if(datum.Purpose=="DESP")
						{
							try
							{
								// The template branch evaluates DDDfault in the template's context
								// instead, with the same error handling.
								double dValue=(double)ExpParser.ParseExp(datum.DDDfault,templ.GetContext());
								int index=datum.Number;
								AddDespParam(dValue,index-1);
							}
							catch(Exception e)
							{
								ErrorManager.Error(e);
							}
						}
					}
				}
			}

		}

		/// <summary>
		/// Returns true only when GetSpco resolves and its CatalogueComponent is non-null. This
		/// choice decides the source for both GetDesiParamDesc and InitDesparam, and the call may
		/// load and cache the Spco.
		/// </summary>
		public virtual bool HasTempleFromCata()
		{
			Spco spco=this.GetSpco();
			if(spco==null)
			{
				return false;
			}
			CatalogueComponent component=spco.CatalogueComponent;
			if(component==null)
			{
				return false;
			}
			return true;
		}

		[Browsable(false)]
		public virtual int Area
		{
			get	{ return m_nArea; }
			set	{ m_nArea = value; }
		}

		/// <summary>
		/// 设备设计参数
		/// </summary>

		[Browsable(false)]
		public virtual StdArrayList Desparam
		{
			get	{ return m_DesparamArray; }
			set	{ m_DesparamArray = value; }
		}

		[DisplayName("设计参数")]
		[Category("属性")]
		[Description("设备设计参数,用于参数化设备建模")]
		[TypeConverter(typeof(DesignParamDoubelArrayListConverter))]
		[NoCopyAttribute()]
		public virtual DesiParamEditor DesiParamEditor
		{
			get
			{
				// A new editor is built on every read from the current titles and the Desparam
				// list.
				return new DesiParamEditor(GetDesiParamDesc(), Desparam,this);
			}
			set
			{
				// The values are copied into a new list so that Desparam does not share the
				// editor's list. A null DesiParams sets Desparam to null.
				StdArrayList param=value.DesiParams;
				if(param!=null)
				{
					StdArrayList tmpParams=new StdArrayList ();
					foreach(object val in param)
					{
						tmpParams.Add(val);
					}
					Desparam=tmpParams;
				}
				else
				{
					Desparam=null;
				}
				
				
			}

		}
		/// <summary>
		/// 设备设计完成状态
		/// </summary>
		[Browsable(false)]
		public virtual bool Built
		{
			get	{ return m_bBuilt; }
			set	{ m_bBuilt = value; }
		}

		/// <summary>
		/// 描述
		/// </summary>
		[Description("描述")]
		[Category("基本属性")]
		[DisplayName("描述")]
		public virtual string Description
		{
			get	{ return m_strDescription; }
			set	{ m_strDescription = value; }
		}

		/// <summary>
		/// 标准设计代码
		/// </summary>
		[Browsable(false)]
		public virtual string Dscode
		{
			get	{ return m_strDscode; }
			set	{ m_strDscode = value; }
		}

		/// <summary>
		/// 设计状态
		/// </summary>
		[Browsable(false)]
		public virtual string Fstatus
		{
			get	{ return m_strFstatus; }
			set	{ m_strFstatus = value; }
		}

		/// <summary>
		/// 功能
		/// </summary>
		[Category("基本属性")]
		[Description("功能")]
		[DisplayName("功能")]
		public virtual string Function
		{
			get	{ return m_strFunction; }
			set	{ m_strFunction = value; }
		}

		/// <summary>
		/// 计划
		/// </summary>
		[Browsable(false)]
		public virtual string Inschedule
		{
			get	{ return m_strInschedule; }
			set	{ m_strInschedule = value; }
		}

		/// <summary>
		/// 输入变量数组
		/// </summary>
		[Browsable(false)]
		public virtual string InvfArray
		{
			get	{ return m_strInvfArray; }
			set	{ m_strInvfArray = value; }
		}

		/// <summary>
		/// 指向使用规范
		/// </summary>
		[Browsable(false)]
		public virtual ObjectId Ispec
		{
			get	{ return m_strIspec; }
			set	{ m_strIspec = value; }
		}

		/// <summary>
		/// 序列
		/// </summary>
		[Browsable(false)]
		public virtual int Number
		{
			get	{ return m_nNumber; }
			set	{ m_nNumber = value; }
		}

		/// <summary>
		/// 指向重力方向参考
		/// </summary>
		[Browsable(false)]
		public virtual ObjectId Orrf
		{
			get	{ return m_strOrrf; }
			set	{ m_strOrrf = value; }
		}

		/// <summary>
		/// 管道规范信息
		/// </summary>
		[Browsable(false)]
		public virtual string Ptspec
		{
			get	{ return m_strPtspec; }
			set	{ m_strPtspec = value; }
		}

		/// <summary>
		/// 目的
		/// </summary>
		[DisplayName("目的")]
		[Category("基本属性")]
		[Description("目的")]
		public virtual string Purpose
		{
			get	{ return m_strPurpose; }
			set	{ m_strPurpose = value; }
		}

		/// <summary>
		/// 材料类型
		/// </summary>
		[Browsable(false)]
		public virtual string Skey
		{
			get	{ return m_strSkey; }
			set	{ m_strSkey = value; }
		}

		/// <summary>
		/// 引用模板
		/// </summary>
		[Browsable(false)]
		public virtual ObjectId Stlref
		{
			get	{ return m_strStlref; }
			set	{ m_strStlref = value; }
		}

		/// <summary>
		/// 模板ID(CATLOG+STREF)
		/// </summary>
		[Browsable(false)]
		public virtual string Stmf
		{
			get	{ return m_strStmf; }
			set	{ m_strStmf = value; }
		}

		/// <summary>
		/// Fixed as "EQUI"; the setter discards assigned values.
		/// </summary>
		public override string Type
		{
			get { return "EQUI"; }
			set { }
		}
	}
}
