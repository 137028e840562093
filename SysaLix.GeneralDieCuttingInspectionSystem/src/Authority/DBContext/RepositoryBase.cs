/*
 * Wraps SqlSugar so that each entity's repository offers the same CRUD and transaction calls on
 * the connection reached through DbContext.Db. Every data method goes through CurrentDb, and the
 * repository keeps no state of its own. Transactions are run on Db itself, so they cover work done
 * by every repository that uses that connection.
 */
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace SysaLix.Authority.DBContext
{
    public interface IRepositoryBase<T> : IDisposable where T : class, new()
    {
        SqlSugarClient Db { get; }
        SimpleClient<T> CurrentDb { get; }
        T GetById(object id);
        List<T> GetList();
        List<T> GetList(Expression<Func<T, bool>> whereExpression);
        bool Exist(Expression<Func<T, bool>> whereExpression);
        bool Insert(T entity);
        bool Insert(List<T> entities);
        bool Update(T entity);
        bool Update(List<T> entities);
        bool Delete(object id);
        bool Delete(Expression<Func<T, bool>> whereExpression);
        void BeginTran();
        void CommitTran();
        void RollbackTran();
    }

    /// <summary>
    /// The repository of one entity over DbContext.Db.
    /// </summary>
    public class RepositoryBase<T> : IRepositoryBase<T> where T : class, new()
    {
        /// <summary>
        /// Db is read from DbContext on each access rather than stored here.
        /// </summary>
        public SqlSugarClient Db => DbContext.Db;
        /// <summary>
        /// A new SimpleClient is built on every access; none is kept between calls.
        /// </summary>
        public SimpleClient<T> CurrentDb => new SimpleClient<T>(Db);

        public T GetById(object id) => CurrentDb.GetById(id);
        public List<T> GetList() => CurrentDb.GetList();
        public List<T> GetList(Expression<Func<T, bool>> whereExpression) => CurrentDb.GetList(whereExpression);
        /// <summary>
        /// IsAny returns true if at least one row matches.
        /// </summary>
        public bool Exist(Expression<Func<T, bool>> whereExpression) => CurrentDb.IsAny(whereExpression);
        public bool Insert(T entity) => CurrentDb.Insert(entity);
        public bool Insert(List<T> entities) => CurrentDb.InsertRange(entities);
        public bool Update(T entity) => CurrentDb.Update(entity);
        public bool Update(List<T> entities) => CurrentDb.UpdateRange(entities);
        public bool Delete(object id) => CurrentDb.DeleteById(id);
        public bool Delete(Expression<Func<T, bool>> whereExpression) => CurrentDb.Delete(whereExpression);
        /// <summary>
        /// The expected order is BeginTran, then the writes, then CommitTran, or RollbackTran if a
        /// write fails.
        /// </summary>
        public void BeginTran() => Db.BeginTran();
        public void CommitTran() => Db.CommitTran();
        public void RollbackTran() => Db.RollbackTran();

        /// <summary>
        /// There is nothing to release, because the connection is not created by this class.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
