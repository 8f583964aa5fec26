/*
 * Keeps the settings of one dimension style as properties over protected fields, with no checks on
 * the values set. Defaults come from field initializers, which run for each new instance before
 * the empty constructor body. Subclasses can also write the protected fields directly, which
 * bypasses the setters.
 */
using System;

namespace Pelretec.Graphics.GeometricModel
{
	[Serializable]
	public class DimStyle:Style
	{
		public DimStyleTextAndArrow EnumTextAndArray
		{
			get
			{
				return m_enumTextAndArray;
			}
			set
			{
				m_enumTextAndArray = value;
			}
		}

		public DimStyleTextMove EnumTextMove
		{
			get
			{
				return m_enumTextMove;
			}
			set
			{
				m_enumTextMove = value;
			}
		}

		public double DimGap
		{
			get
			{
				return m_DimGap;
			}
			set
			{
				m_DimGap = value;
			}
		}

		public double Dimasz
		{
			get
			{
				return m_Dimasz;
			}
			set
			{
				m_Dimasz = value;
			}
		}

		public Pelretec.Graphics.GeometricModel.Color Dimclrt
		{
			get
			{
				return m_Dimclrt;
			}
			set
			{
				m_Dimclrt = value;
			}
		}

		public Pelretec.Graphics.GeometricModel.Color Dimclrd
		{
			get
			{
				return m_Dimclrd;
			}
			set
			{
				m_Dimclrd = value;
			}
		}

		public DimTextStyle DimTextStyle
		{
			get 
			{
				return m_DimTextStyle;
			}
			set
			{
				m_DimTextStyle = value;
			}
		}

		/// <summary>
		/// Backed by m_eTextAgint, whose name differs from the property's.
		/// </summary>
		public DimTextAgint DimTextAgint
		{
			get 
			{
				return m_eTextAgint;
			}
			set
			{
				m_eTextAgint = value;
			}
		}

		public double DimTextHeight
		{
			get 
			{
				return m_dDimTextHeight;
			}
			set
			{
				m_dDimTextHeight = value;
			}
		}

		public double Dimlfac
		{
			get 
			{
				return m_dbDimlfac;
			}
			set
			{
				m_dbDimlfac = value;
			}
		}

		/// <summary>
		/// Any int is accepted, including zero or a negative value.
		/// </summary>
		public int DimDec
		{
			get 
			{
				return m_nDimDec;
			}
			set
			{
				m_nDimDec = value;
			}
		}
		
		/// <summary>
		/// Field initializers give a new style these defaults. m_DimTextStyle and m_eTextAgint have
		/// no initializer, so they start at their type's default value.
		/// </summary>
		protected DimStyleTextAndArrow m_enumTextAndArray = DimStyleTextAndArrow.FirstTextThenArrow;
		protected DimStyleTextMove m_enumTextMove = DimStyleTextMove.MoveTextWithALeader;
		protected DimTextStyle m_DimTextStyle;
		protected DimTextAgint m_eTextAgint;
		/// <summary>
		/// Numeric defaults: text height 2.5, Dimlfac 1, DimDec 2, Dimasz 2.0 and DimGap 0.625.
		/// </summary>
		protected double m_dDimTextHeight = 2.5;
		protected double m_dbDimlfac = 1;
		protected int	m_nDimDec = 2;
		protected double m_Dimasz = 2.0;
		protected double m_DimGap = 0.625;
		/// <summary>
		/// Both colors start as 255,255,255 with ColorMethod.ByLayer. Each style constructs its own
		/// Color values rather than sharing one.
		/// </summary>
		protected Pelretec.Graphics.GeometricModel.Color m_Dimclrd = new Pelretec.Graphics.GeometricModel.Color(255,255,255, ColorMethod.ByLayer);
		protected Pelretec.Graphics.GeometricModel.Color m_Dimclrt = new Pelretec.Graphics.GeometricModel.Color(255,255,255, ColorMethod.ByLayer);

		public DimStyle()
		{
		}
	}
}
