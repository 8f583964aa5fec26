/*
 * Holds release data for one node: a release count and two factor lists, with the fixed type code
 * RELE, on top of what StructNodalBase provides. All properties read and write their backing
 * fields directly, with no checks or derived values.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Color = Pelretec.Graphics.GeometricModel.Color;
using Pelretec.PropertyEditor;
using Pelretec.PropertyEditor.Attributes;

namespace Pelretec.Design.StructDomain.Analysis
{
    /// <summary>
    /// Release data for an analysis node: a count plus two factor lists.
    /// </summary>
    [Serializable]
    public class StructNodalRelease : StructNodalBase
    {
        /// <summary>
        /// Stored independently of the two lists; nothing here checks that NRelease matches either
        /// list's element count.
        /// </summary>
        protected int m_nNRelease;
        protected StdArrayList m_strDflfactors;
        protected StdArrayList m_strRflfactors;


        /// <summary>
        /// Leaves the count at zero and both lists at their defaults until callers assign them.
        /// </summary>
        public StructNodalRelease() { }

        /// <summary>
        /// Type code for stored records of this release.
        /// </summary>
        public override string Type
        {
            get
            {
                return "RELE";
            }
        }

        public virtual StdArrayList Dflfactors
        {
            get
            {
                return m_strDflfactors;
            }
            set
            {
                m_strDflfactors = value;
            }
        }

        public virtual int NRelease
        {
            get
            {
                return m_nNRelease;
            }
            set
            {
                m_nNRelease = value;
            }
        }

        public virtual StdArrayList Rflfactors
        {
            get
            {
                // Returns the stored list as is; it is not rebuilt from NRelease or Dflfactors.
                return m_strRflfactors;
            }
            set
            {
                m_strRflfactors = value;
            }
        }
    }
}
