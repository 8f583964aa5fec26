/*
 * Builds HVAC component property dialogs from an XML configuration loaded once into a singleton.
 * CreateDialog instantiates a form from the HvacUI namespace by reflection, using the sub-type
 * name. A HvacComponentsBaseDialog gets one control row per recognised child of its SubForm
 * element, plus a DefaultAttribute built from that element, and then Initialize is called. An
 * HvacOptionForm gets its category and buttons instead. Row positions come from the dialog's
 * ControlNumber counter, which each control creator reads and then increments.
 */
using System;
using System.Reflection;

using System.Xml;
using System.Windows.Forms;
using System.Drawing;

using Pelretec.FrameWork;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.HvacTransaction.HvacUI;

namespace Pelretec.HvacTransaction
{
	/// <summary>
	/// Layout constants in pixels, shape codes and fixed label strings; the private constructor
	/// leaves only the static members usable.
	/// </summary>
	public sealed class DefaultDate
	{
		#region 常量定义
		public const int CONTROL_START_X = 7;   //每个控件LABLE的起始X坐标
		public const int CONTROL_START_Y = 8;	//每个控件LABLE的起始Y坐标
		public const int CONTROL_HEIGHT = 23;	//每个控件的高度
		public const int CONTROL_WIDTH = 120;	//每个控件的宽度
		public const int PERPENDICULAR_SPACE = 1;	//每个控件的垂直间距
		public const int HORIZON_SPACE = 50;		//两列控件之间的水平间距
		public const int BTN_HEIGHT = 90;       //按钮的高度
		public const int BTN_WIDTH = 130;		//按钮的宽度
		public const int BTN_PER_SPACE = 5;		//按钮的垂直间距
		public const int BTN_HOR_SPACE = 5;		//按钮的水平间距
		//以下常量定义控件类型
		public const string RECT = "RECT";
		public const string CIRC = "CIRC";
		public const string OVAL = "OVAL";
		public const string TRAN = "TRAN";

		//以下常量定义Spref
		public const string ORIGIN = "坐标原点";
		public const string BRAN_HEAD = "分支头";
		public const string BRAN_TAIL = "分支尾";
		public const string ID_NOZZLE = "管嘴";
		public const string ID_PPPOINT = "关键点";
		public const string CURSOR = "屏幕拾取";
		//"不改变"
		public const string UNCHANGED = "不改变";
		//宽口合流三通
		public const string THREEWAY_ITEM = "三通";

		public const string BRCO = "分支连接件";
		public const string FAN = "鲜风机组";
		public const string AHU = "离心风机";
		#endregion

		public static readonly string PelretecPath = Pelretec.FrameWork.Application.Instance().PelretecPath;

		private DefaultDate()
		{
		}
	}

	/// <summary>
	/// 创建各种HVAC的线管原件的属性界面类的工厂类( 单体模式)
	/// </summary>
	public sealed class HvacUIFactory
	{
		#region 成员变量
		/// <summary>
		/// Both statics are shared by every caller; EndJointTextBox reads its JointType entries
		/// from the same document through HvacUIConfig.
		/// </summary>
		private static readonly HvacUIFactory instance; 
		private static readonly XmlDocument docHvacConfig;
		#endregion
		
		#region 构造函数
		private HvacUIFactory()
		{
		}

		/// <summary>
		/// Runs once on first use of the type; if the file cannot be loaded, the exception surfaces
		/// as a TypeInitializationException and the type stays unusable.
		/// </summary>
		static HvacUIFactory()
		{
			instance = new HvacUIFactory();
			docHvacConfig = new XmlDocument();

			//可以根据PfdmaxPath的读取来确定HVac的XML文件的读取
			docHvacConfig.Load( DefaultDate.PelretecPath + @"\Config\HVAC\HvacUI.xml");
		}
		#endregion

		#region 属性
		public static HvacUIFactory Instance
		{
			get
			{
				return instance;
			}
		}

		public XmlDocument HvacUIConfig
		{
			get
			{
				return docHvacConfig;
			}
		}

		#endregion

		#region 接口函数
		/// <summary>
		/// subType must match a class name in the HvacUI namespace exactly, case included, and that
		/// class needs a constructor taking an OPNEMODEL; category is used only for HvacOptionForm.
		/// </summary>
		public Form CreateDialog( string category, string subType, OPNEMODEL eModel)
		{
			try
			{
				Assembly assembly = Assembly.GetExecutingAssembly();
				Form curForm = ( Form )assembly.CreateInstance("Pelretec.HvacTransaction.HvacUI." + subType, 
						false,
						BindingFlags.Default,
						null,
						new object[]{eModel},
						null,
						null);
			
				// CreateInstance returns null when no such type exists, so an unknown subType
				// yields null without an error box.
				if ( curForm == null )
					return null;
				if ( curForm is HvacComponentsBaseDialog)
				{
					//如果是线管管件则按线管管件方式生成对话框界面
                    XmlNodeList docNodes;
					// The layout is the SubForm child whose element name equals subType; if none
					// matches, the loop ends and the form is returned below without generated
					// controls or an Initialize call.
					docNodes = docHvacConfig.DocumentElement.SelectNodes( "SubForm/*" );
					foreach ( XmlNode node in docNodes)
					{
						if ( node.Name == subType )
						{
							// Controls and DefaultAtt are set up first so they exist when
							// Initialize runs.
							CreateSubControl( node, curForm as HvacComponentsBaseDialog);
							( curForm as HvacComponentsBaseDialog ).Initialize();
							return curForm;
						}
					}					
				}
				else if ( curForm is HvacOptionForm )
				{
					//如果是其他则按照其他的选项卡属性生成对话框界面
					HvacOptionForm hvacForm = curForm as HvacOptionForm;
					hvacForm.CurCategory = category;
					hvacForm.CreateButtons();
				}
				return curForm;
			}
			catch( System.Exception e)
			{
				// Any failure while building, including a bad configuration entry or an unknown
				// catalogue reference, is shown, logged and turned into a null result.
				MessageBox.Show("创建界面时出现异常，很可能是配置发生了改变！" + e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorManager.Error( e );
				return null;
			}
		}
		#endregion

		#region 辅助函数
		/// <summary>
		/// A catalogue reference of the configuration (Spref, Lstube): /* for none, an id, or the
		/// name of a component in the project's catalogue, such as /HVAC-RECTSTRA.
		/// </summary>
		public static ObjectId GetCataReference(string strRef)
		{
			if (strRef.StartsWith("/") && strRef != "/*")
			{
				NodeObject node = Pelretec.FrameWork.Application.Instance().ActiveProject.OpenModule(Pelretec.FrameWork.Module.CataModule).Accessor.Get(strRef);
				if (node == null)
				{
					// Propagates through CreateSubControl to CreateDialog's catch, which reports
					// it and returns null.
					throw new Exception("元件库中没有元件" + strRef);
				}
				return node.Id;
			}
			return new ObjectId(strRef);
		}

		//创建控件区域
		private void CreateSubControl( XmlNode formParm, HvacComponentsBaseDialog OwnerControl)
		{
			//先生成各控件
			foreach ( XmlNode node in formParm.ChildNodes )
			{
				// Children are dispatched by element name and unknown names are skipped; their
				// order in the XML sets the row order because each creator places its row at the
				// current ControlNumber.
				if ( node.Name == "DoubleTextControl" )
				{
					CreateDoubleTextControl( node, OwnerControl);
				}
				else if ( node.Name == "JointControl")
				{
					CreateJointControl( node, OwnerControl);
				}
				else if ( node.Name == "DirectionControl")
				{
					CreateDirectionControl( node, OwnerControl);
				}
				else if ( node.Name == "ComboBoxControl")
				{
					CreateComboBoxControl( node, OwnerControl );
				}
				else if ( node.Name == "LabelControl")
				{
					CreateLabelControl( node, OwnerControl);
				}
				else if ( node.Name == "ButtonControl")
				{
					//创建按钮控件
					CreateButtonControl( node, OwnerControl);
				}
			}

			//再生成属性对象
			DefaultAttribute attribute = new DefaultAttribute();
			// The element name splits into a four-character shape code and the rest: a SubForm
			// element named CIRCEXHO gives SHAP "CIRC" and DESC "EXHO". A name shorter than four
			// characters makes Substring throw.
			attribute.SHAP = formParm.Name.Substring( 0, 4);
			attribute.DESC = formParm.Name.Substring( 4);
			// TYPE, Spref, Lstube and PIC are required; a missing one raises a null reference
			// caught in CreateDialog.
			attribute.TYPE = formParm.Attributes["TYPE"].Value;
			attribute.Spref = GetCataReference(formParm.Attributes["Spref"].Value);
			attribute.Lstube = GetCataReference(formParm.Attributes["Lstube"].Value);
		
			OwnerControl.DefaultAtt = attribute;

			//指定属性页的图片
			OwnerControl.PicButton.Name = formParm.Attributes["PIC"].Value;

			XmlAttribute xnode;
			xnode = formParm.Attributes["BTNDEF"];
			// BTNDEF, BTNFIT and COMCON are optional: only the exact value FALSE disables, any
			// other value enables, and an absent attribute leaves the control as it was.
			if ( xnode != null )
			{
				OwnerControl.DefButton.Enabled = ( xnode.Value == "FALSE" ) ? false : true;
			}
			//适配器按钮是否Enabled的设置
			xnode = formParm.Attributes["BTNFIT"];
			if ( xnode != null )
			{
				OwnerControl.FitButton.Enabled = ( xnode.Value == "FALSE" ) ? false : true;
			}
			//连接件的Enabled的设置
			xnode = formParm.Attributes["COMCON"];
			if ( xnode != null )
			{
				OwnerControl.ConnectComboBox.Enabled = ( xnode.Value == "FALSE" ) ? false : true;
			}

			// Grows the dialog by one 24-pixel row (23 high plus 1 spacing) per counted control;
			// with ControlNumber 5 that adds 120 pixels.
			OwnerControl.Height = OwnerControl.Height + OwnerControl.ControlNumber * ( DefaultDate.CONTROL_HEIGHT + DefaultDate.PERPENDICULAR_SPACE);
		}

		//生成铁皮风道的各个属性的输入框
		private void CreateDoubleTextControl( XmlNode controlParm, HvacComponentsBaseDialog OwnerControl)
		{
			//创建label
			Label lable = new Label();
			lable.Left = DefaultDate.CONTROL_START_X;
			// Row top is 8 + (ControlNumber + 1) * 24, so the first generated row sits at 32, one
			// row below the start; the label sits 3 pixels lower than its input.
			lable.Top = DefaultDate.CONTROL_START_Y + ( OwnerControl.ControlNumber + 1) * ( DefaultDate.CONTROL_HEIGHT + DefaultDate.PERPENDICULAR_SPACE) + 3;
			lable.Height = DefaultDate.CONTROL_HEIGHT;
			lable.Text = controlParm.Attributes["LabText"].Value + "：";
			lable.AutoSize = true;

			//创建属性输入框
			DoubleTextBox tbx = new DoubleTextBox();
			tbx.Left = 177;
			tbx.Top = DefaultDate.CONTROL_START_Y  + ( OwnerControl.ControlNumber + 1) * ( DefaultDate.CONTROL_HEIGHT + DefaultDate.PERPENDICULAR_SPACE);
			tbx.Height = DefaultDate.CONTROL_HEIGHT;
			tbx.Width = DefaultDate.CONTROL_WIDTH;
			// Name is the upper-cased AssociatedParm and Tag the upper-cased DefaultValue; both
			// attributes must be present or the whole dialog fails.
			tbx.Name = controlParm.Attributes["AssociatedParm"].Value.ToUpper();
			tbx.Tag = controlParm.Attributes["DefaultValue"].Value.ToUpper();

			//将控件加在窗口上
			OwnerControl.Controls.Add(lable);
			OwnerControl.Controls.Add(tbx);
			OwnerControl.ControlNumber ++;
		}

		//生成端口类型设置，首先生成输入框和按钮，输入框中的端口类型必须先定义
		private void CreateJointControl( XmlNode controlParm, HvacComponentsBaseDialog OwnerControl)
		{
			//创建label
			Label lable = new Label();
			lable.Left = DefaultDate.CONTROL_START_X;
			lable.Top = DefaultDate.CONTROL_START_Y  + ( OwnerControl.ControlNumber + 1) * ( DefaultDate.CONTROL_HEIGHT + DefaultDate.PERPENDICULAR_SPACE) + 3;
			lable.Height = DefaultDate.CONTROL_HEIGHT;
			lable.Text = controlParm.Attributes["LabText"].Value + "：";
			lable.AutoSize = true;

			//创建按钮
			Button btn = new Button();
			// The button spans 102 to 177, ending exactly where the text box column starts.
			btn.Left = 102;
			btn.Top = DefaultDate.CONTROL_START_Y  + ( OwnerControl.ControlNumber + 1) * ( DefaultDate.CONTROL_HEIGHT + DefaultDate.PERPENDICULAR_SPACE);
			btn.Size = new Size( 75, DefaultDate.CONTROL_HEIGHT - 1);
			btn.Text = controlParm.Attributes["BtnText"].Value;
			btn.Name = controlParm.Attributes["BtnName"].Value.ToUpper();
			btn.Click +=new EventHandler( this.EndJointButton_Click);

			//创建属性输入框
			EndJointTextBox tbx = new EndJointTextBox();
			tbx.Left = 177;
			tbx.Top = DefaultDate.CONTROL_START_Y  + ( OwnerControl.ControlNumber + 1) * ( DefaultDate.CONTROL_HEIGHT + DefaultDate.PERPENDICULAR_SPACE);
			tbx.Height = DefaultDate.CONTROL_HEIGHT;
			tbx.Width = DefaultDate.CONTROL_WIDTH;
			// EndJointButton_Click reads this Name: LEAJ selects the leave point, any other name
			// point 3.
			tbx.Name = controlParm.Attributes["AssociatedParm"].Value.ToUpper();
			tbx.Tag = controlParm.Attributes["DefaultValue"].Value.ToUpper();


			// Links the button to its text box; EndJointButton_Click recovers the box from the
			// sender's Tag.
			btn.Tag = tbx;

			//将控件加在窗口上
			OwnerControl.Controls.Add(lable);
			OwnerControl.Controls.Add(btn);
			OwnerControl.Controls.Add(tbx);
			OwnerControl.ControlNumber ++;
		}
		
		//生成方向输入框
		private void CreateDirectionControl( XmlNode controlParm, HvacComponentsBaseDialog OwnerControl)
		{
			//创建label
			Label lable = new Label();
			lable.Left = DefaultDate.CONTROL_START_X;
			lable.Top = DefaultDate.CONTROL_START_Y  + ( OwnerControl.ControlNumber + 1) * ( DefaultDate.CONTROL_HEIGHT + DefaultDate.PERPENDICULAR_SPACE) + 4;
			lable.Height = DefaultDate.CONTROL_HEIGHT;
			lable.Text = controlParm.Attributes["LabText"].Value + "：";
			lable.AutoSize = true;

			//创建属性输入框
			DirectionTextBox tbx = new DirectionTextBox();
			tbx.Left = 177;
			tbx.Top = DefaultDate.CONTROL_START_Y  + ( OwnerControl.ControlNumber + 1) * ( DefaultDate.CONTROL_HEIGHT + DefaultDate.PERPENDICULAR_SPACE);
			tbx.Height = DefaultDate.CONTROL_HEIGHT;
			tbx.Width = DefaultDate.CONTROL_WIDTH;
			tbx.Text = "X";
			tbx.Name = controlParm.Attributes["AssociatedParm"].Value;

			//将控件加在窗口上
			OwnerControl.Controls.Add(lable);
			OwnerControl.Controls.Add(tbx);
			OwnerControl.ControlNumber ++;
		}

		//生成带有选项的可创建的展开框，OPTION必须在构造时填写
		private void CreateComboBoxControl( XmlNode controlParm, HvacComponentsBaseDialog OwnerControl)
		{
			//创建label
			Label lable = new Label();
			lable.Left = DefaultDate.CONTROL_START_X;
			lable.Top = DefaultDate.CONTROL_START_Y  + ( OwnerControl.ControlNumber + 1) * ( DefaultDate.CONTROL_HEIGHT + DefaultDate.PERPENDICULAR_SPACE) + 4;
			lable.Height = DefaultDate.CONTROL_HEIGHT;
			lable.Text = controlParm.Attributes["LabText"].Value + "：";
			lable.AutoSize = true;

			//创建属性输入框
			ComboBox cmb = new ComboBox();
			cmb.Left = 177;
			cmb.Top = DefaultDate.CONTROL_START_Y  + ( OwnerControl.ControlNumber + 1) * ( DefaultDate.CONTROL_HEIGHT + DefaultDate.PERPENDICULAR_SPACE);
			cmb.Height = DefaultDate.CONTROL_HEIGHT;
			cmb.Width = DefaultDate.CONTROL_WIDTH;
			cmb.Name = controlParm.Attributes["CmbName"].Value;
			cmb.DropDownStyle = ComboBoxStyle.DropDownList;

			//将控件加在窗口上
			OwnerControl.Controls.Add(lable);
			OwnerControl.Controls.Add(cmb);
			OwnerControl.ControlNumber ++;
		}
		
		//生成显示口,最常用的显示项是admin下的TYPE
		private void CreateLabelControl( XmlNode controlParm, HvacComponentsBaseDialog OwnerControl)
		{
			//创建label
			Label lable = new Label();
			lable.Left = DefaultDate.CONTROL_START_X;
			lable.Top = DefaultDate.CONTROL_START_Y  + ( OwnerControl.ControlNumber + 1) * ( DefaultDate.CONTROL_HEIGHT + DefaultDate.PERPENDICULAR_SPACE) + 4;
			lable.Height = DefaultDate.CONTROL_HEIGHT;
			// Reads NAME instead of LabText and still uses up a row, with no input beside it.
			lable.Text = controlParm.Attributes["NAME"].Value + "：";
			lable.AutoSize = true;
			
			OwnerControl.Controls.Add(lable);
			OwnerControl.ControlNumber ++;
		}

		//生成按钮，仅支持没有界面对应属性的按钮
		private void CreateButtonControl( XmlNode controlParm, HvacComponentsBaseDialog OwnerControl)
		{
			//创建按钮
			Button btn = new Button();
			// Takes a whole row from the left edge; no click handler is attached here, and Name is
			// the upper-cased NAME attribute.
			btn.Left = DefaultDate.CONTROL_START_X;
			btn.Top = DefaultDate.CONTROL_START_Y  + ( OwnerControl.ControlNumber + 1) * ( DefaultDate.CONTROL_HEIGHT + DefaultDate.PERPENDICULAR_SPACE);
			btn.AutoSize = true;
			btn.Height = DefaultDate.CONTROL_HEIGHT - 3;
			btn.Text = controlParm.Attributes["TEXT"].Value;
			btn.Name = controlParm.Attributes["NAME"].Value.ToUpper();

			//将控件加在窗口上
			OwnerControl.Controls.Add(btn);
			OwnerControl.ControlNumber ++;
		}
		#endregion


		#region 事件处理函数
		/// <summary>
		/// 有关请求端口按钮的处理函数
		/// </summary>
		private void EndJointButton_Click(object sender, System.EventArgs e)
		{
			// A button named PREV writes the previous component's leave joint into the paired text
			// box; any other button opens EndJointForm for the component being created or
			// modified.
			try
			{
				PipeComponent cmp;
				Button curButton = sender as Button;
				EndJointTextBox curTextBox = curButton.Tag as EndJointTextBox;

				
                //得到Context对话框
				HvacComponentsBaseDialog dlg = curButton.FindForm() as HvacComponentsBaseDialog;

				//得到cWorkedComponent
				if ( curButton.Name == "PREV" )	//匹配前一个管件
				{
					// In create mode the current node itself serves as the previous component
					// unless its type is BRAN, which leaves nothing to match.
					if ( dlg.OpenModel == OPNEMODEL.eCREATE )	//创建
					{
						//当前节点是分支头
						if ( dlg.curNode.Type == PdmsTypeManager.BRAN )	//无法匹配
						{
							MessageBox.Show("无法找到前一个管件进行匹配！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
						else
						{
							cmp = dlg.curNode as PipeComponent;
						}
					}
					else
					{
						//work on MODIFY
						Branch branf = dlg.curNode.Owner as Branch;
						// In modify mode the predecessor comes from the owning branch; a branch
						// end in that place means there is nothing to match.
						ITubeComponent itube = branf.Prev( dlg.curNode as PipeComponent);
						if ( itube is BranchEndComponent)
						{
							MessageBox.Show("无法找到前一个管件进行匹配！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
						cmp = itube as PipeComponent;
					}
					// The text is the decoded LEAJ value followed by LVAL when nonzero; for
					// example a decoded ABC with LVAL 150 gives ABC150, and with LVAL 0 just ABC.
					String leavePointNumber = StringOperations.DecodeFloat( cmp.GetDesparamByDkey("LEAJ")).ToString();
					//端口类型
					double leaj = cmp.GetDesparamByDkey("LVAL");
					if ( leaj != 0 )
					{
						leavePointNumber += leaj;
					}
					// Setting Text does not run the box's check; that happens on its next focus
					// loss, Enter, hover or IsValid read.
					curTextBox.Text = leavePointNumber;

				}
				else
				{
					if ( dlg.OpenModel == OPNEMODEL.eCREATE )
					{
						cmp = dlg.workedComponent;
					}
					else
					{
						cmp = dlg.curNode as PipeComponent;
					}

					string leavePointName;
					// A text box named LEAJ asks for the leave point's connection type; any other
					// name uses point 3's.
					if ( curTextBox.Name == "LEAJ" )
					{
						//请求端口类型		
						leavePointName = cmp.GetLeavePoint().ConnectionType;
					}
					else
					{
						leavePointName = cmp.GetPoint(3).ConnectionType;
					}
					
					//点击按钮弹出窗口
					EndJointForm frm = new EndJointForm( curTextBox.Name, leavePointName);
					frm.ShowDialog( curButton.FindForm());
				}

			}
			catch( Exception ex)
			{
				// Any failure, such as a button not on a component dialog or a missing component,
				// is logged and reported instead of propagating.
				ErrorManager.Error( ex );
				MessageBox.Show( "程序出现异常，很可能是配置发生了改变！" , "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion
	}		
}
