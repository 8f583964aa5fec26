/*
 * Builds one editing panel per primitive type: each editable property gets a label, a text box and
 * a read-only result box, and values move between these controls and a primitive object.
 * GmPrimitiveUpdater.GetUpdater creates one updater per type and keeps it. The updater's
 * constructor makes a DataBanding for each public read-write property the type itself declares,
 * skipping any property named Type or carrying a Browsable attribute. InitializeUI places those
 * controls in a container. UpdateData either pushes property values into the text boxes or parses
 * the text back through each property's TypeConverter. While the user edits, each banding
 * evaluates its text against HostCategoryInfo's temporary component as an expression, a point or a
 * point list, and shows the result. Return, Tab and the arrow keys move focus around the bandings
 * in a cycle. All updaters share one static description box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain.Factory;
using Pelretec.Catalogue.CatalogueDomain.GM;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using RalriNo;
using Pelretec.SpecTransaction.EditService;
using Factory = Pelretec.Catalogue.CatalogueDomain.Factory.GeometryFactory;


namespace Pelretec.SpecTransaction.UI
{
	/// <summary>
	/// Binds one property of a primitive type to three controls: a Label, an editable TextBox, and
	/// a read-only TB_Value that shows the evaluated result.
	/// </summary>
	internal sealed class DataBanding
	{
		/// <summary>
		/// GmPrimitiveUpdater.UpdateData assigns this before each transfer. While it is null,
		/// evaluation is skipped and TB_Value is left untouched.
		/// </summary>
		public CateEditorInfo HostCategoryInfo;

		// 属性的提示信息；
		private string ToolTip;
		// 所属的更新器；
		private GmPrimitiveUpdater Updater;
		// 属性的类型转换器；
		private TypeConverter Converter;
		// 绑定的对象类型；
		private Type ObjectType;
		// 绑定的属性；
		private PropertyInfo Property;
		// 显示属性名称的标签；
		public Label Label;
		// 显示属性描述信息的文本框；
		public TextBox InfoLabel;
		// 编辑的文本框；
		public TextBox TextBox;
		// 显示求值结果的文本框；
		public TextBox TB_Value;

		#region Constructors

		/// <summary>
		/// 构造器；
		/// </summary>
		/// <param name="updater">所属的更新器；</param>
		/// <param name="objectType">类型不能为空；</param>
		/// <param name="property">属性描述，不能为空；</param>
		/// <param name="label">显示属性名称的标签，不能为空；</param>
		/// <param name="textBox">编辑的文本框，不能为空；</param> 
		public DataBanding(
			GmPrimitiveUpdater updater, Type objectType, PropertyInfo property, Label label, TextBox textBox)
		{
			Updater = updater;
			ObjectType = objectType;
			
			Property = property;
			Label = label;
			TextBox = textBox;
			// The banding creates and owns TB_Value itself. InitializeUI positions it.
			TB_Value = new TextBox();
			TB_Value.ReadOnly = true;
			
			// Initialize reads Property and writes to Label and TextBox, so it must run after
			// those fields are assigned.
			Initialize();
		}
		#endregion
		
		#region Public methods

		/// <summary>
		/// 提供数据在此绑定的类中与文本框之间的传输；
		/// </summary>
		/// <param name="obj">需传输的对象，不能为null，且须匹配此类指定的类型；</param>
		/// <param name="bToUI">若为真则由DataBanding到UI，否则由UI传到DataBanding；</param>
		public void UpdateData(object obj, bool bToUI)
		{
			if(bToUI)
			{
				// 由绑定类传数据到界面；
				// 获取到属性的值；
				object value = Property.GetValue(obj, null);
				// The value is turned into text by the banding's converter. The converter chosen
				// in Initialize is used in both directions, so the text should convert back to the
				// same value.
				TextBox.Text = Converter.ConvertTo(value, typeof(string)) as string;
				
				// 创建ToolTip的内容；
				CreateToolTip();
			}
			else
			{
				// 由界面传数据到绑定类；
				string text = TextBox.Text;
				// A conversion failure is not caught here. The property keeps its old value, and
				// the exception reaches the caller; in GmPrimitiveUpdater.UpdateData that stops
				// the loop, after earlier bandings have already been written.
				Property.SetValue(obj, Converter.ConvertFrom(text), null);
			}
			// The validation handler is called directly, with no event args, so TB_Value is
			// recomputed after a transfer in either direction.
			TextBox_Validating(TextBox, null);
		}

		/// <summary>
		/// 判断此属性对应的文本框所表示的内容是否与原来的值有差异；
		/// </summary>
		/// <param name="gm">相应的基本形对象；</param>
		/// <returns>若表示的内容已被印记则返回真，反之则返回假；</returns>
		public bool IsModified(GTPrimitive gm)
		{
			object storedValue = Property.GetValue(gm, null);
			// Text that the converter cannot parse throws out of this method to the caller.
			object enteredValue = Converter.ConvertFrom(TextBox.Text);
			if(storedValue is string)
			{
				string v1 = (string)storedValue;
				string v2 = (string)enteredValue;
				return v1 != v2;
			}
			
			if(storedValue is Double)
			{
				Double v1 = (Double)storedValue;
				Double v2 = (Double)enteredValue;
				return v1 != v2;
			}
			
			if(storedValue is int)
			{
				int v1 = (int)storedValue;
				int v2 = (int)enteredValue;
				return v1 != v2;
			}
			
			if(storedValue is bool)
			{
				bool v1 = (bool)storedValue;
				bool v2 = (bool)enteredValue;
				return v1 != v2;
			}
			
			// For types other than the four above, the two objects are compared by reference.
			// Distinct instances count as modified even when they hold equal values.
			return storedValue != enteredValue;
		}
		#endregion
	
		#region Private methods

		/// <summary>
		/// 初始化；
		/// </summary>
		private void Initialize()
		{
			// 获取属性标记类，这里获取的是TypeConvert属性；
			object[] attributes = Property.GetCustomAttributes(typeof(TypeConverterAttribute), true);
			
			if(attributes != null && attributes.Length > 0)
			{
				TypeConverterAttribute tca = (TypeConverterAttribute)attributes[0];
				// Type.GetType returns null when the converter type name cannot be resolved.
				// Converter then stays null, because the else branch is not taken.
				Type converterType = Type.GetType(tca.ConverterTypeName);
				
				// 尝试创建类型转换器实例；
				if(converterType != null)
				{
					// The as cast leaves Converter null if the created instance is not a
					// TypeConverter.
					Converter = TypeDescriptor.CreateInstance(null, converterType, null, null) as TypeConverter;
				}
			}
			else
			{
				// 没有标识，则为属性获取一个默认的类型转换器；
				Converter = TypeDescriptor.GetConverter(Property.PropertyType);
			}

			// 初始化标签名称；
			// 读取属性标签类，这里是获取DisplayName属性，用来显示；
			string strDisplayName = Property.Name;
			// A DisplayName attribute overrides the property name as the label text.
			attributes = Property.GetCustomAttributes(typeof(DisplayNameAttribute), true);
			if(attributes != null && attributes.Length > 0)
			{
				// 后来修改了配置文件，将DisplayName改为中文名称；
				strDisplayName = ((DisplayNameAttribute)attributes[0]).DisplayName;
			}
			Label.Text = strDisplayName;
			
			// 设置数据绑定类的编辑控件事件响应方法；
			
			// 获取焦点时，在固定区域显示对话框的属性描述；
			TextBox.GotFocus += new EventHandler(TextBox_GotFocus);

			// 设置上下键官栅栏关系；
			TextBox.KeyDown += new KeyEventHandler(TextBox_KeyDown);

			// 响应校验事件，用于立即解析，并对编辑框中的表达式进行求解；
			TextBox.Validating += new System.ComponentModel.CancelEventHandler(TextBox_Validating);
		}

		
		#region Validating & Parse

		/// <summary>
		/// The boolean result is ignored and the event is never cancelled, so focus is never held
		/// on a text box.
		/// </summary>
		private void TextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			OnParameterDefinitionChanged();
		}
		
		/// <summary>
		/// 当表达式中的字符改变时激活的事件；
		/// </summary>
		private bool OnParameterDefinitionChanged()
		{
			// Evaluation needs both the host and its temporary component, because they supply the
			// context and the port set.
			if(HostCategoryInfo == null)
			{
				return true;
			}
			
			if(HostCategoryInfo.TempCatalogueComponent == null)
			{
				return true;
			}
			
			try
			{
				// The text is tried in a fixed order: first as an expression, then as a single
				// point, then as a point list. Each later form is reached only when the one before
				// it fails.
				try
				{
					Variant variant = ExpParser.ParseExp(TextBox.Text,
                                                         HostCategoryInfo.TempCatalogueComponent.GetContext());
					TB_Value.Text = variant.ToString();
				}
				catch(Exception)
				{
					// 不是一个表达式，可能是一个点或points
					GmPPoint gmPPoint = Factory.CreatePPoint(TextBox.Text,
					                                         HostCategoryInfo.TempPortSet,
                                                             HostCategoryInfo.TempCatalogueComponent.GetContext());
					if(gmPPoint != null)
					{
						TB_Value.Text = gmPPoint.Axis.ToString();
					}
					else
					{
						IList<GePoint3d> pointList = Factory.CreatePointList(TextBox.Text,
						                                                     HostCategoryInfo.TempPortSet,
                                                                             HostCategoryInfo.TempCatalogueComponent.GetContext());
						
						string text = string.Empty;
						if(pointList != null && pointList.Count > 0)
						{
							foreach(GePoint3d point in pointList)
							{
								// Each point is wrapped in parentheses and the results are joined.
								// Two points give "(p1)(p2)". An empty or null list gives an empty
								// box.
								text += "(" + point.ToString() + ")";
							}
						}
						TB_Value.Text = text;
					}
				}
			}
			catch(Exception)
			{
				// If the point fallbacks fail too, the result box is cleared and false is
				// returned.
				TB_Value.Text = null;
				return false;
			}
			
			return true;
		}
		
		#endregion
		
		/// <summary>
		/// 创建标签及ToolTip内容；
		/// </summary>
		private void CreateToolTip()
		{
			// This runs only when data is pushed to the UI. "修改之前" therefore records the text just
			// written, which is the value stored before editing. The lines after it give the type
			// name and any Description attribute.
			StringBuilder strBuilder = new StringBuilder();
			strBuilder.AppendLine(Label.Text);
			strBuilder.AppendFormat("修改之前: {0}",TextBox.Text).AppendLine();
			strBuilder.AppendFormat("数据类型: {0}", Property.PropertyType.Name).AppendLine();
			
			// 在此获取描述信息，在备注中写；
			strBuilder.Append("描述信息: ");
			
			// 获得属性上描述信息；
			object[] attributes = Property.GetCustomAttributes(typeof(DescriptionAttribute), true);
			
			if(attributes != null && attributes.Length > 0)
			{
				DescriptionAttribute da = (DescriptionAttribute)attributes[0];
				strBuilder.Append(da.Description);
			}
			
			ToolTip = strBuilder.ToString();
		}

		#endregion
		#region Event handlers


		#region 获取焦点时

		/// <summary>
		/// 在界面指定区域显示属性的描述信息；
		/// </summary>
		private void TextBox_GotFocus(object sender, EventArgs e)
		{
			try
			{
				if(InfoLabel != null)
				{
					// The shared description box shows the text built by CreateToolTip. Before the
					// first push to the UI that text is null.
					InfoLabel.Text = ToolTip;
				}
			}
			catch(Exception ex) 
			{
				ApplicationService.WriteMessageOfException(ex);
			}
		}

		#endregion


		#region 键盘按钮控制

		/// <summary>
		/// 在文本框中按下指定按键时，根据规则获取下一个或前一个控件，并令绑定的类进行检查；
		/// </summary>
		private void TextBox_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				TextBox box = null;
				// Return, Tab and Down move to the next banding, and the last wraps to the first.
				// For example, with 3 bandings, Down at index 2 goes to index 0. Up goes the other
				// way, and from index 0 it goes to the last.
				if(e.KeyCode == Keys.Return ||
				   e.KeyCode == Keys.Tab ||
				   e.KeyCode == Keys.Down)
				{
					int index = Updater.Bandings.IndexOf(this);
					box = index < Updater.Bandings.Count - 1 ? Updater.Bandings[index + 1].TextBox: Updater.Bandings[0].TextBox;
				}
				else if(e.KeyCode == Keys.Up)
				{
					int index = Updater.Bandings.IndexOf(this);
					box = index > 0  ? Updater.Bandings[index - 1].TextBox : Updater.Bandings[Updater.Bandings.Count - 1].TextBox;
				}
				
				// 根据指定的规则，获取下一个或者上一个控件；
				
				if(box != null)
				{
					// 直至输入纠正后才继续；
					// 验证前一个文本框中的内容的有效性；
					try
					{
						// Focus moves only if the current text converts; the converted value
						// itself is discarded. Otherwise a message box appears and focus stays
						// where it is.
						Converter.ConvertFrom(TextBox.Text);
						box.Focus();
						box.SelectAll();
					}
					catch(Exception ex)
					{
						MessageBox.Show(TextBox,
						                "    输入的字符串不能转换为目标类型，信息:\n" + ex.Message,
						                "输入错误",
						                MessageBoxButtons.OK,
						                MessageBoxIcon.Asterisk);
					}
				}
			}
			catch(Exception ex)
			{
				ApplicationService.WriteMessageOfException(ex);
			}
		}
		#endregion

		#endregion
	}
	
	/// <summary>
	/// 通用图元模型更新器；
	/// </summary>
	/// <remark>           
	/// 1、用屏蔽了类型的差异，指挥UI更新文本框中的数据显示，以及更新图元模型的数据；
	/// 2、在DataBandings的标签中将属性名改为中文名称，比如"XOffset"改为"X偏移"；
	/// </remark>
	internal sealed class GmPrimitiveUpdater
	{
		#region Private members

		// 基本形类型到对应的UI更新器的映射，此类的子类变更；
		private static Dictionary<Type, GmPrimitiveUpdater> ms_mapTypeToUpdater = new Dictionary<Type, GmPrimitiveUpdater>();
		// 默认的没有输入模型属性的信息提示通道；
		private static TextBox ms_infoLabel	= new TextBox();
		
		#endregion
		
		/// <summary>
		/// Bandings are stored in the order reflection returns the properties. That order sets both
		/// the layout rows and the keyboard cycle.
		/// </summary>
		private List<DataBanding> m_listDataBandings;
		private Type m_gmType;

		/// <summary>
		/// Because one updater is shared by every editor of a type, this holds the last value
		/// assigned. UpdateData copies it onto each banding.
		/// </summary>
		public CateEditorInfo HostCategoryInfo;
		
		#region Public static methods

		/// <summary>
		/// 根据模型类型获取指定的数据绑定。
		/// </summary>
		/// <remarks>若无指定类型的绑定类，则创建绑定类，并作为类型到绑定类的映射；</remarks>
		/// <param name="gmType">指定的基本几何形类型，不能为null，且必须为有效的类型；</param>
		public static GmPrimitiveUpdater GetUpdater(Type gmType)
		{
			GmPrimitiveUpdater updater = null;
			// The map is static and never cleared. Later requests for a type get the same updater,
			// with the same controls and bandings. A null type makes TryGetValue throw.
			ms_mapTypeToUpdater.TryGetValue(gmType, out updater);
			if(updater == null)
			{
				updater = new GmPrimitiveUpdater(gmType);
				ms_mapTypeToUpdater.Add(gmType, updater);
			}
			return updater;
		}
		#endregion


		/// <summary>
		/// 构造器；
		/// </summary>
		/// <param name="gmType">指定的基本几何形类型，不能为null，且必须为有效的类型；</param>
		private GmPrimitiveUpdater(Type gmType)
		{
			m_gmType = gmType;
			m_listDataBandings = new List<DataBanding>();

			// 初始化数据绑定；
			InitializeDataBanding();
		}

		/// <summary>
		/// 初始化数据绑定组；
		/// </summary>
		private void InitializeDataBanding()
		{
			Type gmType = this.GmType;
			// DeclaredOnly leaves out properties inherited from base classes; only those the type
			// itself declares get a banding.
			PropertyInfo[] properties = gmType.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public);
			foreach(PropertyInfo property in properties)
			{
				// 忽略"Type"属性及只读、只写属性；
				if(property.CanRead && property.CanWrite && !(property.Name == "Type"))
				{
					// 忽略标记了Browsable的属性；
					object[] attributes = property.GetCustomAttributes(typeof(BrowsableAttribute), true);
					// Any BrowsableAttribute excludes the property, whatever its value, because
					// only whether the attribute is present is checked.
					if(attributes == null || attributes.Length <= 0)
					{
						Label label = new Label();
						TextBox textBox = new TextBox();
						DataBanding banding = new DataBanding(
							this, gmType, property, label, textBox);

						// Every banding of every updater writes its description into this single
						// static box.
						banding.InfoLabel = ms_infoLabel;
						
						m_listDataBandings.Add(banding);
					}
				}
			}
		}		
		#region Public methods

		public Type GmType
		{
			get
			{
				return m_gmType;
			}
		}

		/// <summary>
		/// 获取数据绑定组；
		/// </summary>
		public List<DataBanding> Bandings
		{
			get
			{
				return m_listDataBandings;
			}
		}
		
		/// <summary>
		/// 初始化UI；
		/// </summary>
		public void InitializeUI(Control owner)
		{
			if(owner != null)
			{
				// Clearing detaches the old controls from the owner. The bandings keep their own
				// controls and add them again below.
				owner.Controls.Clear();
				owner.SuspendLayout();
				for(int i = 0; i < m_listDataBandings.Count; i ++)
				{
					DataBanding banding = m_listDataBandings[i];
					banding.Label.Width = 120;
					banding.Label.Height = 12;
					// Each row is 24 pixels tall. Row i sits at y = i*24 + 12, so row 2 is at y
					// 60. Labels start at x 10 and are 120 pixels wide.
					banding.Label.Location = new Point(10, i * 24 + 12);
					
					banding.TextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
					// The text box fills the width left over after the label column, the gaps and
					// the 60-pixel result box. For example, an owner 500 pixels wide gives a
					// 288-pixel text box starting at x 142.
					banding.TextBox.Width = owner.Width - 120 - 20 - 12 - 60;
					banding.TextBox.Location = new Point(142, i * 24 + 12 - 1);
					// 修改参数；
					banding.TextBox.Validated += TextBox_Validated;
		
					banding.TB_Value.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
					// The result box starts 12 pixels to the right of the text box, on the same
					// row. With a 288-pixel text box that is x 442.
					banding.TB_Value.Location = new Point(banding.TextBox.Location.X + banding.TextBox.Width + 12,
					                                      banding.TextBox.Location.Y);
					banding.TB_Value.Width = 60;
					
					owner.Controls.Add(banding.Label);
					owner.Controls.Add(banding.TextBox);
					owner.Controls.Add(banding.TB_Value);
				}
				ms_infoLabel.ReadOnly = true;
				ms_infoLabel.Multiline = true;
				ms_infoLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
				ms_infoLabel.Width = owner.Width - 120 - 20 - 12;
				ms_infoLabel.Height = 72;
				// The description box goes one row below the last banding. For example, with 4
				// bandings it sits at y 120.
				ms_infoLabel.Location = new Point(142, this.m_listDataBandings.Count * 24 + 24);
				owner.Controls.Add(ms_infoLabel);
				owner.ResumeLayout();
			}
		}

		private void TextBox_Validated(object sender, EventArgs e)
		{
			if(HostCategoryInfo != null)
			{
				// Once an edited value is validated, the host redraws the current catalogue
				// component using its geometry-set editor.
				HostCategoryInfo.UpdateRepresentationForCurrentCatalogueComponent(HostCategoryInfo.EditorForGeometrySet);
			}
		}

		/// <summary>
		/// 传输数据；
		/// </summary>
		public void UpdateData(object obj, bool bToUI)
		{
			foreach(DataBanding binding in m_listDataBandings)
			{
				// The host is set before each transfer, because UpdateData's validation call uses
				// it to evaluate the text.
				binding.HostCategoryInfo = HostCategoryInfo;
				binding.UpdateData(obj, bToUI);
			}
		}

		/// <summary>
		/// 判断界面上的输入框的信息是否有不一致的项；
		/// </summary>
		/// <param name="gm">界面对应的GM；</param>
		/// <returns>若有则返回true，若没有则返回false；</returns>
		public bool IsModified(GTPrimitive gm)
		{
			// A null primitive counts as unmodified. Otherwise the first banding that differs
			// returns true, and the rest are not checked.
			if(gm == null)
			{
				return false;
			}
			
			foreach(DataBanding binding in m_listDataBandings)
			{
				if(binding.IsModified(gm))
				{
					return true;
				}
			}
			return false;
		}
		#endregion
	}
}
