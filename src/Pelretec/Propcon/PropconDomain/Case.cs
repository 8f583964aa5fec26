/*
 * Case holds one load case: an application text, pressures, temperatures, a temperature gradient,
 * weight and wind factors, wind pressure and a shock load list. The comment above each field gives
 * its read format: A*60 for text, F for a single number, and 3F for the three-value shock load.
 * Every property is plain storage, so the doubles read 0 and the strings and list read null until
 * assigned.
 */
using System.ComponentModel;

using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Propcon.PropconDomain
{
	/// <summary>
	/// 冲击负载，环境温度，重量系数，风力系数，应用条件和风压等属性
	/// </summary>
	[DisplayName("工况（Case）")]
	public class Case : NodeObject
	{
		//构造函数
		public Case() : base()
		{
		}
		
		//定义成员变量，是ADMOSTAB文件的CASE域中的查询表头
		//读取格式为{A * 60} 
		protected string m_strApplication;
		//{F}
		protected double m_dbIpressure;
		//{F}
		protected double m_dbPtemperature;
		//{F}
		protected double m_dbRpressure;
		//{F}
		protected double m_dbRtemperature;
		//{3F}
		protected StdArrayList m_strShockload;
		//{F}
		protected double m_dbTgradient;
		//{F}
		protected double m_dbWefactor;
		//{F}
		protected double m_dbWifactor;
		//{F}
		protected double m_dbWpressure;

		
		#region Property
		/// <summary>
		/// 应用
		/// </summary>
		[DisplayName("应用\nApplication")] 
		public virtual string Application
		{
			// Stored as given; the A*60 read format is not enforced here, so longer text is kept
			// whole.
			get{ return m_strApplication;}
			set{ m_strApplication = value;}
		}
		/// <summary>
		/// 内部压力
		/// </summary>
		[DisplayName("内部压力\nInternal Pressure")] 
		virtual public double Ipressure
		{
			// Numeric case values are plain doubles with no range or unit checks; Ptemperature,
			// Rpressure, Rtemperature, Tgradient, Wefactor, Wifactor and Wpressure follow the same
			// pattern.
			get{ return m_dbIpressure;}
			set{ m_dbIpressure = value;}
		}
		/// <summary>
		/// 管道温度
		/// </summary>
		[DisplayName("管道温度\nPipe Temperature")] 
		public virtual double Ptemperature
		{
			get{ return m_dbPtemperature;}
			set{ m_dbPtemperature = value;}
		}
		/// <summary>
		/// 参考压力
		/// </summary>
		[DisplayName("参考压力\nReference Pressure")] 
		public virtual double Rpressure
		{
			get{ return m_dbRpressure;}
			set{ m_dbRpressure = value;}
		}
		/// <summary>
		/// 参考温度
		/// </summary>
		[DisplayName("参考温度\nReference Temperature")] 
		virtual public double Rtemperature
		{
			get{ return m_dbRtemperature;}
			set{ m_dbRtemperature = value;}
		}
		/// <summary>
		/// 冲击荷载
		/// </summary>
		[DisplayName("冲击荷载\nShock Load Vector")] 
		public virtual StdArrayList Shockload
		{
			// The getter returns the stored list itself and the setter keeps the given reference,
			// so a caller that changes the list changes this case. Nothing here checks for the
			// three values named in the 3F read format.
			get{ return m_strShockload;}
			set{ m_strShockload = value;}
		}
		/// <summary>
		/// 温度梯度
		/// </summary>
		[DisplayName("温度梯度\nTemperature Gradient")] 
		virtual public double Tgradient
		{
			get{ return m_dbTgradient;}
			set{ m_dbTgradient = value;}
		}
		/// <summary>
		/// 加权系数
		/// </summary>
		[DisplayName("加权系数\nWeight Factor")] 
		public virtual double Wefactor
		{
			get{ return m_dbWefactor;}
			set{ m_dbWefactor = value;}
		}
		/// <summary>
		/// 风力系数
		/// </summary>
		[DisplayName("风力系数\nWind Factor")] 
		virtual public double Wifactor
		{
			get{ return m_dbWifactor;}
			set{ m_dbWifactor = value;}
		}
		/// <summary>
		/// 风压
		/// </summary>
		[DisplayName("风压\nWind Pressure")] 
		virtual public double Wpressure
		{
			get{ return m_dbWpressure;}
			set{ m_dbWpressure = value;}
		}
		#endregion //#region Property

	}
	
}
