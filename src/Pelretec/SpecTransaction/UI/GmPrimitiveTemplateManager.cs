/*
 * Fills and sets the template and obstruction combo boxes of a primitive editor. Templates come
 * from the XML file Config\Default\Default.drc. Load turns each child element of the document root
 * into a Template: each attribute sets the field or property with the same name, converting the
 * text through that member's TypeConverter. FillTemplateComboBox wraps each template in a
 * ComboBoxItem showing its Description. SetTemplateSelection then selects the first item whose
 * tube flag, centre-line flag, obstruction and both drawing levels equal those of a primitive. The
 * obstruction box holds three fixed strings at indexes 0 to 2, the same numbers
 * Template.GetObstruction returns, so SetObstructionSelection selects by the primitive's
 * Obstruction value directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Pelretec.Catalogue.CatalogueDomain.GM;
using Pelretec.FrameWork;
using Application=Pelretec.FrameWork.Application;


namespace Pelretec.SpecTransaction.UI
{
	/// <summary>
	/// 用来操作图元模板的类；
	/// </summary>
	/// <remarks>
	/// 1、此类是静态类，仅用来封装UI的操作；
	/// </remarks>
	internal static class GmPrimitiveTemplateManager
	{
		#region Private members

		/// <summary>
		/// Appends to the list it is given. If anything throws, the error is logged and the
		/// templates read before the failure stay in the list.
		/// </summary>
		private static void Load(List<Template> templates)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				// With no resolver, external DTDs and entities referenced by the file are not
				// fetched while loading.
				doc.XmlResolver = null;
				doc.Load(ConfigPath);
				
				Type tplType = typeof(Template);
				// The foreach casts every child of the root to XmlElement. A child of any other
				// node type throws, which ends the load through the catch.
				foreach(XmlElement ele in doc.DocumentElement)
				{
					Template tpl = new Template();
					foreach(XmlAttribute attr in ele.Attributes)
					{
						// Fields are tried before properties. For example, LowerDrawingLevel="3"
						// is set to the int 3 through Int32Converter.
						FieldInfo fi = tplType.GetField(attr.Name);
						if(fi != null)
						{
							TypeConverter cvt = TypeDescriptor.GetConverter(fi.FieldType);
							fi.SetValue(tpl, cvt.ConvertFrom(attr.Value));
							continue;
						}
						// An attribute matching neither a field nor a property leaves pi null, so
						// the next line throws and the load stops there. The Obstruction attribute
						// reaches the property setter, which also fills ObstructionInt.
						PropertyInfo pi = tplType.GetProperty(attr.Name);
						TypeConverter conv = TypeDescriptor.GetConverter(pi.PropertyType);
						pi.SetValue(tpl, conv.ConvertFrom(attr.Value), null);
					}
					templates.Add(tpl);
				}
			}
			catch(Exception ex)
			{
				ApplicationService.WriteMessageOfException(ex);
			}
		}
		
		#endregion

		/// <summary>
		/// 填充模板下拉框；
		/// </summary>
		public static void FillTemplateComboBox(ComboBox comboBox)
		{
			if(comboBox != null)
			{
				List<Template> templates = new List<Template>();
				Load(templates);
				// The box is cleared after loading and rebuilt from the file on every call, so an
				// unreadable file leaves it empty.
				comboBox.Items.Clear();
				foreach(Template tpl in templates)
				{
					comboBox.Items.Add(new ComboBoxItem(tpl.Description, tpl));
				}
			}
		}

		/// <summary>
		/// 填充障碍类型下拉框；
		/// </summary>
		public static void FillObstructionComboBox(ComboBox comboBox)
		{
			// 类型为Int数据；
			if(comboBox != null)
			{
				comboBox.Items.Clear();
				comboBox.Items.Add("不占有");
				comboBox.Items.Add("软占有");
				comboBox.Items.Add("硬占有");
			}
		}

		/// <summary>
		/// 根据Templates中的参数为ComboBox设置默认值
		/// </summary>
		/// <param name="comboBox"></param>
		/// <param name="gm"></param>
		public static void SetTemplateSelection(ComboBox comboBox, GTPrimitive gm)
		{
			try
			{
				if(gm == null)
				{
					comboBox.SelectedItem = null;
					return;
				}

				ComboBoxItem item = null;
				ComboBoxItem found = null;
				foreach(object obj in comboBox.Items)
				{
					item = obj as ComboBoxItem;
					if(item == null)
					{
						continue;
					}

					// Every ComboBoxItem in the box must carry a Template as its Tag. Items of any
					// other type are skipped above.
					Template tpl = (Template)item.Tag;
					if(tpl.TubeFlag   != gm.Tuflag)     continue;
					if(tpl.CentreLineFlag != gm.Clflag) continue;
					if(tpl.ObstructionInt != gm.Obstruction) continue;
					// The primitive's Level entries are cast to int before comparing. For example,
					// a level of 3.0 matches a template level of 3.
					if(tpl.LowerDrawingLevel != (int)gm.Level[0]) continue;
					if(tpl.UpperDrawingLevel != (int)gm.Level[1]) continue;
					found = item;
					break;
				}
				// If nothing matches, found stays null, so no template gets selected.
				comboBox.SelectedItem = found;	
			}
			catch(Exception ex)	
			{
				// Any failure while matching logs the exception and leaves nothing selected.
				ApplicationService.WriteMessageOfException(ex);
				comboBox.SelectedItem = null;
			}
		}
		
		/// <summary>
		/// 设置障碍类型下拉框；
		/// </summary>
		public static void SetObstructionSelection(ComboBox comboBox, GTPrimitive gm)
		{
			if(gm == null)
			{
				comboBox.SelectedItem = null;
				return;
			}
			// This relies on the box having been filled by FillObstructionComboBox. Its string at
			// index 0, 1 or 2 matches Obstruction 0, 1 or 2, and the value is used directly as the
			// index.
			comboBox.SelectedIndex = gm.Obstruction;
		}
		
		#region Private properties

		/// <summary>
		/// 模板的配置文件路径；
		/// </summary>
		private static string ConfigPath
		{
			get
			{
				// The path is rebuilt from the application path on every read.
				return Application.Instance().PelretecPath + "\\Config\\Default\\Default.drc";
			}
		}
		
		#endregion
	
		/// <summary>
		/// 几何形属性模板；
		/// </summary>
		/// <remark>
		/// 1、需与配置文件中的对象描述一致；
		/// </remark>
		internal class Template
		{
			// 名称，无意义；
			public string Name									= string.Empty;
			// 显示名称；
			public string Description						= string.Empty;
			// 绘制低等级；
			public int	  LowerDrawingLevel;
			// 绘制高等级；
			public int	  UpperDrawingLevel;
			// 管线形状标志；
			public bool   TubeFlag;
			// 中心线绘制标志；
			public bool   CentreLineFlag;
			// 障碍类型；
			public int	  ObstructionInt;
			/// <summary>
			/// Setting the Obstruction property keeps ObstructionInt in step with it. Assigning
			/// ObstructionInt directly does not update this string.
			/// </summary>
			private string m_strObstruction			= string.Empty;
			public string Obstruction
			{
				set
				{
					m_strObstruction = value;
					ObstructionInt = GetObstruction(value);
				}
				get
				{
					return m_strObstruction;
				}
			}

			#region Public methods

			/// <summary>
			/// Maps the three obstruction strings shown in the combo box to 0, 1 and 2.
			/// </summary>
			public static int GetObstruction(string strObstruction)
			{
				switch(strObstruction)
				{
					case "不占有":
						return 0;
					case "软占有":
						return 1;
					case "硬占有":
						return 2;
					default:
						break;
				}
				// null or any unrecognised string gives 0, the same as "不占有".
				return 0;
			}

			#endregion
		}
	}
}
