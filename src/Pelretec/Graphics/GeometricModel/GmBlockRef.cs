/*
 * Keeps the placement of a block drawn from an external DWG file: its center point, width along X,
 * height along Y, scale and file path. Each is a plain field behind a property carrying
 * property-grid attributes. The category and description texts are constants because attribute
 * arguments must be compile-time constants. Pt3dCenterpos carries XmlIgnore, so XML serialization
 * leaves the center out. Scale is hidden from the property grid but remains a public read-write
 * property.
 */
using System.ComponentModel;
using System.Drawing;
using System.Xml.Schema;
using System.Xml.Serialization;

using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.GeometricModel
{
	/// <summary>
	/// 图块, 用于描述外部图块
	/// </summary>
	public class GmBlockRef : GmPrimitive
    {
		#region Fields
		private const string BASIC_TAG = "基本属性";
		private const string _WIDTH = "图块的宽度";
		private const string _HEIGHT = "图块的高度";
		private const string _CENTERPOS = "实体的中心点";
		private const string _BLOCKDWGFILE = "图块dwg文件的地址";
		private const string _BLOCKSCALE = "图块的比例";
		/// <summary>
		/// Scale starts at 1.0, width and height start at zero, and the path starts as null until
		/// set.
		/// </summary>
		private double m_dbScale = 1.0;					// 缩放比例
		private GePoint3d m_pt3dCenterpos;						// 图块中心点位置
		private double m_dbWidth;							// 图块的宽度，即X的长度
		private double m_dbHeight;							// 图块的高度，即Y的长度
		private string m_strDwgFilePath;						// 图块dwg文件地址
		#endregion

        #region Property

		/// <summary>
		/// 图块的宽度
		/// </summary>
		[Browsable(true)]
		[Category(BASIC_TAG)]
		[Description(_WIDTH)]
        public double Width 
		{
			get { return m_dbWidth; }
			set { this.m_dbWidth = value; }
		}

		/// <summary>
		/// 图块的高度
		/// </summary>
		[Browsable(true)]
		[Category(BASIC_TAG)]
		[Description(_HEIGHT)]
		public double Height
		{
			get { return this.m_dbHeight; }
			set { m_dbHeight = value; }
		}

        /// <summary>
        /// 实体的中心点
        /// </summary>
		[XmlIgnore]
		[Browsable(true)]
		[Category(BASIC_TAG)]
		[Description(_CENTERPOS)]
        public GePoint3d Pt3dCenterpos 
		{ 
			get { return m_pt3dCenterpos; }
			set { m_pt3dCenterpos = value; }
		}

		/// <summary>
		/// 图块dwg文件的地址
		/// </summary>
		[Browsable(true)]
		[Category(BASIC_TAG)]
		[Description(_BLOCKDWGFILE)]
		public string DwgFilePath
		{
			get { return m_strDwgFilePath; }
			set { m_strDwgFilePath = value; }
		}

		/// <summary>
		/// 图块的比例
		/// </summary>
		[Browsable(false)]
		[Description(_BLOCKSCALE)]
		public double Scale
		{
            get { return m_dbScale; }
			set { m_dbScale = value; }
		}

		#endregion

		#region Method
		/// <summary>
		/// Only the center point is transformed, so Width, Height and Scale keep their values even
		/// under a scaling transform.
		/// </summary>
		public override void TransformBy(GeTransformation3d form)
		{
			this.m_pt3dCenterpos.Transform(form);
		}
		#endregion
	}
}
