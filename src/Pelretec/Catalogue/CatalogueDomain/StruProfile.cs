/*
 * A catalogue component for profiles whose geometry and port sets are referenced by Gstref and
 * Pstref. Gmref and Ptref are overridden to forward to those fields, so the inherited GeometrySet
 * and PortSet lookups and the drawing code in CatalogueComponent work unchanged. GetPlines turns
 * the port set into evaluated points labelled with each port's Pskey.
 */
namespace Pelretec.Catalogue.CatalogueDomain
{
    using System.Collections.Generic;
    using Pelretec.Graphics.GeometricModel;
    using Pelretec.FrameWork;
    using Pelretec.Catalogue.CatalogueDomain.Factory;
    using Pelretec.Catalogue.CatalogueDomain.PT;
    public class StruProfile : CatalogueComponent
    {
        public StruProfile()
        {
            
        }
        protected ObjectId m_strGstref;
        #region 长参引用
        public virtual ObjectId Pstref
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

        public virtual ObjectId Gstref
        {
            get
            {

                return m_strGstref;
            }
            set
            {
                m_strGstref = value;


            }
        }
        #endregion

        /// <summary>
        /// Reads and writes go through Gstref, bypassing the base backing field.
        /// </summary>
        public override ObjectId Gmref
        {
            get
            {
                return Gstref;
            }
            set
            {
                Gstref = value;
            }

        }
        /// <summary>
        /// Reads and writes go through Pstref, bypassing the base backing field.
        /// </summary>
        public override ObjectId Ptref
        {
            get
            {
                return Pstref;
            }
            set
            {
                Pstref = value;
            }
        }

        /// <summary>
        /// Fixed to SPRF; assignments are ignored, including the base constructor's SCOM.
        /// </summary>
        public override string Type
        {
            get
            {
                return "SPRF";
            }
            set
            {
                
            }
        }

        protected ObjectId m_strPstref;

        /// <summary>
        /// Returns an empty list, not null, when no port set resolves. A port the factory fails on
        /// is logged and left out, and each returned point's Description is set to the port's
        /// Pskey.
        /// </summary>
        public IList<GmPPoint> GetPlines()
        {
            List<GmPPoint> result = new List<GmPPoint>();
            GTPortSet portset = PortSet;
            if(portset == null)
            {
                return result;
            }
            foreach(GTPPoint gtpoint in portset.SubObjects)
            {
                try
                {
                    GmPPoint gmpoint = GeometryFactory.CreatePoint(gtpoint, portset, GetContext());
                    gmpoint.Description = gtpoint.Pskey;
                    result.Add(gmpoint);
                }
                catch(System.Exception e)
                {
                    ErrorManager.Error(e);
                }
            }
            return result;
        }
    }
}
