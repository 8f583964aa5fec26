/*
 * Declares callback signatures for transaction events and content-modified state changes.
 */
namespace Pelretec.SpecTransaction.EditService
{
      public delegate void dSpecTransactionOccurred();

      public delegate void dContentModified(bool bModified);
}
