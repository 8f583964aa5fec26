using Pelretec.Catalogue.CatalogueDomain;

namespace Pelretec.PipeTransaction.CreateAndModifyTransaction
{
    /// <summary>
    /// Delegate that handles spec change event.
    /// </summary>
    public delegate void OnChangeSpecEvent(Spec spec);

    /// <summary>
    /// Delegate that handles spec change event for Hvac Point transaction.
    /// </summary>
    public delegate void HvacOnChangeSpecEvent(Spec spec);
}
