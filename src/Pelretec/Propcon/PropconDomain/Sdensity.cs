/*
 * A tree node recording one density value at a given temperature and pressure, all held as plain
 * doubles with no unit or range checks.
 */
using System.ComponentModel;
using Pelretec.FrameWork;

namespace Pelretec.Propcon.PropconDomain
{
	/// <summary>
	/// Sdensity类代表数据结构树中密度（SDEN）的节点。
	/// 密度类(SDEN)在数据结构树中位于流体节点下，是最低一级节点。
	/// </summary>
	[DisplayName("密度（Spot Density）")]
	public class Sdensity : NodeObject
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public Sdensity() { }

		/// <summary>
		/// Temperature and pressure start at -100000 rather than 0, while Density starts at 0; no
		/// setter validates its value.
		/// </summary>
		protected double m_dTemperature = -100000;
		/// <summary>
		/// 温度
		/// </summary>
		[DisplayName("温度\nTemperature")]
		public virtual double Temperature
		{
			get
			{
				return m_dTemperature;
			}
			set
			{
				m_dTemperature = value;
			}
		}
		protected double m_dPressure = -100000;
		/// <summary>
		/// 压力
		/// </summary>
		[DisplayName("压力\nPressure")]
		public virtual double Pressure
		{
			get
			{
				return m_dPressure;
			}
			set
			{
				m_dPressure = value;
			}
		}

		protected double m_dDensity;
		/// <summary>
		/// 密度
		/// </summary>
		[DisplayName("密度\nDensity")]
		public virtual double Density
		{
			get
			{
				return m_dDensity;
			}
			set
			{
				m_dDensity = value;
			}
		}
	}
}
