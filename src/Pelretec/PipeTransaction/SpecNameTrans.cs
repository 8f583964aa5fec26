/*
 * Maps specification names between a stored form that carries a leading "/" and the bare form
 * shown to users, and resolves names and ids through the catalogue. Lookups by name add the prefix
 * before querying, and lookups by id strip it from the found spec's name. Null or empty input
 * yields an empty string or null rather than a query.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;

using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.Interface;
using Pelretec.CommonTransaction;
using Module = Pelretec.FrameWork.Module;

namespace Pelretec.PipeTransaction
{
	internal class SpecNameTrans
	{			
		public static string AddPrefix(string strSpecName )
		{
            if (strSpecName == null || strSpecName == "")
            {
                return "";
            }

			// A name that already starts with "/" is returned unchanged, so "abc" and "/abc" both
			// become "/abc".
			if( !strSpecName.StartsWith("/") )
			{
				return "/" + strSpecName;
			}
			else
			{
                return strSpecName;
			}
		}

        public static string RemovePrefix(string strSpecName)
        {
            if (strSpecName == null || strSpecName == "")
            {
                return "";
            }

            // Only one leading "/" is removed, so "//abc" becomes "/abc".
            if (strSpecName.StartsWith("/"))
            {
                return strSpecName.Substring(1);
            }
            else
            {
                return strSpecName;
            }
        }

        public static ObjectId GetIdByName(string strSpecName)
        {
            if (strSpecName == null || strSpecName == "")
            {
                return null;
            }

            // Prefixing first lets "abc" and "/abc" find the same spec. If several match, the
            // first one is used.
            IList <Spec> specList = SpecInterface.GetSpecByName(AddPrefix(strSpecName));
            if(specList == null || specList.Count < 1) 
            {
                return null;
            }

            return specList[0].Id;
        }

        /// <summary>
        /// 根据Id获取规格名称。
        /// </summary>
        public static string GetUINameById(ObjectId id)
        {
            // A null id, or one whose text is "=0/0", returns an empty string without touching the
            // catalogue.
            if (id == null || id.ToString() == "=0/0")
            {
                return "";
            }

            Module cataModule = SpecOperation.GetCataMoudle();
            if (cataModule == null)
            {
                return "";
            }

            Spec spec = cataModule.Accessor.Get(id) as Spec;
            if (spec == null)
            {
                return "";
            }

            return RemovePrefix(spec.Name);
        }
    }
}
