/*
 * Validates its text as a joint type name against the JointType entries of the shared HVAC UI
 * configuration. On a match it copies that entry's sizes and joint category into its properties.
 * Validation runs when focus is lost, on Enter, on mouse hover and on every IsValid read. A miss
 * paints the background OrangeRed, and a match restores the colour saved at construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Pelretec.FrameWork;


namespace Pelretec.HvacTransaction
{
	/// <summary>
	/// 添加端口计算量属性
	/// </summary>
	public class EndJointTextBox : System.Windows.Forms.TextBox
	{
		#region 成员变量
		/// <summary>
		/// Captured in the constructor before any validation can recolour the box, so a later
		/// successful check restores the original background.
		/// </summary>
		private Color m_BackColor;
		/// <summary>
		/// The size fields and m_strJoint are written only by Check on a match; a failed check
		/// leaves the previous values in place.
		/// </summary>
		private double m_dSizeA;
		private double m_dSizeB;
		private double m_dSizeC;
		private double m_dSize;		//连接尺寸
		private string m_strJoint;	//连接部件类别
		private ToolTip m_ToolTip = new ToolTip();
		#endregion

		#region 构造函数
		public EndJointTextBox()
		{
			m_BackColor = this.BackColor;
	
			m_ToolTip.AutoPopDelay = 5000;
			m_ToolTip.InitialDelay = 1000;
			m_ToolTip.ReshowDelay = 500;	
		}
		#endregion

		#region 属性
		/// <summary>
		/// 该端部连接部件一个方向的尺寸
		/// </summary>
		public double SizeA
		{
			get
			{
				return m_dSizeA;
			}
			set
			{
				m_dSizeA = value;
			}
		}
		/// <summary>
		/// 该端部连接部件另一个方向的尺寸
		/// </summary>
		public double SizeB
		{
			get
			{
				return m_dSizeB;
			}
			set
			{
				m_dSizeB = value;
			}
		}
		/// <summary>
		/// 该端部连接部件的连接尺寸
		/// </summary>
		public double SizeC
		{
			get
			{
				return m_dSizeC;
			}
			set
			{
				m_dSizeC = value;
			}
		}
		/// <summary>
		/// 连接长度
		/// </summary>
		public double SizeV
		{
			get
			{
				return m_dSize;
			}
			set
			{
				m_dSize = value;
			}
		}
		/// <summary>
		/// 该端部连接部件的类别
		/// </summary>
		public string Joint
		{
			get
			{
				return m_strJoint;
			}
			set
			{
				m_strJoint = value;
			}
		}
		/// <summary>
		/// 检查连接类别是否定义
		/// </summary>
		public bool IsValid
		{
			get
			{
				// Each read re-runs Check, so it also refreshes the size properties and can pop up
				// the error box.
				return Check();
			}
		}
        #endregion

        
        #region 事件处理函数
		protected override void OnLostFocus (EventArgs e)
		{
			BackColor = Check() ? m_BackColor : System.Drawing.Color.OrangeRed;
			
		}

		protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{
			if ( e.KeyChar == '\r' )
			{
				BackColor = Check() ? m_BackColor : System.Drawing.Color.OrangeRed;
			}
		}
		
		protected override void OnMouseHover(EventArgs e)
		{
			if ( !Check() )
			{
				m_ToolTip.SetToolTip( this, "输入的端口类型不存在");
				BackColor = System.Drawing.Color.OrangeRed;
			}
			else 
			{
				BackColor = m_BackColor;
			}

		}
		#endregion

		#region 辅助函数
		/// <summary>
		/// 检查输入的端口类型是否在配置中定义
		/// </summary>
		private bool Check()
		{
			try
			{
				XmlNodeList docNodes;
				docNodes = HvacUIFactory.Instance.HvacUIConfig.DocumentElement.SelectNodes("JointType/*");
				foreach ( XmlNode node in docNodes )
				{
					// Only the text is trimmed and upper-cased, so the NAME attribute must already
					// be upper case; for example " abc " matches NAME="ABC".
					if ( node.Attributes["NAME"].Value == Text.Trim().ToUpper() )
					{
						//将正确的端口类型的尺寸信息赋值给他的属性
						SizeA = double.Parse ( node.Attributes["SIZEA"].Value );
						SizeB = double.Parse ( node.Attributes["SIZEB"].Value );
						SizeC = double.Parse ( node.Attributes["SIZEC"].Value );
						SizeV = double.Parse ( node.Attributes["VAL"].Value );
						Joint = node.Attributes["JNT"].Value;

						return true;
					}
				}

				return false;
			}
				
			catch(  System.Exception )
			{
				// A missing attribute, an unparsable number or an unreadable configuration all end
				// here and count as invalid.
				MessageBox.Show("检测端口类型时发生错误，很可能是配置发生了改变！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}
		#endregion
	}
}
