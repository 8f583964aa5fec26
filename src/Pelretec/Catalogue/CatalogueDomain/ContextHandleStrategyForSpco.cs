/*
 * Sends every catalogue data and parameter lookup for an SPCO context to the catalogue component
 * that the SPCO references.
 */
using RalriNo;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain
{
    public class ContextHandleStrategyForSpco : ContextHandleStrategyForCata
    {
        protected override CatalogueComponent Component
        {
            get
            {
                return (ContextObject as Spco).CatalogueComponent;
            }
        }

    }
}
