/*
 * Structural joint whose Type is fixed to "PALJ" and which adds the string attributes Date and
 * Sjust.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Design.StructDomain
{
	public class PanelLinearJoint : StructJoint
	{
		protected string m_strDate;
		protected string m_strSjust;
		

        #region åæå½æ°

        /// <summary>
        /// PanelLinearJoint åæå½æ°
        /// </summary>
        public PanelLinearJoint()
		{
		}

		#endregion

		#region å±æ§

        /// <summary>
        /// Type å±æ§
        /// </summary>
		public override string Type
		{
			// The setter discards assignments, so Type always reads "PALJ" whatever loading or
			// copying code writes to it.
			get{ return "PALJ";} 
			set{}
		}

        /// <summary>
        /// Date å±æ§
        /// </summary>
		public virtual string Date
		{
			// Date is stored as a plain string; nothing parses or validates it.
			get{ return m_strDate;}
			set{ m_strDate = value;}
		}

        /// <summary>
        /// Sjust å±æ§
        /// </summary>
		public virtual string Sjust
		{
			get{ return m_strSjust;}
			set{ m_strSjust = value;}
		}

        #endregion    
    }
}
