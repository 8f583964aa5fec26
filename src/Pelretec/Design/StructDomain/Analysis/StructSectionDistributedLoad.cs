/*
 * A serializable section load that holds two parallel sets of data, each a force list, a moment
 * list and its own Z distance, plus a single width. Every member is a plain virtual property over
 * its field, with no checks, conversions or derived values, so consistency between the sets is
 * left to callers.
 */
using System;
using Pelretec.FrameWork;
using Color = Pelretec.Graphics.GeometricModel.Color;
using Pelretec.PropertyEditor;
using Pelretec.PropertyEditor.Attributes;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Design.StructDomain.Analysis
{
    [Serializable]
    public class StructSectionDistributedLoad : StructSectionLoad
    {
        /// <summary>
        /// The E-prefixed trio (force list, moment list, Z distance) mirrors the S-prefixed trio
        /// below; nothing here ties the list lengths together or validates them.
        /// </summary>
        protected StdArrayList m_strEForce;
        protected StdArrayList m_strEMoment;
        protected double m_dbEZDistance;
        protected StdArrayList m_strSForce;
        protected StdArrayList m_strSMoment;
        protected double m_dbSZDistance;
        protected double m_dbWidth;

        /// <summary>
        /// Leaves every list field null and every double at 0 until a setter fills them.
        /// </summary>
        public StructSectionDistributedLoad() { }

        /// <summary>
        /// Type code for this load kind; it overrides the base class's value.
        /// </summary>
        public override string Type
        {
            get
            {
                return "SDLO";
            }
        }

        public virtual StdArrayList EForce
        {
            get
            {
                return m_strEForce;
            }
            set
            {
                m_strEForce = value;
            }
        }

        public virtual StdArrayList EMoment
        {
            get
            {
                return m_strEMoment;
            }
            set
            {
                m_strEMoment = value;
            }
        }

        public virtual double EZDistance
        {
            get
            {
                return m_dbEZDistance;
            }
            set
            {
                m_dbEZDistance = value;
            }
        }

        public virtual StdArrayList SForce
        {
            get
            {
                return m_strSForce;
            }
            set
            {
                m_strSForce = value;
            }
        }

        public virtual StdArrayList SMoment
        {
            get
            {
                return m_strSMoment;
            }
            set
            {
                m_strSMoment = value;
            }
        }

        public virtual double SZDistance
        {
            get
            {
                return m_dbSZDistance;
            }
            set
            {
                m_dbSZDistance = value;
            }
        }

        public virtual double Width
        {
            get
            {
                return m_dbWidth;
            }
            set
            {
                m_dbWidth = value;
            }
        }
    }
}
