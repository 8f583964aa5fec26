/*
 * Models a node in a tree of stored elements. Each node carries a name, type, id, owner and an
 * ordered child list whose order is kept by a floating sort key. A proxy node loads its children
 * from its PersistAccessor on the first SubObjects read, and a node without its own accessor uses
 * the nearest owner's. Display names come either from an explicit "/"-prefixed name or from the
 * node's ordinal among same-type siblings. Properties can be set from rule strings through
 * reflection and an expression parser, and nodes copy one another by copying their writable
 * properties.
 */
using System ;
using System.Reflection;
using System.ComponentModel;
using Pelretec.Converters;
using RalriNo;
using Pelretec.Uda.UdaDomain;

using Pelretec.FrameWork.BaseType;


namespace Pelretec.FrameWork
{
	/// <summary>
	/// PDMS对象的节点类.
	/// </summary>
	[ Serializable()][TypeConverter(typeof(NodeObjectConverter)) ]
	public class NodeObject
	{
		#region Member Variables
		protected string m_strName;
		protected string m_strType;
		/// <summary>
		/// Sort key among siblings; AddSub, Insert and AddSubWithListKey assign or read it to keep
		/// the child list in ascending order.
		/// </summary>
		protected double m_dListKey;
		
		/// <summary>
		/// 节点的ID
		/// </summary>
		protected ObjectId m_id = new ObjectId(0u, 0u);
		
		/// <summary>
		/// 访问器
		/// </summary>
		PersistAccessor m_Accessor;
		
		/// <summary>
		/// 所有PDMS类型的哈希表
		/// </summary>
		private static PelretecObjectInfoManager m_pdmsTypeDict;
		
		/// <summary>
		/// 获取指定属性所代表的程序集中的方法
		/// </summary>
		private static MethodInfo m_PropTypeMethod;

		/// <summary>
		/// 元素对象的工作环境
		/// </summary>
		protected BaseContextHandleStrategy m_Context;
		/// <summary>
		/// 节点的子节点
		/// </summary>
		StdSubList m_SubObjects;

		/// <summary>
		/// 属主ID
		/// </summary>
		protected ObjectId m_ownerId;

		/// <summary>
		/// 属主节点
		/// </summary>
		protected NodeObject m_owner;

		/// <summary>
		/// 是否是代理模式，表示该节点下的子节点内容没有从数据库中读取到该对象的子节点中
		/// </summary>
		bool m_isProxy;
		
		/// <summary>
		/// 子对象是否读取的锁定状态，如果该变量为false,一但读取了子对象，即自动设置为 isProxy = false
		/// </summary>
		protected bool m_bLock;
		#endregion

		#region Properties

		/// <summary>
		/// 对象名称
		/// </summary>
		[Description("当前节点的名称")]
		[DisplayName("名称")]
		[Category("基本属性")]
		public virtual string Name
		{
			set
			{
				// Spaces become underscores, and a leading "/" is added unless the value is null
				// or empty; e.g. "pipe a" is stored as "/pipe_a". The leading "/" marks an
				// explicit name, which every naming method below tests for.
				if(value != null)
				{
					value = value.Replace(" ", "_");
					if(!value.StartsWith("/") && value != "")
						value = "/" + value;
				}
				
				this.m_strName = value;
			}

			get{return this.m_strName;}
		}

		/// <summary>
		/// 对象的ID
		/// </summary>
		[Category("基本属性")]
		[Description("节点的ID")]
		[DisplayName("ID")]
		[ReadOnly(true)]
		public virtual ObjectId Id
		{
			set{this.m_id = value;}
			get{return this.m_id;}
		}

		/// <summary>
		/// 对象的类型
		/// </summary>
		[DisplayName("类型")]
		[Category("基本属性")]
		[Description("节点的类型")]
		[ReadOnly( true )]
		public virtual string Type
		{
			set{this.m_strType = value;}
			get 
			{
				// Surrounding whitespace is trimmed on every read, so type comparisons elsewhere
				// see the trimmed value.
				if (m_strType != null)
					return m_strType.Trim();
				
				return m_strType;
			}
		}
		
		/// <summary>
		/// 沿着属主节点的方向递归检测是否存在同strType相同层级的节点
		/// </summary>
		/// <param name="strType"></param>
		/// <returns></returns>
		public virtual NodeObject GetHiberarchyNode(string strType)
		{
			// The search starts at the owner, so the node itself is never returned even if its own
			// type matches; the comparison is exact, and null means no ancestor matched.
			NodeObject node = this.Owner;
			while(node != null)
			{
				if(node.Type == strType)
					return node;
				
				node = node.Owner;
			}
			
			return null;
		}
		
		/// <summary>
		/// 获取系统中的预定义的全局类型名称
		/// 预定义类型名称需要在SystemDatas.xml文件中进行声明。
		/// 如果预定义了全局类型名则优先使用全局类型名,否则使用节点自身的类型名称
		/// </summary>
		/// <returns></returns>
		public virtual string GetGlobalType()
		{
			// Returns Type unchanged here; every display-name method below goes through this
			// virtual, so an override changes all of them at once.
			return this.Type;
		}

		/// <summary>
		/// 排序键值
		/// </summary>
		[Browsable(false)]
		public virtual double ListKey
		{
			set{this.m_dListKey = value;}
			get{return this.m_dListKey;}
		}

		/// <summary>
		/// 属主PDMS对象的ID
		/// </summary>
		[DisplayName("父节点")]
		[Category("基本属性")]
		[Description("父节点ID")]
		[ReadOnly( true )]
		public virtual ObjectId OwnerId
		{
			set
			{
				// A changed id drops the cached owner reference so the Owner getter re-resolves it
				// from the new id through the accessor.
				if(this.m_ownerId != value)
					this.m_owner = null;
				
				this.m_ownerId = value;
			}
			
			get{return this.m_ownerId;}
		}

		[Browsable(false)]
		public string ClassName
		{
			get { return this.GetType().Name; }
			// The setter discards its value; the property only reports the runtime class name.
			set { }
		}
		
		/// <summary>
		/// 该节点元素对应的模块对象(PersistAccessor)
		/// </summary>
		[Browsable(false)]
		public virtual PersistAccessor Accessor
		{
			set{this.m_Accessor = value;}
			
			get
			{
				// With no accessor of its own, the node walks up its owners and returns the first
				// non-null one. Each owner's getter walks upward too, so the result is the
				// nearest. When m_Accessor is null, Owner can only come from the cached reference,
				// because resolving by id needs this node's own accessor.
				if(this.m_Accessor == null)
				{
					NodeObject temp = Owner;
					
					while(temp != null)
					{
						PersistAccessor accessor = temp.Accessor;
						if(accessor != null)
							return accessor;
						
						temp = temp.Owner;
					}
				}
				return this.m_Accessor;
			}
		}
		#endregion
		
		/// <summary>
		/// 获取当前元素所挂接的模块,如果没有任何模块对当前元素进行挂载则返回null
		/// </summary>
		/// <returns></returns>
		public virtual Module GetModule()
		{
			// The module is the accessor's Owner; null when neither this node nor any owner has an
			// accessor.
			if(this.Accessor != null)
				return this.Accessor.Owner;
			
			return null;
		}

		public virtual void Replacename(string strOldName, string strNewName)
		{
			// Replacement goes through the Name setter, so the result is normalized again (spaces
			// to underscores, leading "/").
			if(this.Name == null || this.Name == "")
				return;
			
			if(this.Name.Contains(strOldName))
				this.Name = this.Name.Replace(strOldName, strNewName);
		}

		public virtual void DeepReplacename(string strOldName, string strNewName)
		{
			// Recurses over all descendants; reading SubObjects may first load children of a proxy
			// node from the accessor.
			this.Replacename(strOldName, strNewName);
			
			foreach(NodeObject node in SubObjects)
				node.DeepReplacename(strOldName, strNewName);
		}
		
		/// <summary>
		/// 获取对象的全名(当某个模块关闭后，该元素的ID不能直接获得该元素)
		/// 全名中包含项目类型,项目名称，模块名称，和对象的ID
		/// </summary>
		/// <returns></returns>
		public virtual string GetFullName()
		{
			// Without an accessor, only the id is returned. Otherwise four fields are joined by
			// the character with code 7: project type, project name, module name and id.
			// Accessor.Owner is the module and its Owner the project. This is the format
			// GetElementByFullName splits.
			if(this.Accessor == null)
				return this.Id.ToString();
			
			return string.Format("{0}\x0007{1}\x0007{2}\x0007{3}", this.Accessor.Owner.Owner.Type,
																	this.Accessor.Owner.Owner.Name,
																	this.Accessor.Owner.Name,
																	this.Id.ToString() );
		}
		
		/// <summary>
		/// 获取对象名称
		/// </summary>
		/// <param name="strAttach"></param>
		/// <returns></returns>
		protected string GetNameBy(string strAttach)
		{
			// An explicit name is returned without its "/". Otherwise the number is a 1-based
			// ordinal among the preceding siblings of the same type. Example: siblings X, Y, X,
			// where this node is the second X, gives nNum 2 and "prefix 2". A node with no owner
			// throws.
			if(this.Name != null && this.Name.StartsWith("/"))
				return string.Format("{0} {1}", strAttach, this.Name.Substring(1, this.Name.Length - 1));
			
			if(this.Owner == null)
				throw new Exception(string.Format("{0} 的父节点不存在", this.m_id.ToString()));
			
			int nNum = 1;
			for(int i = 0, count = Owner.SubObjects.Count; i < count; i++)
			{
				NodeObject child = Owner.SubObjects[i];
				
				// Siblings are matched by id, not reference; if no id matches, every same-type
				// sibling is counted.
				if(child.Id == this.m_id)
					break;
				
				if(child.Type == this.Type)
					nNum ++;
			}
			
			return string.Format("{0} {1}", strAttach, nNum);

		}
		/// <summary>
		/// 获取对象的导航名称，直接定向该对象的导航名称
		/// </summary>
		/// <returns></returns>
		public virtual string GetNavigationName()
		{
			// The global type is mapped to a display name, and string.Format turns a null mapping
			// into an empty string before GetNameBy adds the ordinal or explicit name.
			string strType = this.GetGlobalType();
			string strName = FrameWork.ClassRelation.ClassRelationManager.Instance.GetNameByType(strType);

			strType = string.Format("{0}", strName);
		
			return this.GetNameBy(strType);
		}

		/// <summary>
		/// Pdmax支持的名称
		/// </summary>
		[Browsable(false)]
		public string PelretecName
		{
			get
			{
				// Uses the same ordinal rule as GetNameBy, but joins the display name and number
				// without a space. A node without an owner gives "" instead of throwing.
				if(this.Name != null && this.Name.StartsWith("/"))
					return this.Name.Substring(1, this.Name.Length - 1);
				
				if(this.Owner == null)
					return "";
				
				int nNum = 1;
				for(int i = 0, count = Owner.SubObjects.Count; i < count; i++)
				{
					NodeObject child = Owner.SubObjects[i];
					
					if(child.Id == this.m_id)
						break;
					
					if(child.Type == this.Type)
						nNum ++;
				}
				
				string strType = this.GetGlobalType();
				string strName = FrameWork.ClassRelation.ClassRelationManager.Instance.GetNameByType(strType);
				
				return string.Format("{0}{1}", strName, nNum);
			}
		}
		/// <summary>
		/// PDMS名称
		/// </summary>
		/// <returns></returns>
		public virtual string GetPdmsName()
		{
			// An explicit name keeps its "/", giving "TYPE /name". Otherwise the result recurses
			// up the owners, e.g. the third X under a node of type Y named /Z gives "X 3 of Y /Z".
			// The recursion stops at the first explicitly named owner or at a root, which
			// contributes "".
			if(this.Name != null && this.Name.StartsWith("/"))
				return string.Format("{0} {1}", this.Type, this.Name);
			
			if(this.Owner == null)
				return "";
			return string.Format("{0} of {1}", this.GetNameBy(this.Type), this.Owner.GetPdmsName());
		}
		
		/// <summary>
		/// 获取Pdmax模式下的名称
		/// </summary>
		/// <returns></returns>
		public virtual string GetDescName()
		{
			// A non-empty name (explicit or not) goes straight to GetNameBy. An unnamed node must
			// have an owner, whose description is prefixed and joined with "的".
			string strType = this.GetGlobalType();
			string strName = FrameWork.ClassRelation.ClassRelationManager.Instance.GetNameByType(strType);
			
			if(this.Name != null && this.Name != "")
				return GetNameBy(strName); 
			
			return string.Format("{0}的{1}", this.Owner.GetDescName(), GetNameBy(strName));
		}

		public override string ToString()
		{
			// Falls back to the id when there is no name, so the text is never null.
			if(this.Name == null || this.Name == "")
				return this.Id.ToString();
			return this.Name;
		}

		#region Static Members
		
		private static PelretecObjectInfoManager PelretecObjectInfoManager
		{
			get
			{
				// The manager is created on first use and shared by all nodes through this static
				// field.
				if(m_pdmsTypeDict == null)
					m_pdmsTypeDict = new PelretecObjectInfoManager();
				
				return m_pdmsTypeDict;
			}
		}

		/// <summary>
		/// This static overload takes a type name, so parameterless GetType() calls in this class
		/// still resolve to object.GetType().
		/// </summary>
		public static Type GetType(string strType)
		{
			return PelretecObjectInfoManager.GetPelretecType(strType);
		}

		/// <summary>
		/// 创建类型为strType的PdmaxObject实例
		/// </summary>
		/// <param name="strType"></param>
		/// <returns></returns>
		public static NodeObject CreateInstance(string strType)
		{
			// Unknown names give null. The name passed in is stored as the instance's Type, except
			// where a subclass overrides Type.
			Type type = GetType(strType);
			if(type != null)
			{
				NodeObject instance = Activator.CreateInstance(type) as NodeObject;
				instance.Type = strType;
				return instance;
			}
			return null;
		}
		
		public static void SavePropertyInfoTable()
		{
			PelretecObjectInfoManager.SavePropertyInfoTable();
		}

		/// <summary>
		/// 依据Pdms脚本中的格式化名字获得节点
		/// </summary>
		/// <param name="aElementFullName"></param>
		/// <returns></returns>
		public static NodeObject GetElementByFullName(string aElementFullName)
		{
			// Splits on the character with code 7, the separator GetFullName writes; null or empty
			// input returns null.
			if (aElementFullName == null || aElementFullName.Length == 0)
				return null;
			
			string[] strParams;
			strParams = aElementFullName.Split((char)7);
			
			if (strParams.Length <= 1)
				strParams = aElementFullName.Split((char)7);
			
			return NodeObject.GetElementByFullName(strParams);
		}

		/// <summary>
		/// 通过格式化名称解析该节点元素
		/// </summary>
		/// <param name="xDataArray"></param>
		/// <returns></returns>
		public static NodeObject GetElementByFullName(string[] xDataArray)
		{
			if (xDataArray == null)
				return null;

			// The parts must be the ProjectType enum name, project id, module id and element id;
			// fewer than four gives null. An element is returned only when its project and module
			// are already open, and any exception, such as an unknown enum name, yields null.
			NodeObject aRealElement = null;
			try
			{
				if (xDataArray.Length < 4)
					return null;
				
				ProjectType ptType = (ProjectType)Enum.Parse(typeof(ProjectType), xDataArray[0]);
				string strProjectId = xDataArray[1];
				string strModuleId = xDataArray[2];
				
				string gid = xDataArray[3];
				Project pProject;
				if (FrameWork.Application.Instance().IsProjectOpened(strProjectId, ptType))
				{
					pProject = FrameWork.Application.Instance().OpenProject(strProjectId, ptType);
					
					if (pProject.IsModuleOpened(strModuleId))
					{
						Module dModule = pProject.OpenModule(strModuleId);
						aRealElement = dModule.Accessor.Get(new ObjectId(gid));
					}
				}
			}
			catch (Exception)
			{
			}
			return aRealElement;
		}
		#endregion

		#region Methods
		/// <summary>
		/// 依据基本规则刷新自身
		/// </summary>
		protected virtual void RefreshSelfByRuler()
		{
			// Each rule is "Property expression". The text before the first space names the
			// property, and the rest, including that space, is parsed by ExpParser in this node's
			// context and assigned. Example: "Height 2*3" sets Height to the parsed value. Bad
			// rules and unknown properties are reported and skipped; read-only properties are
			// skipped silently.
			StdArrayList ruleArray = RuleArray;
			
			if(ruleArray == null || ruleArray.Count == 0)
				return;
			
			int nPos = 0;
			string strLeft;
			string strRight;
			PropertyInfo prop;
			Variant value;
			
			foreach(string strRule in ruleArray)
			{
				strRule.Trim();
				nPos = strRule.IndexOf(" ");
				if(nPos == -1)
				{
					//There is a error rule;
					ErrorManager.Error(this.Id.ToString() + "的规则" + strRule + "不正确");
					continue;
				}
				
				strLeft = strRule.Substring(0, nPos);
				strRight= strRule.Substring(nPos);
				prop = this.GetProperty(strLeft);
				if(prop == null)
				{
					ErrorManager.Error("无法得到" + strLeft + "对应的属性");
					continue;
				}
				if(!prop.CanWrite)
					continue;
				
				try
				{
					// The parsed Variant's Value is passed to the setter as is; a type mismatch or
					// setter failure is caught and reported, and the next rule still runs.
					value = ExpParser.ParseExp(strRight,GetContext());
					object[] setValue = {value.Value};
					prop.GetSetMethod().Invoke(this, setValue);
				}
				catch(Exception ex)
				{
					ErrorManager.Error(ex);
				}
			}
		}
		
		public virtual void RefreshByRuler()
		{
			// The node refreshes itself before its children, so a child's rules see the owner's
			// values already updated.
			this.RefreshSelfByRuler();
			
			foreach(NodeObject node in this.SubObjects)
				node.RefreshByRuler();
		}
		
		/// <summary>
		/// 获取当前元素对象的上下文处理句柄
		/// </summary>
		/// <returns></returns>
		public virtual BaseContextHandleStrategy GetContext()
		{
			// CreateContext is the override hook; the context is bound to this node once and
			// reused for every later call.
			if(this.m_Context == null)
			{
				this.m_Context = this.CreateContext();
				this.m_Context.ContextObject = this;
			}
			return this.m_Context;
		}
		
		protected virtual BaseContextHandleStrategy CreateContext()
		{
			return new BaseContextHandleStrategy();
		}

		/// <summary>
		/// 查询名称为strType的节点(可以为属主节点，子对象节点和属性值)
		/// </summary>
		/// <param name="strType"></param>
		/// <returns></returns>
		public virtual object QueryObjectBy(string strType)
		{
			if(strType == null || strType == "")
				return null;
			
			string strName = strType.ToUpper();
			if(strName == "OWNER")
				return this.Owner;
			
			if(strName == this.Type)
				return this;
			
			//从工作区对象进行匹配一律转换为WORL
			if(strName == "/*")
				strName = "WORL";
			
			//沿着Owner的方向查找节点
			NodeObject node = this;
			while(node != null)
			{
				if(strName.StartsWith(node.Type))
					return node;
				
				node = node.Owner;
			}
			
			//从子节点中查找
			foreach(NodeObject child in SubObjects)
			{
				if(strName.StartsWith(child.Type))
					return child;
			}
			
			//从其他属性中查找
			return this.QueryProperty(strType);
		}
		
		public object QueryProperty(string strProp)
		{
			// A property whose value is an ObjectId is resolved to the element through the project
			// (Accessor.Owner.Owner); otherwise the raw value is returned. If no property exists,
			// the UserDefined dictionary is tried by exact key, and null means neither matched.
			PropertyInfo propInfo = this.GetProperty(strProp);
			if(propInfo != null)
			{
				object value = propInfo.GetValue(this, null);
				if(value is ObjectId)
				{
					return this.Accessor.Owner.Owner.Get(value as ObjectId);
				}
				return value;
			}
			
			if(this.UserDefined.ContainsKey(strProp))
				return this.UserDefined[strProp];
			
			return null;
		}
		
		/// <summary>
		/// 通过局部名称获取对象节点
		/// </summary>
		/// <param name="strLocalName"></param>
		/// <returns></returns>
		public virtual NodeObject QueryObjectByLocalName(string strLocalName)
		{
			// 使用LocalName不会再次的递归最近的元素patch节点，因为LocalName的作用域是当前的Owner的范围内
			foreach(NodeObject node in SubObjects)
			{
				//DPSE节点需要在其子节点中继续查找
				if(node.Type == "DPSE")
				{
					// DPSE children are looked through: their subtree is searched recursively, and
					// a miss moves on to the next sibling without testing the DPSE node itself.
					NodeObject aDesPatch = node.QueryObjectByLocalName(strLocalName);
					
					if(aDesPatch != null)
						return aDesPatch;
					continue;
				}
				
				if(node is FrameWork.ILocalNameObject)
				{
					// Local names compare case-insensitively, and only children implementing
					// ILocalNameObject can match.
					string strLName = (node as FrameWork.ILocalNameObject).Lname;
					if(strLName != null && strLocalName.ToUpper() == strLName.ToUpper())
						return node;
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// 获取指定属性名称对应的属性对象
		/// </summary>
		/// <param name="strPropName"></param>
		/// <returns></returns>
		public virtual PropertyInfo GetProperty(string strPropName)
		{
			// The first lookup is a case-insensitive public instance property. On a miss,
			// TypeDirectory.GetPelretecPropName(type, name) from PdmsDars.dll in the application
			// folder translates the name, and the lookup is retried. The MethodInfo is cached
			// statically, so the assembly loads only on the first miss. A null translation gives
			// null.
			PropertyInfo nodeProperty = this.GetType().GetProperty(strPropName,
			                                                       BindingFlags.Public |
			                                                       BindingFlags.Instance |
			                                                       BindingFlags.IgnoreCase);
			if(nodeProperty == null)
			{
				if(NodeObject.m_PropTypeMethod == null)
				{
					Assembly asmb = null;
					asmb = System.Reflection.Assembly.LoadFrom(FrameWork.Application.Instance().ApplicatinPath + "\\PdmsDars.dll");
					Type type = asmb.GetType("Pelretec.PdmsDars.TypeDirectory");
					NodeObject.m_PropTypeMethod = type.GetMethod("GetPelretecPropName");
				}
				
				object[] obj = {this.Type, strPropName};
				strPropName = NodeObject.m_PropTypeMethod.Invoke(null, obj) as string;
				if(strPropName != null)
					nodeProperty = this.GetType().GetProperty(strPropName, 
					                                          BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			}
			
			return nodeProperty;
		}
		
		#endregion

		#region Properties
		
		/// <summary>
		/// Starts empty, so RefreshSelfByRuler does nothing until rules are added.
		/// </summary>
		protected StdArrayList m_ruleArray = new StdArrayList();
			
		[Description("")]
		[Browsable(true)]
		[DisplayName("规则列表")]
		[Category("基本属性")]
		public virtual StdArrayList RuleArray
		{
			set 
			{ 
				m_ruleArray = value; 
			}
			get
			{
				return m_ruleArray; 
			}
		}

		/// <summary>
		/// 该对象的仿真数量
		/// </summary>
		[Browsable(false)]
		public virtual double Quantity
		{
			get
			{
				// Fixed at 1 here; subclasses may override.
				return 1d;
			}
		}
		
		/// <summary>
		/// 获取该元素的个数
		/// </summary>
		[Browsable(false)]
		public virtual int Count
		{
			get
			{
				// Fixed at 1 here; subclasses may override.
				return 1;
			}
		}

		/// <summary>
		/// 当前节点的子节点内容
		/// </summary>
		[Browsable(false)]
		public virtual StdSubList SubObjects
		{
			internal set
			{
				this.m_SubObjects = value;
			}

			get
			{
				// An empty list is created on first read. For a proxy node, the flag is cleared
				// before loading, because AddSubWithListKey reads SubObjects again and would
				// otherwise reload. Children are fetched from the accessor only when m_bLock is
				// true; otherwise proxy mode simply ends with the list as it is.
				if(this.m_SubObjects == null)
					this.m_SubObjects = new StdSubList();
					
				if(!this.m_isProxy)
					return this.m_SubObjects;
				
				this.m_isProxy = false;
				if(m_bLock)
				{
					foreach(NodeObject item in Accessor.GetSubObjects(this))
						AddSubWithListKey(item);
				}
				
				return this.m_SubObjects;
			}
		}
		
		/// <summary>
		/// PDMS对象的属主类型名称
		/// </summary>
		[Browsable(false)]
		[Category("基本属性")]
		[DisplayName("父节点名称")]
		public virtual NodeObject Owner
		{
			set
			{
				// Both the id and the reference are stored, and null clears both. The getter
				// prefers the reference, then resolves the id through this node's own m_Accessor
				// (not an inherited one), and otherwise returns null.
				if(value != null)
					this.m_ownerId = value.Id;
				else
					this.m_ownerId = null;
				this.m_owner = value;
			}
			get
			{
				if(this.m_owner != null)
					return this.m_owner;
				
				if( this.m_ownerId != null && this.m_Accessor != null)
					return this.m_Accessor.Get(this.m_ownerId);
				
				return null;
			}
		}
		
		/// <summary>
		/// 设置是否按照代理模式进行操作
		/// </summary>
		/// <param name="proxy"></param>
		public virtual void SetProxy(bool proxy)
		{
			// Setting true makes the next SubObjects read attempt to load children, as long as
			// Lock is also true.
			m_isProxy = proxy;
		}
		
		/// <summary>
		/// 查询该元素是否按照代理标记模式进行
		/// </summary>
		/// <returns></returns>
		public virtual bool IsProxy()
		{
			return m_isProxy;
		}
		
		/// <summary>
		/// 该节点下的子节点读取被锁定的状态
		/// </summary>
		[Browsable(false)]
		public virtual bool Lock
		{
			set
			{
				m_bLock = value;
			}
			get
			{
				// For a non-proxy node, the stored value is overwritten with whether any children
				// exist. Only in proxy mode does a set value survive, and that value decides
				// whether the lazy load happens.
				if(!m_isProxy)
					m_bLock = SubObjects.Count > 0;
				
				return m_bLock;
			}
		}
		#endregion
		
		#region Clone Members

		/// <summary>
		/// 复制其他PDMS对象的属性到本对象，
		/// 仅复制该对象的属性信息,
 		/// 但不复制任何子对象
		/// </summary>
		public virtual void CopyPropertiesFrom(NodeObject srcObj)
		{
			// Public properties of the source type with a public getter and setter are copied.
			// Skipped are NoCopy-marked properties, indexers, StdSubList and NodeObject-typed
			// values. Other reference values except strings and PersistAccessor are replaced by
			// their reflected Clone() result, and value types, strings and the accessor are
			// shared. This node must be an instance of the type declaring each property.
			foreach(PropertyInfo propInfo in srcObj.GetType().GetProperties())
			{
				if(propInfo.GetGetMethod() == null || propInfo.GetSetMethod() == null)
					continue;
				
				// 忽略列表中的属性，这些元素需要单独的处理
				if(propInfo.GetCustomAttributes(typeof(NoCopyAttribute), true).Length > 0)
					continue;
				
				// 排除掉带参数的属性
				if(propInfo.GetGetMethod().GetParameters().Length > 1)
					continue;

				if(propInfo.GetSetMethod().GetParameters().Length > 1)
					continue;

				// 忽略StdSubList类型的参数				
				if(propInfo.PropertyType == typeof(StdSubList))
					continue;
				
				// 忽略 NodeObject 类型的参数				
				if(typeof(NodeObject).IsAssignableFrom(propInfo.PropertyType))
					continue;

				object value = null;
				value = propInfo.GetValue(srcObj, null);
				
				// 对值类型不进行克隆，而且对于PersistAccessor,string 不能进行克隆
				if(value != null && !(value is ValueType) && !(value is string) && !(value is PersistAccessor))
				{
					MethodInfo cloneMethod = value.GetType().GetMethod("Clone");
					value = cloneMethod.Invoke(value, null);
				}
				
				propInfo.SetValue(this, value, null);
			}
			
			// 拷贝代理模式开关
			m_isProxy = srcObj.m_isProxy;
		}
		
		/// <summary>
		/// 浅度拷贝其他PDMS对象到本对象中，
		/// 仅共享该对象的属性信息和子对象，但不复制任何子对象
		/// </summary>
		public virtual void CopyFrom(NodeObject srcObj)
		{
			// 克隆当前对象的属性信息
			Owner				= srcObj.Owner;
			// The owner is shared while the child list is replaced by StdSubList.Clone(); reading
			// the source's SubObjects may trigger its lazy load.
			SubObjects 			= srcObj.SubObjects.Clone();
			
			CopyPropertiesFrom(srcObj);
		}
		
		/// <summary>
		/// 深度克隆其他PDMS对象中的信息到本对象中，
		/// 既复制该对象和所有子对象的属性信息
		/// </summary>
		public virtual void DeepCopyFrom(NodeObject srcObj)
		{
			// Children are paired by index, so this node must not have more children than the
			// source.
			CopyPropertiesFrom(srcObj);
			for(int i = 0; i < SubObjects.Count; ++i)
				SubObjects[i].DeepCopyFrom(srcObj.SubObjects[i]);
		}
		
		/// <summary>
		/// 浅克隆,仅复制基本属性，不复制子对象
		/// </summary>
		/// <returns></returns>
		public virtual object Clone()
		{
			// Needs a public parameterless constructor on the runtime type; children are handled
			// only through CopyFrom's list clone.
			NodeObject newInstance = Activator.CreateInstance(this.GetType()) as NodeObject;
			newInstance.CopyFrom(this);
			return newInstance;
		}
		
		/// <summary>
		/// 深克隆当前对象到一个新的PDMS对象上,复制所有的节点内容
		/// </summary>
		/// <returns></returns>
		public virtual NodeObject DeepClone()
		{
			NodeObject node = Clone() as NodeObject;
			// The cloned list is replaced by a deep clone built for the new node, so the copy's
			// subtree is separate from the source's list.
			node.SubObjects = node.SubObjects.DeepClone(node);
			return node;
		}
		#endregion

		#region Comparation

		/// <summary>
		/// 当前节点的左侧临边节点(在ListKey上）
		/// </summary>
		[Browsable(false)]
		public NodeObject Before 
		{
			get
			{
				// This node is found among the owner's children by id or reference, and the
				// previous one is returned. The result is null when there is no owner, the node is
				// first or it is not found; list order follows ListKey when children are added
				// through this class.
				if(Owner == null)
					return null;
				
				NodeObject owner = Owner;
				ObjectId mId = Id;
				for(int i = 0; i < owner.SubObjects.Count; ++i)
				{
					NodeObject node = owner.SubObjects[i];
					if (node.Id == mId || node == this)
					{
						if(i == 0)
							return null;
						
						return owner.SubObjects[i - 1];
					}
				}
				
				return null;
			}
		}
		
		/// <summary>
		/// 当前节点的右侧临边节点（在ListKey上）
		/// </summary>
		[Browsable(false)]
		public NodeObject After 
		{
			get
			{
				// Mirror of Before: returns the next sibling, or null when there is no owner, the
				// node is last or it is not found.
				if(Owner == null)
					return null;
				
				ObjectId mId = Id;
				NodeObject owner = Owner;
				for(int i = 0; i < owner.SubObjects.Count; ++i)
				{
					NodeObject node = owner.SubObjects[i];
					if (node.Id == mId || node == this)
					{
						if(i == owner.SubObjects.Count - 1)
							return null;
						
						return owner.SubObjects[i + 1];
					}
				}
				
				return null;
			}
		}
		
		#endregion
		
		#region SubObjects Operations

		/// <summary>
		/// 将一个节点对象添加到本节点中
		/// </summary>
		/// <param name="node"></param>
		public virtual void AddSub(NodeObject node)
		{
			// Owner and accessor are set before the node is appended. The key is one more than the
			// previous last child's, and a first child gets 1; e.g. existing keys 1 and 2.5 give
			// 3.5.
			node.Owner = this;
			node.Accessor = this.Accessor;
			
			this.SubObjects.m_list.Add(node);
			node.ListKey = 1d;
			if(this.SubObjects.Count > 1)
				node.ListKey += this.SubObjects[this.SubObjects.Count - 2].ListKey;
		}

		/// <summary>
		/// 将一个节点插入到指定的位置上
		/// </summary>
		/// <param name="node"></param>
		/// <param name="index"></param>
		public virtual void Insert(NodeObject node, int index)
		{
			// The key is the midpoint of the neighbours' keys; at index 0 the lower bound is 0,
			// and at the end the key becomes key1 + 1. Example: neighbours 1 and 2 give 1.5. Once
			// the gap to the lower key falls below 1e-8, all children are renumbered 1..n in list
			// order.
			node.Owner = this;
			node.Accessor = this.Accessor;
			this.SubObjects.m_list.Insert(index, node);
			
			double key1 = index == 0 ? 0 : this.SubObjects[index - 1].ListKey;
			double key2 = index < this.SubObjects.Count - 1 ? this.SubObjects[index + 1].ListKey : key1 + 2;
			
			// 设置新添加的节点的排序键值						
			node.ListKey = (key1 + key2) / 2;
			
			// 如果key1和key2的重复值已经过大，需要对ListKey进行重新的设置
			if(node.ListKey - key1 < 0.00000001)
				for(int i = 0; i < this.SubObjects.Count; i++)
					this.SubObjects[i].ListKey = i + 1;
		}

		/// <summary>
		/// 移除本节点的子节点对象
		/// </summary>
		/// <param name="node"></param>
		/// <returns></returns>
		public virtual bool Remove(NodeObject node)
		{
			// The removed node keeps its Owner and Accessor values.
			return this.SubObjects.m_list.Remove(node);
		}
		
		/// <summary>
		/// 从该节点对象的子节点中移除指定位置上的节点
		/// </summary>
		/// <param name="index"></param>
		public virtual void RemoveAt(int index)
		{
			this.SubObjects.m_list.RemoveAt(index);
		}

		public virtual void Clear()
		{
			// Drops the whole list; the next SubObjects read creates an empty one, or loads from
			// the accessor if the node is still a proxy and locked.
			m_SubObjects = null;
		}
		
		/// <summary>
		/// 该节点是基于排序ListKey添加的
		/// </summary>
		/// <param name="item"></param>
		internal virtual void AddSubWithListKey(NodeObject item)
		{
			// The item goes before the first child whose key is greater or equal, keeping the list
			// ascending; e.g. keys 1, 3 and an item with key 2 give index 1. Equal keys are placed
			// before existing ones.
			item.Owner = this;
			item.Accessor = this.Accessor;
			int i = 0;
			for(; i < this.SubObjects.m_list.Count; ++i)
				if(item.ListKey <= this.SubObjects[i].ListKey)
					break;
			
			this.SubObjects.m_list.Insert(i, item);
		}
		
		#endregion

		#region User Member
		
		private PersistDictionary m_UserDefined = new PersistDictionary();
		
		[Category("基本属性")]
		[Description("自定义属性,用户扩展对象中不存在的数据值")]
		[DisplayName("自定义属性")]
		public PersistDictionary UserDefined
		{
			set { m_UserDefined = value; }
			get 
			{
				// A null assignment is replaced by an empty dictionary on the next read, so
				// callers never see null.
				if (m_UserDefined == null)
					m_UserDefined = new PersistDictionary();
				
				return m_UserDefined;
			}
		}
		#endregion
	}
}
