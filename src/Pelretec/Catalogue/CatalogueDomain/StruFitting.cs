/*
 * Structural fitting catalogue component whose Type always reads "SFIT" and ignores assignment. It
 * holds an attachment-type string and an Ngmref reference. NGeometrySet resolves that reference
 * through the Accessor on first read and caches the GeometrySet.
 */
using System;
using Pelretec.FrameWork;


namespace Pelretec.Catalogue.CatalogueDomain
{
    public class StruFitting : CatalogueComponent
    {
        public StruFitting(){}
        protected string m_strCtyattached;
        protected ObjectId m_strNgmref;

        protected GeometrySet m_NGeometrySet = null;

public virtual string Ctyattached
        {
            get{return m_strCtyattached;}
            set{m_strCtyattached= value;}
        }
public virtual ObjectId Ngmref
        {
            get{return m_strNgmref;}
            set{m_strNgmref= value;}
        }

	    [System.ComponentModel.Browsable(false)]
public virtual GeometrySet NGeometrySet
        {
            get{
                // A null Ngmref gives null even after a set was assigned. A failed or mistyped
                // lookup caches nothing, so it is retried on the next read.
                if (Ngmref == null)
                    return null;
                if (m_NGeometrySet != null)
                    return m_NGeometrySet;
                if (Accessor != null)
                    m_NGeometrySet = Accessor.Get(this.Ngmref) as GeometrySet;
                 return m_NGeometrySet;

            }
            set 
            {
                m_NGeometrySet = value;
            }
        }

        public override string Type
        {
            get
            {
                return "SFIT";
            }
            set
            {
            }
        }
    }
}
