/*
 * Node object holding two list attributes, Invisible and Vxrefs, each a virtual get/set over a
 * protected field with no checks.
 */
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Design.Primitives
{
	public class EquipPolyhedronLoopPoint : NodeObject
	{
		/// <summary>
		/// Both lists stay null until assigned, and the setters store the caller's list reference
		/// itself, so later changes by the caller show through here.
		/// </summary>
		protected StdArrayList m_strInvisible;
		protected StdArrayList m_strVxrefs;
		

        #region åæå½æ°

        /// <summary>
        /// EquipPolyhedronLoopPoint åæå½æ°
        /// </summary>
        public EquipPolyhedronLoopPoint()
		{
		}

		#endregion

		#region å±æ§

        /// <summary>
        /// Invisible å±æ§
        /// </summary>
		public virtual StdArrayList Invisible
		{
			get{ return m_strInvisible;}
			set{ m_strInvisible = value;}
		}

        /// <summary>
        /// Vxrefs å±æ§
        /// </summary>
		public virtual StdArrayList Vxrefs
		{
			get{ return m_strVxrefs;}
			set{ m_strVxrefs = value;}
		}

        #endregion    
    }
}
