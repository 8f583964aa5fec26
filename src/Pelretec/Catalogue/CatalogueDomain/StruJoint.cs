/*
 * Catalogue component for a joint that refers to a geometry set and a port set by ObjectId and
 * loads each on first access through Accessor, caching the result. It also stores two plain
 * strings, and its Type always reads "JOIN".
 */
using System;
using System.ComponentModel;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain
{
    public class StruJoint : CatalogueComponent
    {
        /// <summary>
        /// Caches filled by the lazy getters; the ObjectId fields below are the references they
        /// resolve.
        /// </summary>
        protected GeometrySet m_NGeometrySet;
        protected GTPortSet m_PlineSet;
        protected String m_strCtyattached;
        protected String m_strCtyowning;
        protected Pelretec.FrameWork.ObjectId m_strNgmref;
        protected Pelretec.FrameWork.ObjectId m_strPstref;

        public StruJoint()
        {
        }

        [Browsable(false)]
        public virtual GeometrySet NGeometrySet
        {
            get
            {
                // A null Ngmref yields null even when a value was assigned through the setter.
                if (Ngmref == null)
                    return null;
                if (m_NGeometrySet != null)
                    return m_NGeometrySet;
                // With no Accessor the cached value, possibly null, is returned; if Get returns
                // something that is not a GeometrySet the cache stays null and the lookup is
                // retried on the next read.
                if (Accessor != null)
                {
                    m_NGeometrySet = Accessor.Get(Ngmref) as GeometrySet;
                }
                return m_NGeometrySet;
            }
            // Only replaces the cache; Ngmref is unchanged, and a later change to Ngmref does not
            // clear a cached set.
            set
            {
                m_NGeometrySet = value;
            }
        }

        [Browsable(false)]
        public virtual GTPortSet PlineSet
        {
            get
            {
                // Reads the field rather than the virtual Pstref property, so an override of
                // Pstref does not affect this check.
                if (m_strPstref == null)
                    return null;
                if (m_PlineSet != null)
                    return m_PlineSet;

                if (Accessor != null)
                {
                    // Same caching rules as NGeometrySet: a failed or mistyped lookup is retried
                    // on the next read.
                    m_PlineSet = Accessor.Get(m_strPstref) as GTPortSet;
                }
                return m_PlineSet;
            }
            set
            {
                m_PlineSet = value;
            }
        }

        virtual public String Ctyattached
        {
            get
            {
                return m_strCtyattached;
            }
            set
            {
                m_strCtyattached = value;
            }
        }

        virtual public String Ctyowning
        {
            get
            {
                return m_strCtyowning;
            }
            set
            {
                m_strCtyowning = value;
            }
        }

        virtual public Pelretec.FrameWork.ObjectId Ngmref
        {
            get
            {
                return m_strNgmref;
            }
            set
            {
                m_strNgmref = value;
            }
        }

        virtual public Pelretec.FrameWork.ObjectId Pstref
        {
            get
            {
                return m_strPstref;
            }
            set
            {
                m_strPstref = value;
            }
        }

        /// <summary>
        /// Fixed at "JOIN"; the setter discards assignments, so a value set elsewhere through Type
        /// does not take effect.
        /// </summary>
        public override string Type
        {
            get
            {
                return "JOIN";
            }
            set
            {
            }
        }

    }
}
