/*
 * Build it on a PersistAccessor and add one ICriteria per database with Add(ICriteria) before
 * setting restrictions, order or paging. Each setting is passed only to the criteria already held,
 * so a criteria added later misses it. Setters return this for chaining, and sub-criteria calls
 * return a new CriteriaList over each criteria's sub-criteria with the same accessor. Listing runs
 * every criteria in the order they were added and joins the results one after another, so order
 * and paging act within each database, not over the whole. Read-only properties answer from the
 * first criteria.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;
using NHibernate.Transform;

namespace Pelretec.FrameWork
{
    /// <summary>
    /// One query over several databases: every setting goes to each database's criteria, and the
    /// results are the results of all of them, their nodes registered with the accessor.
    /// </summary>
    public class CriteriaList : ICriteria
    {
        /// <summary>
        /// Kept for List, which registers each NodeObject result with it, and handed on to every
        /// CriteriaList built from this one.
        /// </summary>
        private PersistAccessor m_accessor;
        /// <summary>
        /// One criteria per database, in Add order, which is also the order in which their results
        /// appear.
        /// </summary>
        private List<ICriteria> m_listCriteria = new List<ICriteria>();

        public CriteriaList(PersistAccessor accessor)
        {
            m_accessor = accessor;
        }

        /// <summary>
        /// Adds a database's criteria; Add(ICriterion) below is the overload that adds a
        /// restriction to every criteria held.
        /// </summary>
        public void Add(ICriteria criteria)
        {
            m_listCriteria.Add(criteria);
        }

        /// <summary>
        /// Each database returns its own projected rows, so an aggregate such as a sum comes back
        /// once per database, not combined.
        /// </summary>
        public ICriteria SetProjection(params IProjection[] projection)
        {
            foreach (ICriteria criteria in m_listCriteria)
            {
                criteria.SetProjection(projection);
            }
            return this;
        }

        /// <summary>
        /// Every held criteria receives the same ICriterion object.
        /// </summary>
        public ICriteria Add(ICriterion expression)
        {
            foreach (ICriteria criteria in m_listCriteria)
            {
                criteria.Add(expression);
            }
            return this;
        }

        /// <summary>
        /// Each database sorts only its own rows: with two databases the result is the first
        /// database's rows in order, then the second's, not one merged order.
        /// </summary>
        public ICriteria AddOrder(Order order)
        {
            foreach (ICriteria criteria in m_listCriteria)
            {
                criteria.AddOrder(order);
            }
            return this;
        }

        public ICriteria SetFetchMode(string associationPath, FetchMode mode)
        {
            foreach (ICriteria criteria in m_listCriteria)
            {
                criteria.SetFetchMode(associationPath, mode);
            }
            return this;
        }

        public ICriteria SetLockMode(LockMode lockMode)
        {
            foreach (ICriteria criteria in m_listCriteria)
            {
                criteria.SetLockMode(lockMode);
            }
            return this;
        }

        public ICriteria SetLockMode(string alias, LockMode lockMode)
        {
            foreach (ICriteria criteria in m_listCriteria)
            {
                criteria.SetLockMode(alias, lockMode);
            }
            return this;
        }

        public ICriteria CreateAlias(string associationPath, string alias)
        {
            foreach (ICriteria criteria in m_listCriteria)
            {
                criteria.CreateAlias(associationPath, alias);
            }
            return this;
        }

        public ICriteria CreateAlias(string associationPath, string alias, JoinType joinType)
        {
            foreach (ICriteria criteria in m_listCriteria)
            {
                criteria.CreateAlias(associationPath, alias, joinType);
            }
            return this;
        }

        public ICriteria CreateAlias(string associationPath, string alias, JoinType joinType, ICriterion withClause)
        {
            foreach (ICriteria criteria in m_listCriteria)
            {
                criteria.CreateAlias(associationPath, alias, joinType, withClause);
            }
            return this;
        }

        public ICriteria SetResultTransformer(IResultTransformer resultTransformer)
        {
            foreach (ICriteria criteria in m_listCriteria)
            {
                criteria.SetResultTransformer(resultTransformer);
            }
            return this;
        }

        /// <summary>
        /// The limit holds per database: SetMaxResults(10) over three databases can return up to 30
        /// rows.
        /// </summary>
        public ICriteria SetMaxResults(int maxResults)
        {
            foreach (ICriteria criteria in m_listCriteria)
            {
                criteria.SetMaxResults(maxResults);
            }
            return this;
        }

        /// <summary>
        /// Also per database: SetFirstResult(20) skips the first 20 rows of each database, not of
        /// the joined result.
        /// </summary>
        public ICriteria SetFirstResult(int firstResult)
        {
            foreach (ICriteria criteria in m_listCriteria)
            {
                criteria.SetFirstResult(firstResult);
            }
            return this;
        }

        public ICriteria SetFetchSize(int fetchSize)
        {
            foreach (ICriteria criteria in m_listCriteria)
            {
                criteria.SetFetchSize(fetchSize);
            }
            return this;
        }

        public ICriteria SetTimeout(int timeout)
        {
            foreach (ICriteria criteria in m_listCriteria)
            {
                criteria.SetTimeout(timeout);
            }
            return this;
        }

        public ICriteria SetCacheable(bool cacheable)
        {
            foreach (ICriteria criteria in m_listCriteria)
            {
                criteria.SetCacheable(cacheable);
            }
            return this;
        }

        public ICriteria SetCacheRegion(string cacheRegion)
        {
            foreach (ICriteria criteria in m_listCriteria)
            {
                criteria.SetCacheRegion(cacheRegion);
            }
            return this;
        }

        public ICriteria SetComment(string comment)
        {
            foreach (ICriteria criteria in m_listCriteria)
            {
                criteria.SetComment(comment);
            }
            return this;
        }

        public ICriteria SetFlushMode(FlushMode flushMode)
        {
            foreach (ICriteria criteria in m_listCriteria)
            {
                criteria.SetFlushMode(flushMode);
            }
            return this;
        }

        public ICriteria SetCacheMode(CacheMode cacheMode)
        {
            foreach (ICriteria criteria in m_listCriteria)
            {
                criteria.SetCacheMode(cacheMode);
            }
            return this;
        }

        public ICriteria SetReadOnly(bool readOnly)
        {
            foreach (ICriteria criteria in m_listCriteria)
            {
                criteria.SetReadOnly(readOnly);
            }
            return this;
        }

        /// <summary>
        /// Each held criteria gives its own sub-criteria for the path, and these are wrapped in a
        /// new list so that later settings on the returned object reach every database.
        /// </summary>
        public ICriteria CreateCriteria(string associationPath)
        {
            CriteriaList list = new CriteriaList(m_accessor);
            foreach (ICriteria criteria in m_listCriteria)
            {
                list.Add(criteria.CreateCriteria(associationPath));
            }
            return list;
        }

        public ICriteria CreateCriteria(string associationPath, JoinType joinType)
        {
            CriteriaList list = new CriteriaList(m_accessor);
            foreach (ICriteria criteria in m_listCriteria)
            {
                list.Add(criteria.CreateCriteria(associationPath, joinType));
            }
            return list;
        }

        public ICriteria CreateCriteria(string associationPath, string alias)
        {
            CriteriaList list = new CriteriaList(m_accessor);
            foreach (ICriteria criteria in m_listCriteria)
            {
                list.Add(criteria.CreateCriteria(associationPath, alias));
            }
            return list;
        }

        public ICriteria CreateCriteria(string associationPath, string alias, JoinType joinType)
        {
            CriteriaList list = new CriteriaList(m_accessor);
            foreach (ICriteria criteria in m_listCriteria)
            {
                list.Add(criteria.CreateCriteria(associationPath, alias, joinType));
            }
            return list;
        }

        public ICriteria CreateCriteria(string associationPath, string alias, JoinType joinType, ICriterion withClause)
        {
            CriteriaList list = new CriteriaList(m_accessor);
            foreach (ICriteria criteria in m_listCriteria)
            {
                list.Add(criteria.CreateCriteria(associationPath, alias, joinType, withClause));
            }
            return list;
        }

        /// <summary>
        /// Looks up the path in each database and wraps what each returns in a new list with the
        /// same accessor.
        /// </summary>
        public ICriteria GetCriteriaByPath(string path)
        {
            CriteriaList list = new CriteriaList(m_accessor);
            foreach (ICriteria criteria in m_listCriteria)
            {
                list.Add(criteria.GetCriteriaByPath(path));
            }
            return list;
        }

        public ICriteria GetCriteriaByAlias(string alias)
        {
            CriteriaList list = new CriteriaList(m_accessor);
            foreach (ICriteria criteria in m_listCriteria)
            {
                list.Add(criteria.GetCriteriaByAlias(alias));
            }
            return list;
        }

        public IList List()
        {
            IList results = new ArrayList();
            List(results);
            return results;
        }

        /// <summary>
        /// Runs the criteria one after another. Each NodeObject is registered with the accessor
        /// before it is added, and other values, such as projected columns, are added as they are.
        /// If a criteria throws, rows already taken from the earlier ones stay in results.
        /// </summary>
        public void List(IList results)
        {
            foreach (ICriteria criteria in m_listCriteria)
            {
                foreach (object obj in criteria.List())
                {
                    if (obj is NodeObject)
                    {
                        m_accessor.RegObj(obj as NodeObject);
                    }
                    results.Add(obj);
                }
            }
        }

        /// <summary>
        /// Goes through List(), so nodes are registered; a result that is not a T throws
        /// InvalidCastException.
        /// </summary>
        public IList<T> List<T>()
        {
            List<T> results = new List<T>();
            foreach (object obj in List())
            {
                results.Add((T)obj);
            }
            return results;
        }

        /// <summary>
        /// The single result over all databases; more than one throws as NHibernate does.
        /// </summary>
        public object UniqueResult()
        {
            // Uniqueness is checked over all databases together: a row-count projection over two
            // databases gives two rows, and this throws NonUniqueResultException with count 2.
            IList results = List();
            if (results.Count > 1)
            {
                throw new NonUniqueResultException(results.Count);
            }
            return results.Count == 0 ? null : results[0];
        }

        public T UniqueResult<T>()
        {
            object result = UniqueResult();
            // No result gives default(T), for example 0 for int, instead of a cast of null.
            return result == null ? default(T) : (T)result;
        }

        /// <summary>
        /// The work runs synchronously on the calling thread, the token is not consulted, and the
        /// returned task is already complete.
        /// </summary>
        public Task<IList> ListAsync(CancellationToken cancellationToken)
        {
            return Task.FromResult(List());
        }

        public Task ListAsync(IList results, CancellationToken cancellationToken)
        {
            List(results);
            // The results are already in the list by the time this task is returned.
            return Task.FromResult(0);
        }

        public Task<IList<T>> ListAsync<T>(CancellationToken cancellationToken)
        {
            return Task.FromResult(List<T>());
        }

        public Task<object> UniqueResultAsync(CancellationToken cancellationToken)
        {
            return Task.FromResult(UniqueResult());
        }

        public Task<T> UniqueResultAsync<T>(CancellationToken cancellationToken)
        {
            return Task.FromResult(UniqueResult<T>());
        }

        /// <summary>
        /// Deferred queries are not offered over several databases; both Future calls throw
        /// NotSupportedException.
        /// </summary>
        public IFutureEnumerable<T> Future<T>()
        {
            throw new NotSupportedException("CriteriaList: Future");
        }

        public IFutureValue<T> FutureValue<T>()
        {
            throw new NotSupportedException("CriteriaList: FutureValue");
        }

        /// <summary>
        /// Returns nothing, unlike the setters, so it cannot be chained.
        /// </summary>
        public void ClearOrders()
        {
            foreach (ICriteria criteria in m_listCriteria)
            {
                criteria.ClearOrders();
            }
        }

        public Type GetRootEntityTypeIfAvailable()
        {
            // Taken from the first criteria only, as are Alias and the read-only flags below; with
            // none added they give null or false.
            return m_listCriteria.Count == 0 ? null : m_listCriteria[0].GetRootEntityTypeIfAvailable();
        }

        public string Alias
        {
            get { return m_listCriteria.Count == 0 ? null : m_listCriteria[0].Alias; }
        }

        public bool IsReadOnlyInitialized
        {
            get { return m_listCriteria.Count > 0 && m_listCriteria[0].IsReadOnlyInitialized; }
        }

        public bool IsReadOnly
        {
            get { return m_listCriteria.Count > 0 && m_listCriteria[0].IsReadOnly; }
        }

        /// <summary>
        /// Each held criteria clones itself with its own settings, and the copy shares this
        /// accessor, so its nodes are registered in the same place.
        /// </summary>
        public object Clone()
        {
            CriteriaList list = new CriteriaList(m_accessor);
            foreach (ICriteria criteria in m_listCriteria)
            {
                list.Add((ICriteria)criteria.Clone());
            }
            return list;
        }
    }
}
