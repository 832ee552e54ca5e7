/*
 * Disposable database context that exposes a connection, a transaction, a page count for a query
 * and transaction control. Commit and Rollback take no argument, so they end the transaction that
 * BeginTransaction started in this context.
 */
using System.Data;


namespace MobileService.Model.Context
{
    public interface IDbContextFbird : System.IDisposable
    {
        IDbConnection Conn { get; }
        IDbTransaction Transaction { get; }

        bool IsOpenConnection();

        int GetPagesCount(string sql, int pageSize, object param = null);

        /// <summary>
        /// Isolation defaults to ReadCommitted when the caller passes none.
        /// </summary>
        void BeginTransaction(IsolationLevel isolationLevel = IsolationLevel.ReadCommitted);
        void Commit();
        void Rollback();
    }
}
