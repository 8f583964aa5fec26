/*
 * Data-set node with type "DDSE" that groups DesData children and looks them up by key. Equipment
 * reads a template's DesDdse to get design parameters and their titles.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Design.Equip;

namespace Pelretec.Design.Template
{
	public class DesDdse : DesSetBase
	{
		protected ObjectId m_strOrrf;

		public virtual ObjectId Orrf
		{
			get
			{
				return m_strOrrf;
			}
			set
			{
				m_strOrrf = value;
			}
		}

        /// <summary>
        /// Scans the children in order and returns the first DesData whose Dkey equals strKey,
        /// ignoring other child types. It returns null when nothing matches. Because string == is
        /// used, a null key matches a child whose Dkey is null.
        /// </summary>
        public virtual DesData this[string strKey]
        {
            get
            {
                foreach (NodeObject node in this.SubObjects)
                {
                    if (node is DesData)
                    {
                        DesData data = node as DesData;
                        if(data.Dkey==strKey)
                        {
                            return data;
                        }
                    }
                }
                return null;
            }
        }

        public override string Type
        {
            get { return "DDSE"; }
        }

		/// <summary>
		/// Deliberately empty, so a refresh by ruler changes nothing on this node.
		/// </summary>
		public override void RefreshByRuler()
		{
		}
	}
}
