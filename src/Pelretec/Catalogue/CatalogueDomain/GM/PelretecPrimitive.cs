/*
 * Serves as the common base of the Pelretec shape classes, adding to GTBody a base point and Y and
 * Z direction values, all as strings. This class does not override Type, so it keeps whatever
 * GTBody provides. Its subclasses here override Type with a fixed code, and most of them add their
 * own fields.
 */
using System;
using System.Windows;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// PDMAX基本体类
    /// </summary>
    public class PelretecPrimitive : GTBody
    {
        #region 变量
        protected string m_strBasePx;     //相对坐标系中心点位置x
        protected string m_strBasePy;     //相对坐标系中心点位置y
        protected string m_strBasePz;     //相对坐标系中心点位置z
        /// <summary>
        /// The direction values are plain strings, and no format is enforced on them here.
        /// </summary>
        protected string m_strDirectY;		//Y的方向
        protected string m_strDirectZ;		//Z的方向
        #endregion

	

		#region 属性
		public virtual string PtBaseX
		{
			get { return m_strBasePx;	}
			set {m_strBasePx = value;	}
		}		
		public virtual string PtBaseY
		{
			get { return m_strBasePy;	}
			set { m_strBasePy = value;	}
		}
		public virtual string PtBaseZ
		{
			get { return m_strBasePz;	}
			set { m_strBasePz = value;	}
        }
        public virtual string DirectY
        {
            get { return m_strDirectY; }
            set { m_strDirectY = value; }
        }
        public virtual string DirectZ
        {
            get { return m_strDirectZ; }
            set { m_strDirectZ = value; }
        }		
		#endregion

		#region 构造函数
		/// <summary>
		/// 构造函数
		/// </summary>
		public	PelretecPrimitive()
		{
		}

		#endregion	
    } 
}
