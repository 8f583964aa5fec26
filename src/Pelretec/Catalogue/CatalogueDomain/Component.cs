/*
 * A catalogue component whose type is fixed at SCOM. It also refers to bolt sets through an id
 * list in Blrfarray and resolves them through Accessor.
 */
namespace Pelretec.Catalogue.CatalogueDomain
{
    using Pelretec.FrameWork.BaseType;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Pelretec.FrameWork;
    using Pelretec.Converters;
    [DisplayName("元件（Component）")]
    public class Component : CatalogueComponent
    {
        public Component()
        {
        
        }

        protected StdArrayList m_blrfarray;
        [DisplayName("螺栓集")]
        [TypeConverter(typeof (PDMSIdArrayListConverter))]
        [Category("属性")]
        [Description("引用螺栓集的一个ID列表")] 
        public virtual StdArrayList Blrfarray
        {
            get { return m_blrfarray;}
            set { m_blrfarray = value;}
        }
                /// <summary>
                /// The setter discards values, so the base constructor's assignment and any later
                /// one leave Type at SCOM.
                /// </summary>
                public override string Type
        {
            get
            {
                return "SCOM";
            }
            set
            {
                
            }
        }

        /// <summary>
        /// Resolves each ObjectId in Blrfarray through Accessor. Non-id entries are logged with
        /// this component's Id and skipped, and an id that does not resolve to a BoltSet adds a
        /// null. The result is never null; it is empty when there is no array or Accessor.
        /// </summary>
        public virtual List<BoltSet> GetBoltSetList()
        {
            List<BoltSet> result = new List<BoltSet>();
            try
            {
                if (Blrfarray != null && Blrfarray.Count > 0 && Accessor != null)
                {
                    foreach (object obj in Blrfarray)
                    {
                        ObjectId setId = obj as ObjectId;
                        if (setId == null)
                        {
                            string sDescription = string.Format("元件{0}的螺栓集中包含的值不是ID", Id);
                            ErrorManager.Error(sDescription);
                            continue;
                        }

                        BoltSet aBoltSet = Accessor.Get(setId) as BoltSet;
                        result.Add(aBoltSet);
                    }
                }
            }
            catch (Exception e)
            {
                ErrorManager.Error(e);
            }

            return result;
        }

        /// <summary>
        /// Only checks that ids are listed, without resolving them, so it can be true while
        /// GetBoltSetList yields no usable sets.
        /// </summary>
        public virtual bool ContainBoltSet()
        {
            return Blrfarray != null && Blrfarray.Count > 0;
        }
    }
}
