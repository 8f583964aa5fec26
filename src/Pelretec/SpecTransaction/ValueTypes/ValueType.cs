/*
 * ReferrenceType wraps a NodeObject reference held in a grid cell. Two wrappers are equal by the
 * FullId of their ids, and a wrapper's text is the node's name, its id, or "(空)".
 * ReferrenceTypeConverter converts a wrapper to string, ObjectId or NodeObject but never from
 * anything. As an ITypePraser, it checks typed text: a "/" name or an "=db/sid" id must resolve in
 * the current project and match the property's ReferenceType attributes. The edit service then
 * builds the cell value from the resolved node. The explicit interface members only forward to the
 * protected V* methods, so subclasses change behaviour by overriding those.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.SpecTransaction.EditService;
using Pelretec.SpecTransaction.UI;

namespace Pelretec.SpecTransaction.ValueTypes
{
	[ValueTypeDescriptionAttribute("节点引用")]
	public class ReferrenceType
	{
		/// <summary>
		/// Display text for an empty reference; VIsInputValid and VParsingFrom also accept it as
		/// input meaning "clear".
		/// </summary>
		public static readonly string NULL = "(空)";

		NodeObject m_theRefObj;
		public NodeObject Value
		{
			get { return m_theRefObj; }
			set { m_theRefObj = value; }
		}
	
		public ReferrenceType(NodeObject obj)
		{                  
			this.Value = obj;
		}

		/// <summary>
		/// A null wrapper or a wrapper holding no node converts to a null ObjectId.
		/// </summary>
		public static implicit operator ObjectId(ReferrenceType o)
		{
			if (o == null || o.Value == null) return null;
			return o.Value.Id;
		}

		/// <summary>
		/// Wrappers are equal when both are empty or both ids have the same FullId. Any other
		/// object falls to object.Equals, which is false here because obj cannot be this instance.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is ReferrenceType)
			{
				ReferrenceType rt = (ReferrenceType)obj;
				if (this.Value == null && rt.Value == null)
				{
					return true;
				}
				else if (this.Value == null || rt.Value == null)
				{
					return false;
				}
				else
				{
					return this.Value.Id.FullId == rt.Value.Id.FullId;
				}
			}
			else
			{
				return base.Equals(obj);
			}
		}

		public override int GetHashCode()
		{
			if (Value == null)
			{
				return 0;
			}
			return Value.Id.GetHashCode();
		}

		/// <summary>
		/// A node without an Accessor also shows as "(空)"; a null or empty name falls back to the
		/// id text.
		/// </summary>
		public override string ToString()
		{
			if (Value == null || Value.Accessor == null)
			{
				return NULL;
			}
			if (Value.Name != null && Value.Name != string.Empty)
			{
				return Value.Name;
			}
			else
			{
				return Value.Id.ToString();
			}
		}
	}

	public class ReferrenceTypeConverter : TypeConverter, ITypePraser
	{
		#region TypeConverter 成员

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// Conversion from text goes through the ITypePraser members, not through
			// TypeConverter.
			return false;
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(string) ||
				destinationType == typeof(ObjectId) ||
				destinationType == typeof(NodeObject)
				)
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			ReferrenceType rValue = value as ReferrenceType;
			if (destinationType == typeof(string))
			{
				// A null wrapper gives null here, while a wrapper holding no node gives "(空)" from
				// ToString.
				if (rValue == null) return null;
				return rValue.ToString();
			}
			else if (destinationType == typeof(ObjectId))
			{
				if (rValue == null || rValue.Value == null) return null;
				return rValue.Value.Id;
			}
			else if (destinationType == typeof(NodeObject))
			{
				if (rValue == null) return null;
				return rValue.Value;
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}

		#endregion


		#region ITypePraser 成员

		Type ITypePraser.DimType()
		{
			return this.VDimType();
		}

		bool ITypePraser.IsInputValid(object obj, DataGridViewCell cell, out string strMessage)
		{
			return this.VIsInputValid(obj, cell, out strMessage);
		}

		object ITypePraser.ParsingFrom(object obj, DataGridViewCell cell)
		{
			return this.VParsingFrom(obj, cell);
		}

		object ITypePraser.FormattingTo(object obj, DataGridViewCell cell)
		{
			return this.VFormattingTo(obj, cell);
		}
		#endregion

		//用于ParsingFrom检测cell.Value是否为LastValue
		public static readonly string LAST_REF = "last";

		protected virtual Type VDimType()
		{
			return typeof(ReferrenceType);
		}

		protected virtual bool VIsInputValid(object obj, DataGridViewCell cell, out string strMessage)
		{
			// Null, empty, "(空)" and "last" (in any case) pass without a lookup. Any other text
			// must have name or id syntax, resolve in the current project, and pass CheckNodeType.
			strMessage = null;
			string strInput = obj as string;

			if (strInput == null || strInput == string.Empty
				|| strInput == ReferrenceType.NULL
				|| strInput.ToLower() == LAST_REF	//兼容参照类型的引用
				)
			{
				//需要预留几种不同类型的输入
				return true;
			}

			//字符串合法检验
			bool bValidName = this.IsValidName(strInput) || this.IsValidId(strInput);
			if (!bValidName)
			{
				strMessage = "输入不合法，\n需要输入节点的名称(以'/'开始的字符串，例如\"/FEFEDDF-SDTE\")，\n或节点的ID(以'='开始的字符串，例如\"=15192/168\")";
				return false;
			}

			//试图从字符串转换为引用节点
			NodeObject theRefNodeObj = TryGetNodeObjectFromInput(strInput);
			if (theRefNodeObj == null)
			{
				strMessage = string.Format("输入不合法，\n{0}工程不存在名称或ID为 \"{1}\"的节点！",
					ApplicationService.ConfigService.CurrentProject.Name, strInput);
				return false;
			}

			return this.CheckNodeType(theRefNodeObj, cell, out strMessage);
		}

		protected virtual object VParsingFrom(object obj, DataGridViewCell cell)
		{
			string strInput = obj as string;
			string strPropertyName = this.GetPropertyName(cell);

			ControlDataGridViewEx theGridView = cell.DataGridView as ControlDataGridViewEx;
			//特殊处理：strInput为空是清除设置

			if (strInput == null || strInput == string.Empty || strInput == ReferrenceType.NULL)
			{
				// Null, empty or "(空)" input clears the cell by building a reference to no node.
				return theGridView.EditService.CreateRefValueForCell(strPropertyName, null);
			}
			else if (strInput.ToLower() == LAST_REF)
			{
				//兼容参照属性的引用，PUTY.lime 的Matref，这个类型的引用，用户无法直接编辑，指定必须通过setExl解决

				TagOfCell tag = cell.Tag as TagOfCell;

				// "last" keeps the reference already stored in the cell's tag, so the cell's Tag
				// must be a TagOfCell.
				return tag.Value;
			}

			//其他情况下需要验证
			NodeObject theRefNodeObj = this.TryGetNodeObjectFromInput(strInput);

			// Text that resolves to no node is passed on as null, the same as clearing.
			return theGridView.EditService.CreateRefValueForCell(strPropertyName, theRefNodeObj);
		}

		protected virtual object VFormattingTo(object obj, DataGridViewCell cell)
		{
			/*----打出统一名称的引用类型----*/
			if (obj == null) return string.Empty;
			return obj.ToString();
		}

		#region ReferrenceTypeConverter 方法
		bool IsValidName(string strInput)
		{
			// A lone "/" is rejected.
			return strInput != null
				&& strInput.StartsWith("/")
				&& strInput.Length > 1;
		}

		bool IsValidId(string strInput)
		{
			if (strInput == null || ! strInput.StartsWith("="))
			{
				return false;
			}

			// "=15192/168" splits into "", "15192" and "168": three parts, both numeric, so valid.
			// A backslash also separates, and "=1/2/3" gives four parts and fails.
			string[] strRef = strInput.Split(new char[]{'=','/','\\'});

			if (strRef.Length != 3)
			{
				return false;
			}

			string strDB = strRef[1];
			string strSID = strRef[2];

			if (strDB.Length < 1 || strSID.Length < 1)
			{
				return false;
			}

			int nNum;
			return int.TryParse(strDB, out nNum) && int.TryParse(strSID, out nNum);
		}

		string GetPropertyName(DataGridViewCell cell)
		{
			string strPropertyName = cell.OwningColumn.DataPropertyName;

			// Blank DataPropertyName falls back to the string in the column tag's Tag.
			if (strPropertyName == null || strPropertyName.Trim() == string.Empty)
			{
				TagOfColumn tagOfColumn = cell.OwningColumn.Tag as TagOfColumn;
				strPropertyName = tagOfColumn.Tag as string;
			}

			return strPropertyName;
		}

		NodeObject TryGetNodeObjectFromInput(string strInput)
		{
			NodeObject theRefNodeObj = null;
			FrameWork.Project currentProject = ApplicationService.ConfigService.CurrentProject;
			// Id syntax is looked up as an ObjectId; anything else is looked up by name.
			if (this.IsValidId(strInput))
			{
				ObjectId objId = new ObjectId(strInput);
				theRefNodeObj = currentProject.Get(objId);
			}
			else
			{
				theRefNodeObj = currentProject.Get(strInput);
			}

			return theRefNodeObj;
		}

		bool CheckNodeType(NodeObject obj, DataGridViewCell cell, out string strMessage)
		{
			strMessage = null;

			//取得类型赋值操作
			ControlDataGridViewEx theGridView = cell.DataGridView as ControlDataGridViewEx;
			Type type = theGridView.EditService.ObjType;
			string strPropertyName = GetPropertyName(cell);

			// The property is looked up by name on the edit service's ObjType. One matching
			// ReferenceType attribute is enough, and a property with none accepts any node type.
			System.Reflection.PropertyInfo pi = type.GetProperty(strPropertyName);
			object[] attr = pi.GetCustomAttributes(typeof(Pelretec.PropertyEditor.Attributes.ReferenceType), false);
			if (attr != null && attr.Length > 0)
			{
				string nodeTypeString = null;
				foreach (object atr in attr)
				{
					Pelretec.PropertyEditor.Attributes.ReferenceType rtAtr = atr as Pelretec.PropertyEditor.Attributes.ReferenceType;
					//是否满足类型
					if (rtAtr.NodeType == obj.Type)
					{
						//满足一个即可
						return true;
					}
					else
					{
						// The allowed types are collected for the message, joined with "、".
						nodeTypeString = 
							nodeTypeString == null ? rtAtr.NodeType : nodeTypeString + "、" + rtAtr.NodeType;
					}
				}

				strMessage = string.Format("节点类型不匹配，\n需要\"{0}\"类型的节点，节点\"{1}(ID{2})\"的类型是'{3}'", nodeTypeString, obj.Name, obj.Id, obj.Type);
				return false;
			}

			return true;
		}
		#endregion
	}
}
