namespace Pelretec.Graphics.Interface.DatabaseServices
{
    using Pelretec.Graphics.Interface.Runtime;

    /// <summary>
    /// A short lived object used to manipulate a set of database objects
    /// </summary>
    public interface ITransaction : IRXObject, ITransactionOperations
    {
        /// <summary>
        /// Ends the transaction; Commit and Abort are the two ways to end it.
        /// </summary>
        void Abort();
        void Commit();

        IDatabaseTransactionManager TransactionManager { get; }
    }
}
