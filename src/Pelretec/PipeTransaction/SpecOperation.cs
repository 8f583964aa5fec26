/*
 * Wraps catalogue spec lookups used during design. A spec is found by type through SpecInterface,
 * or by ObjectId through the current catalogue module. SpecCriteria queries then return its bores,
 * types or components. Each ObjectId overload resolves the Spec and hands it to the matching Spec
 * overload. The Spec overloads return null when the spec is null, so callers must tell null apart
 * from an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pelretec.Catalogue.Interface;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.FrameWork;

namespace Pelretec.PipeTransaction
{
    /// <summary>
    /// 设计中某些用到规格表的地方公共方法封装
    /// </summary>
    internal static class SpecOperation
    {
        /// <summary>
        /// 通过规格表的类型得到列表中所有的规格表。
        /// </summary>
        /// <returns>目录列表。</returns>
        public static IList<Spec> GetAllSpec(PelretecEnum eType)
        {
            return SpecInterface.ListOfSpecByType(eType);
        }

        /// <summary>
        /// 得到默认规格表折中器件表规格
        /// </summary>
        public static Spec GetDefaultSpec(PelretecEnum eSpecTyep)
        {
            // A null or empty list yields null. Otherwise the first entry is the default, so the
            // order that ListOfSpecByType returns decides which spec that is.
            IList<Spec> listSpec = SpecInterface.ListOfSpecByType(eSpecTyep);
            if (listSpec == null || listSpec.Count < 1)
            {
                return null;
            }
            return listSpec[0];
        }

        #region 得到规格表折中器件表信息

        /// <summary>
        /// 通过规格表ID 得到所有公称直径信息
        /// </summary>
        public static IList<string> GetAllBoreBySpec(ObjectId id)
        {
            // GetSpecById gives null when no module is open or the id does not resolve to a Spec.
            // That null passes on to the Spec overload, which then returns null.
            Spec spec = GetSpecById(id);
            return SpecOperation.GetAllBoreBySpec(spec);
        }

        /// <summary>
        /// 通过规格表得到所有公称直径信息
        /// </summary>
        public static IList<string> GetAllBoreBySpec(Spec spec)
        {
            if (spec == null)
            {
                return null;
            }

            IList<string> result = null;

            SpecCriteria criteria = new SpecCriteria();
            // A fresh criteria is built on every call, so conditions from earlier queries never
            // carry over.
            result = criteria.Add(SearchFor.eAllBores).List(spec).GetListBore();
            return result;
        }

        /// <summary>
        /// 通过规格表ID 得到所有类型信息
        /// </summary>
        public static IList<string> GetAllTypeBySpec(ObjectId id)
        {
            Spec spec = GetSpecById(id);
            return SpecOperation.GetAllTypeBySpec(spec);
        }

        /// <summary>
        /// 通过规格表得到所有类型信息
        /// </summary>
        public static IList<string> GetAllTypeBySpec(Spec spec)
        {
            if (spec == null)
            {
                return null;
            }
            IList<string> result = null;

            SpecCriteria criteria = new SpecCriteria();
            result = criteria.Add(SearchFor.eAllTypes).List(spec).GetListType();
            return result;
        }

        /// <summary>
        /// 通过规格表ID,类型,公称直径得到spco信息
        /// </summary>
        public static IList<Spco> GetAllSpcoByCondition(ObjectId id,string strType,double dBore)
        {
            Spec spec = GetSpecById(id);
            return SpecOperation.GetAllSpcoByCondition(spec, strType, dBore);
        }

        /// <summary>
        /// 通过规格表、类型、公称直径得到spco信息
        /// </summary>
        public static IList<Spco> GetAllSpcoByCondition(Spec spec, string strType, double dBore)
        {
            if (spec == null)
            {
                return null;
            }
            IList<Spco> listSpco = null;
            SpecCriteria criteria = new SpecCriteria();
            // An equality condition on the type and one on bore1 are added to the same criteria
            // before it is listed against the spec. dBore is compared with eEqual as it is passed.
            listSpco = criteria.Add(SearchFor.eByType, strType, Condition.eEqual)
                                .Add(SearchFor.eByBore1, dBore, Condition.eEqual)
                                .List(spec).GetListSpco();
            return listSpco;
        }

        /// <summary>
        /// 通过规格表和类型查找规格表信息
        /// </summary>
        public static IList<Spco> GetAllSpcoByCondition(Spec spec, string strType)
        {
            if (spec == null)
            {
                return null;
            }
            IList<Spco> listSpco = null;
            SpecCriteria criteria = new SpecCriteria();
            // Only the type condition is applied here, so components of every bore for that type
            // come back.
            listSpco = criteria.Add(SearchFor.eByType, strType, Condition.eEqual)
                                .List(spec).GetListSpco();
            return listSpco;

        }
        #endregion



        /// <summary>
        /// The current module is fetched again on every call, with no caching, so lookups follow
        /// whichever module is current at the time.
        /// </summary>
        public static Module GetCataMoudle()
        {
            return SpecInterface.CurrentCataModule();

        }

        public static Spec GetSpecById(ObjectId id)
        {
            Module module = SpecOperation.GetCataMoudle();
            if (module == null)
            {
                return null;
            }

            // The as-cast turns an object that is not a Spec into null instead of throwing.
            return module.Accessor.Get(id) as Spec;
        }

    }

}
