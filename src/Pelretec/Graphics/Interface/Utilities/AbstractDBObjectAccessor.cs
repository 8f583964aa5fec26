/*
 * Base for helpers that reach one database object by its id inside a transaction. It stores the id
 * and the access settings and gives subclasses the active document's transaction manager. On
 * Dispose it hands the transaction to the virtual DisposeTransaction, which the force-commit and
 * force-abort subclasses override to commit or abort first.
 */
using System;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.Runtime;

namespace Pelretec.Graphics.Interface.Utilities
{
    /// <summary>
    /// 该类简化了数据库中对象的操作过程
    /// </summary>
    public abstract class AbstractDBObjectAccessor : IDisposable
    {
        #region 全局变量成员

        protected ITransaction Transaction;
        private IObjectId m_Id;
        public AccessMode AccessMode;
        public bool OpenErased;         //打开已删除的对象
        public bool ForceOpenOnLockedLayer; //强制打开锁定层上的对象 

        #endregion

        #region 构造析函数

        protected AbstractDBObjectAccessor(IObjectId id)
        {
            m_Id = id;
        }

        protected AbstractDBObjectAccessor(IObjectId id, AccessMode mode)
        {
            m_Id = id;
            AccessMode = mode;
        }

        #endregion

        #region 保护方法

        /// <summary>
        /// Read afresh on every access from the active document, so an active document must exist
        /// at that moment.
        /// </summary>
        protected static IDatabaseTransactionManager TransactionManager
        {
            get { return Application.Instance.DocumentManager.ActiveDocument.TransactionManager; }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// Disposes the transaction and sets the field to null, so a second call or a second
        /// Dispose does nothing.
        /// </summary>
        protected virtual void DisposeTransaction()
        {
            if (Transaction != null)
            {
                Transaction.Dispose();
                Transaction = null;
            }
        }

        #endregion

        #region 公共属性

        public IObjectId Id
        {
            get { return m_Id; }
        }

        #endregion


        #region IDisposable 成员

        void IDisposable.Dispose()
        {
            DisposeTransaction();
        }

        #endregion
    }
}
