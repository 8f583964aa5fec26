/*
 * Looks up SPWL and spec nodes in the active project's catalogue module. CurrentCataModule opens
 * the module and throws if it or its Accessor is missing; the public list methods catch that, log
 * it through ErrorManager and return null. ListOfSpecByType maps a PelretecEnum to purpose strings
 * via SpecConfig. It then keeps specs whose Purpose matches one of those strings, or whose TEXT
 * child names one. The project type decides whether this runs as an NHibernate criteria query or a
 * walk of the node tree.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.Interface
{
    /// <summary>
    /// Static lookups into the catalogue module of the active project. The project type decides the
    /// route: PELRETEC projects query through NHibernate criteria, and other projects walk the
    /// in-memory node tree.
    /// </summary>
    public static class SpecInterface
    {
        /// <summary>
        /// Every lookup here goes through this method first, so a missing module always surfaces as
        /// this exception. The module is reopened by its catalogue name on each call.
        /// </summary>
        public static FrameWork.Module CurrentCataModule()
        {
            FrameWork.Module mdlCata = FrameWork.Application.Instance().ActiveProject.
                                        OpenModule(PelretecEnumConverter.ToString(PelretecEnum.ModuleCatalogue));
            if (mdlCata == null || mdlCata.Accessor == null)
            {
                throw (new Exception("SpecInterface.CurrentCataModule: 获取当前活动工程的元件库模块失败！"));
            }
            return mdlCata;
        }
        /// <summary>
        /// Returns null, not an empty list, after any failure, because the exception is logged and
        /// swallowed. For non-PELRETEC projects, only direct children of the root with type "SPWL"
        /// are collected, each at most once.
        /// </summary>
        public static IList<Spwl> ListOfAllSpwl()
        {
            try
            {
                FrameWork.Module mdlCata = CurrentCataModule();
                IList<Spwl> spwls = null;
                // Owner is the project. Its type picks between a criteria query over all persisted
                // Spwl rows and a walk of the root's direct children.
                if (mdlCata.Owner.Type == FrameWork.ProjectType.ePelretecType)
                {
                    spwls = mdlCata.Accessor.CreateCriteria(typeof(Spwl)).List<Spwl>();
                }
                else
                {
                    spwls = new List<Spwl>();
                    foreach (NodeObject nodObj in mdlCata.Root.SubObjects)
                    {
                        if (nodObj.Type != "SPWL")
                            continue;
                        // The cast throws for a node typed SPWL that is not a Spwl object, and the
                        // catch then returns null.
                        Spwl spwl = (Spwl)nodObj;
                        if (!spwls.Contains(spwl))
                        {
                            spwls.Add(spwl);
                        }
                    }
                }
                return spwls;
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
            // Reached only after an exception was caught and logged.
            return null;
        }
        /// <summary>
        /// A null return means failure. When SpecConfig lists no purposes for specType, strTypes is
        /// null and every spec is returned unfiltered on both routes.
        /// </summary>
        public static IList<Spec> ListOfSpecByType(PelretecEnum specType)
        {
            try
            {
                FrameWork.Module mdlCata = CurrentCataModule();

                List<string> strTypes = GetSpecTypeFromEnum(specType);
                if (mdlCata.Owner.Type == FrameWork.ProjectType.ePelretecType)
                {
                    return ListOfSpecPELRETEC(strTypes,mdlCata);
                }
                else 
                {
                    return ListOfSpecPDMS(strTypes, mdlCata);
                }
                
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
            return null;
        }


        /// <summary>
        /// Runs in two passes. First, a spec joins the result when its non-blank Purpose contains a
        /// type string or is a prefix of one; e.g. Purpose "FLG" with type "FLGW" matches through
        /// StartsWith. Specs that match no type are held in spsFilter.
        /// </summary>
        private static IList<Spec> ListOfSpecPELRETEC(List<string> strTypes, FrameWork.Module cataModue)
        {
            ICriteria cri = cataModue.Accessor.CreateCriteria(typeof(Spec));
            IList<Spec> sps = cri.List<Spec>();
            if (strTypes == null)
                return sps;

            List<Spec> spsRes = new List<Spec>(); ;
            List<Spec> spsFilter = new List<Spec>();
            foreach (Spec spSub in sps)
            {
                bool boConstaint = false;
                foreach (string strType in strTypes)
                {
                    if (spSub.Purpose != null && spSub.Purpose.Trim() != string.Empty)
                    {
                        if ((spSub.Purpose.IndexOf(strType) >= 0 || strType.StartsWith(spSub.Purpose)))
                        {
                            spsRes.Add(spSub);
                            boConstaint = true;
                            break;
                        }
                    }
                }
                if (!boConstaint)
                {
                    // IndexOf keeps a spec that the query returns twice from being held twice.
                    if (spsFilter.IndexOf(spSub) < 0)
                    { spsFilter.Add(spSub); }
                }
            }

            List<Text> objs = new List<Text>();
            List<string> strTypeList = new List<string>(strTypes);
            // Second pass: gathers TEXT children of the unmatched specs whose Stext equals a type
            // string exactly. The loop below ties each one back to its spec by comparing spec.Id
            // with the text's OwnerId.
            foreach (NodeObject nodSpec in spsFilter)
            {
                foreach (NodeObject nodSub in nodSpec.SubObjects)
                {
                    if (nodSub.Type == PdmsTypeManager.TEXT
                        && strTypeList.IndexOf((nodSub as Text).Stext) >= 0)
                    {
                        objs.Add(nodSub as Text);
                    }
                }
            }

            if (objs != null && objs.Count >= 1)
            {
                foreach (Spec spec in spsFilter)
                {
                    foreach (Text text in objs)
                    {
                        if (spec.Id == text.OwnerId)
                        {
                            spsRes.Add(spec);
                            break;
                        }
                    }
                }

            }
            // Purpose matches come first in query order, followed by specs matched through a TEXT
            // child.
            return spsRes;
        }

        /// <summary>
        /// Unlike the PELRETEC route, Purpose must equal a type string exactly. Specs are gathered
        /// from the SPWL children of the module root.
        /// </summary>
        private static IList<Spec> ListOfSpecPDMS(List<string> strTypes, FrameWork.Module cataModue)
        {
            IList<Spec> sps = new List<Spec>();

            // Get from all the SPWL.
            IList<Spwl> spwls = ListOfAllSpwl();
            // ListOfAllSpwl returns null after a failure; this loop then throws, and
            // ListOfSpecByType catches and logs that.
            foreach (Spwl spwl in spwls)
            {
                foreach (NodeObject nodObj in spwl.SubObjects)
                {
                    if (nodObj.Type != "SPEC")
                        continue;
                    Spec spec = (Spec)nodObj;
                    if (strTypes == null)
                    {
                        sps.Add(spec);
                    }
                    else
                    {
                        if (ArrayContains(strTypes, spec.Purpose))
                        {
                            sps.Add(spec);
                        }
                        else
                        {
                            // Only the first TEXT child is examined. If its Stext is not a type
                            // string the search stops, even when a later TEXT child would match.
                            foreach (NodeObject nodObjSub in spec.SubObjects)
                            {
                                if (nodObjSub.Type == "TEXT")
                                {
                                    Text sText = (Text)nodObjSub;
                                    if (!ArrayContains(strTypes, sText.Stext))
                                    {
                                        break;
                                    }
                                    sps.Add(spec);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return sps;
        }

        /// <summary>
        /// Uses string ==, an ordinal and case-sensitive comparison, so "flg" does not match "FLG".
        /// A null list gives false.
        /// </summary>
        private static bool ArrayContains(List<string> strArray, string strValue)
        {
            if (strArray == null)
                return false;
            foreach (string strSub in strArray)
            {
                if (strSub == strValue)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// 从数据源库里获取到特定名称的元器件目录.
        /// </summary>
        /// <param name="strSpecName"></param>
        /// <returns></returns>
        public static IList<Spec> GetSpecByName(String strSpecName)
        {
            // The list is created before the try, so callers get an empty list, never null, when
            // the module is missing, the name is unknown, or the object is not a Spec.
            List<Spec> moduleRefList = new List<Spec>();
            try
            {
                FrameWork.Module mdlCata = CurrentCataModule();
                if (mdlCata != null && mdlCata.Accessor != null)
                {
                    // Accessor.Get is called with the spec name as its key, so at most one spec is
                    // returned.
                    Spec sp = mdlCata.Accessor.Get(strSpecName) as Spec;
                    if (sp != null)
                    {
                        moduleRefList.Add(sp);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
            return moduleRefList;
        }
        private static NodeObject CurrentCataRoot()
        {
            // Uses the same module lookup, so it throws the same way when the module is missing.
            return CurrentCataModule().Root;
        }

        private static List<string> GetSpecTypeFromEnum(PelretecEnum eSpecType)
        {
            SpecConfig specConfig = SpecConfig.Instance;
            List<string> purpose = specConfig.GetPurpose(eSpecType);

            // An empty purpose list becomes null, and the filters read null as "no filtering".
            // Null therefore means every spec, not no spec.
            if (purpose.Count == 0)
            {
                return null;
            }
            return purpose;            
        }
	} // SpecInterface
}
