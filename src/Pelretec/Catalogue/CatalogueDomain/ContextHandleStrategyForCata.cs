 using System;
using System.Collections.Generic;
using RalriNo;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain
{
    /// <summary>
    /// Resolves identifiers and parameter functions in catalogue expressions against a
    /// CatalogueComponent. Every lookup that finds nothing returns 0.0, which also stands for
    /// false.
    /// </summary>
    public class ContextHandleStrategyForCata : BaseContextHandleStrategy
    {
        /// <summary>
        /// Null when the context object is not a CatalogueComponent. The lookups below then throw
        /// on DataSet or Param.
        /// </summary>
        protected virtual CatalogueComponent Component
        {
            get
            {
                return ContextObject as CatalogueComponent;
            }
        }
        /// <summary>
        /// TUBELENGTH, in any letter case, always evaluates to 500 here. Other identifiers go to
        /// the base with ContextObject, not the refObj passed in.
        /// </summary>
        public override Variant RunId(string strId, object refObj)
        {
            if (strId.ToUpper() == "TUBELENGTH")
            {
                return (Variant)500;
            }
            
            return base.RunId(strId, ContextObject);
        }
        /// <summary>
        /// The data item's Dproperty is parsed in this same context, so one data item may refer to
        /// others.
        /// </summary>
        public override Variant RunRproId(string strRpro, string strId)
        {
            Pelretec.Catalogue.CatalogueDomain.Data data = Component.DataSet[strId];
            if (data == null)
                return (Variant)0.0;

            return ExpParser.ParseExp(data.Dproperty, this); ;
        }

        public override Variant RunRproId(string strRpro, string strId, object refObj)
        {
            Pelretec.Catalogue.CatalogueDomain.Data data = Component.DataSet[strId];
            if (data == null)
                return (Variant)0.0;
            return ExpParser.ParseExp(data.Dproperty, this);
        }
        /// <summary>
        /// Returns 0.0 when no DESP data item numbered n exists.
        /// </summary>
        public override Variant DesParam(System.Collections.Generic.List<Variant> pVars)
        {
            int n = GetParam_n(pVars, 1);

            Data pData = Component.DataSet.Find("DESP", n);
            if (pData == null)
                return (Variant)0.0;

            return ExpParser.ParseExp(pData.Dproperty, this);
        }
        /// <summary>
        /// CParam(n) - This is an array defined in the PMLLIB Component Dictionary (See 19.1 of[ 7]).
        /// The array consists of 6 lines with n elements in each one. If more than n bores are required
        /// there will be more than 6 lines in the array. A negative value is used to signify the
        /// component data have either diameter or wall thickness specified.
        /// </summary>
        public override Variant CParam(List<Variant> pVars)
        {
            // One-based: n 1 reads Param[0]. Any n outside 1 to Count gives 0.0.
            int n = GetParam_n(pVars, 1);
            if ((n <= 0) || (n > Component.Param.Count))
                return 0.0;
            return (Variant)((double)Component.Param[n - 1]);
        }
        public override Variant Param(System.Collections.Generic.List<Variant> pVars)
        {
            // Same one-based rule as CParam: n outside 1 to Count gives 0.0.
            int n = GetParam_n(pVars, 1);
            if ((n < 1) || (n > Component.Param.Count))
            {
                return 0.0;
            }
            return (Variant)((double)Component.Param[n - 1]);
        }
        /// <summary>
        /// Always 0.0, whatever argument is given.
        /// </summary>
        public override Variant IParam(List<Variant> pVars)
        {

            return 0.0;
        }

        /// <summary>
        /// If RPRO specification is used with an identifier as the argument
        /// within a component scope, RPRO returns the value of the specified
        /// IDENTIFIER with the same identifier name from the enclosing PARAM
        /// data block or, if the search failed at this level, RPRO recursively
        /// searches enclosing PARAM data blocks for the specified identifier.
        /// If there is no identifier with the same name as the argument, the
        /// RPRO command returns a (logical) false value (false represented
        /// by 0.0).
        /// </summary>
        public override Variant Rpro(System.Collections.Generic.List<Variant> pVars)
        {
            // The first argument is cast to string and used as the DataSet key.
            string strDataid = (string)GetParam(pVars, 1);

            Data data = Component.DataSet[strDataid];
            if (data == null)
                return (Variant)0.0;

            return ExpParser.ParseExp(data.Dproperty, this);
        }
    } // ContextHandleStrategyForCata
}
