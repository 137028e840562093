// Stand-in for the SqlSugar ORM (not served by any registry): the members this project's code
// calls, over SQLite through Mono's Mono.Data.Sqlite. Tables are made from the entity classes
// (one column per public read/write property, [SugarColumn] read for the key, identity, nullable
// and ignored columns); rows are written with parameterised SQL and read back whole, and lambda
// conditions, orderings and counts are applied to the rows in memory.
using Mono.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;

namespace SqlSugar
{
    [AttributeUsage(AttributeTargets.Property)]
    public class SugarColumn : Attribute
    {
        public bool IsIgnore { get; set; }
        public bool IsNullable { get; set; }
        public bool IsPrimaryKey { get; set; }
        public bool IsIdentity { get; set; }
        public int Length { get; set; }
    }

    public enum DbType
    {
        Sqlite
    }

    public class ConnectionConfig
    {
        public string ConnectionString { get; set; }
        public DbType DbType { get; set; } = DbType.Sqlite;
        /// <summary>
        /// This stub never reads the flag: each call outside a transaction opens and closes its own
        /// connection whatever its value. It also defaults to true here, while SqlSugar's
        /// ConnectionConfig defaults it to false.
        /// </summary>
        public bool IsAutoCloseConnection { get; set; } = true;
    }

    /// <summary>
    /// Table and columns of one entity class.
    /// </summary>
    internal class EntityInfo
    {
        private static readonly Dictionary<Type, EntityInfo> _cache = new Dictionary<Type, EntityInfo>();

        public string Table;
        public List<ColumnInfo> Columns = new List<ColumnInfo>();
        public ColumnInfo Key;

        public static EntityInfo Get(Type type)
        {
            lock (_cache)
            {
                if (_cache.TryGetValue(type, out var info)) return info;
                info = new EntityInfo { Table = type.Name };
                foreach (var p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (!p.CanRead || !p.CanWrite || p.GetIndexParameters().Length > 0) continue;
                    var attr = p.GetCustomAttribute<SugarColumn>(true);
                    if (attr != null && attr.IsIgnore) continue;
                    var column = new ColumnInfo { Property = p, Name = p.Name, IsKey = attr?.IsPrimaryKey ?? false, IsIdentity = attr?.IsIdentity ?? false, IsNullable = attr?.IsNullable ?? false };
                    info.Columns.Add(column);
                    if (column.IsKey) info.Key = column;
                }
                // Any use of an entity without a primary key throws here, even a query or an
                // insert. SqlSugar accepts keyless entities for those and needs the key only where
                // rows are found by it.
                if (info.Key == null)
                {
                    throw new InvalidOperationException(type.Name + " has no [SugarColumn(IsPrimaryKey = true)] property");
                }
                _cache[type] = info;
                return info;
            }
        }
    }

    internal class ColumnInfo
    {
        public PropertyInfo Property;
        public string Name;
        public bool IsKey, IsIdentity, IsNullable;

        private Type ValueType => Nullable.GetUnderlyingType(Property.PropertyType) ?? Property.PropertyType;

        public string SqlType
        {
            get
            {
                var t = ValueType;
                if (t == typeof(float) || t == typeof(double) || t == typeof(decimal)) return "REAL";
                if (t == typeof(byte[])) return "BLOB";
                if (t.IsEnum || t == typeof(bool) || t.IsPrimitive) return "INTEGER";
                return "TEXT";
            }
        }

        public string Definition
        {
            get
            {
                if (IsKey) return "[" + Name + "] " + SqlType + " PRIMARY KEY" + (IsIdentity ? " AUTOINCREMENT" : "");
                bool notNull = Property.PropertyType.IsValueType && Nullable.GetUnderlyingType(Property.PropertyType) == null && !IsNullable;
                return "[" + Name + "] " + SqlType + (notNull ? " NOT NULL" : " NULL");
            }
        }

        public object ToDb(object entity)
        {
            object v = Property.GetValue(entity);
            if (v == null) return DBNull.Value;
            if (v is Enum) return Convert.ToInt64(v);
            if (v is bool b) return b ? 1L : 0L;
            if (v is DateTime d) return d.ToString("yyyy-MM-dd HH:mm:ss.fffffff", CultureInfo.InvariantCulture);
            if (v is Guid g) return g.ToString();
            if (v is float || v is double || v is decimal) return Convert.ToDouble(v, CultureInfo.InvariantCulture);
            if (v is string || v is byte[]) return v;
            if (v.GetType().IsPrimitive) return Convert.ToInt64(v, CultureInfo.InvariantCulture);
            return v.ToString();
        }

        public void FromDb(object entity, object v)
        {
            if (v == null || v is DBNull)
            {
                if (!Property.PropertyType.IsValueType || Nullable.GetUnderlyingType(Property.PropertyType) != null) Property.SetValue(entity, null);
                return;
            }
            var t = ValueType;
            object value;
            if (t.IsEnum) value = Enum.ToObject(t, Convert.ToInt64(v, CultureInfo.InvariantCulture));
            else if (t == typeof(bool)) value = Convert.ToInt64(v, CultureInfo.InvariantCulture) != 0;
            else if (t == typeof(DateTime)) value = v is DateTime dt ? dt : DateTime.Parse(Convert.ToString(v, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            else if (t == typeof(Guid)) value = v is Guid g ? g : Guid.Parse(Convert.ToString(v, CultureInfo.InvariantCulture));
            else if (t == typeof(byte[]) || t.IsInstanceOfType(v)) value = v;
            else value = Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
            Property.SetValue(entity, value);
        }
    }

    /// <summary>
    /// One database. Each call opens its own connection, except inside a transaction begun on the
    /// same thread, whose connection it uses.
    /// </summary>
    public class SqlSugarClient : IDisposable
    {
        private class Tran
        {
            public SqliteConnection Connection;
            public SqliteTransaction Transaction;
            public int Depth;
        }

        private readonly ThreadLocal<Tran> _tran = new ThreadLocal<Tran>();

        public SqlSugarClient(ConnectionConfig config)
        {
            CurrentConnectionConfig = config;
            Ado = new AdoProvider(this);
            CodeFirst = new CodeFirstProvider(this);
        }

        public ConnectionConfig CurrentConnectionConfig { get; }
        public AdoProvider Ado { get; }
        public CodeFirstProvider CodeFirst { get; }

        public ISugarQueryable<T> Queryable<T>() where T : class, new() => new ISugarQueryable<T>(this);

        public IInsertable<T> Insertable<T>(T entity) where T : class, new() => new IInsertable<T>(this, new List<T> { entity });

        public IInsertable<T> Insertable<T>(List<T> entities) where T : class, new() => new IInsertable<T>(this, entities);

        public IUpdateable<T> Updateable<T>(T entity) where T : class, new() => new IUpdateable<T>(this, new List<T> { entity });

        public IUpdateable<T> Updateable<T>(List<T> entities) where T : class, new() => new IUpdateable<T>(this, entities);

        public IDeleteable<T> Deleteable<T>() where T : class, new() => new IDeleteable<T>(this);

        public void BeginTran() => Ado.BeginTran();
        public void CommitTran() => Ado.CommitTran();
        public void RollbackTran() => Ado.RollbackTran();

        /// <summary>
        /// This does nothing here, while SqlSugar's client closes and releases its connection on
        /// Dispose. In this stub, only an open transaction's connection outlives a call, and only
        /// CommitTran or RollbackTran releases it.
        /// </summary>
        public void Dispose()
        {
        }

        internal R Use<R>(Func<SqliteConnection, SqliteTransaction, R> work)
        {
            var tran = _tran.Value;
            if (tran != null) return work(tran.Connection, tran.Transaction);
            using (var connection = new SqliteConnection(CurrentConnectionConfig.ConnectionString))
            {
                connection.Open();
                return work(connection, null);
            }
        }

        /// <summary>
        /// Runs the work in this thread's transaction, or in one of its own.
        /// </summary>
        internal R InTran<R>(Func<R> work)
        {
            BeginTran();
            try
            {
                var result = work();
                CommitTran();
                return result;
            }
            catch
            {
                RollbackTran();
                throw;
            }
        }

        internal static SqliteCommand Command(SqliteConnection connection, SqliteTransaction transaction, string sql, IList<object> values)
        {
            var command = connection.CreateCommand();
            command.Transaction = transaction;
            command.CommandText = sql;
            for (int i = 0; i < (values?.Count ?? 0); i++)
            {
                command.Parameters.Add(new SqliteParameter("@p" + i, values[i]));
            }
            return command;
        }

        internal int Execute(string sql, IList<object> values) => Use((c, t) => { using (var cmd = Command(c, t, sql, values)) return cmd.ExecuteNonQuery(); });

        internal List<T> ReadAll<T>() where T : class, new()
        {
            var info = EntityInfo.Get(typeof(T));
            return Use((c, t) =>
            {
                var list = new List<T>();
                using (var cmd = Command(c, t, "SELECT * FROM [" + info.Table + "]", null))
                using (var reader = cmd.ExecuteReader())
                {
                    var columns = new List<KeyValuePair<int, ColumnInfo>>();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        var column = info.Columns.FirstOrDefault(x => string.Equals(x.Name, reader.GetName(i), StringComparison.OrdinalIgnoreCase));
                        if (column != null) columns.Add(new KeyValuePair<int, ColumnInfo>(i, column));
                    }
                    while (reader.Read())
                    {
                        var entity = new T();
                        foreach (var pair in columns) pair.Value.FromDb(entity, reader.GetValue(pair.Key));
                        list.Add(entity);
                    }
                }
                return list;
            });
        }

        internal void BeginTranCore()
        {
            var tran = _tran.Value;
            if (tran != null)
            {
                tran.Depth++;
                return;
            }
            var connection = new SqliteConnection(CurrentConnectionConfig.ConnectionString);
            connection.Open();
            _tran.Value = new Tran { Connection = connection, Transaction = connection.BeginTransaction(), Depth = 1 };
        }

        internal void EndTranCore(bool commit)
        {
            var tran = _tran.Value;
            if (tran == null) return;
            if (commit && --tran.Depth > 0) return;
            _tran.Value = null;
            try
            {
                if (commit) tran.Transaction.Commit();
                else tran.Transaction.Rollback();
            }
            finally
            {
                tran.Connection.Dispose();
            }
        }
    }

    public class AdoProvider
    {
        private readonly SqlSugarClient _client;

        internal AdoProvider(SqlSugarClient client) => _client = client;

        public void BeginTran() => _client.BeginTranCore();
        public void CommitTran() => _client.EndTranCore(true);
        public void RollbackTran() => _client.EndTranCore(false);
    }

    public class CodeFirstProvider
    {
        private readonly SqlSugarClient _client;

        internal CodeFirstProvider(SqlSugarClient client) => _client = client;

        /// <summary>
        /// Creates each entity's table if it is missing, and adds the columns an existing table lacks.
        /// </summary>
        public void InitTables(params Type[] entityTypes)
        {
            foreach (var type in entityTypes)
            {
                var info = EntityInfo.Get(type);
                _client.Execute("CREATE TABLE IF NOT EXISTS [" + info.Table + "] (" + string.Join(", ", info.Columns.Select(x => x.Definition)) + ")", null);
                var existing = _client.Use((c, t) =>
                {
                    var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                    using (var cmd = SqlSugarClient.Command(c, t, "PRAGMA table_info([" + info.Table + "])", null))
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read()) names.Add(Convert.ToString(reader["name"]));
                    }
                    return names;
                });
                foreach (var column in info.Columns.Where(x => !existing.Contains(x.Name)))
                {
                    _client.Execute("ALTER TABLE [" + info.Table + "] ADD COLUMN [" + column.Name + "] " + column.SqlType + " NULL", null);
                }
            }
        }
    }

    /// <summary>
    /// A query over one table: the conditions, orderings and paging run on the rows read.
    /// </summary>
    public class ISugarQueryable<T> where T : class, new()
    {
        private readonly SqlSugarClient _client;
        private readonly List<Func<T, bool>> _wheres = new List<Func<T, bool>>();
        private readonly List<Func<IEnumerable<T>, IEnumerable<T>>> _orders = new List<Func<IEnumerable<T>, IEnumerable<T>>>();
        private int? _skip, _take;

        internal ISugarQueryable(SqlSugarClient client) => _client = client;

        public ISugarQueryable<T> Where(Expression<Func<T, bool>> expression)
        {
            _wheres.Add(expression.Compile());
            return this;
        }

        public ISugarQueryable<T> OrderBy<K>(Expression<Func<T, K>> expression) => Order(expression.Compile(), false);

        public ISugarQueryable<T> OrderByDescending<K>(Expression<Func<T, K>> expression) => Order(expression.Compile(), true);

        private ISugarQueryable<T> Order<K>(Func<T, K> key, bool descending)
        {
            bool first = _orders.Count == 0;
            _orders.Add(rows => first
                ? (descending ? rows.OrderByDescending(key) : rows.OrderBy(key))
                : (descending ? ((IOrderedEnumerable<T>)rows).ThenByDescending(key) : ((IOrderedEnumerable<T>)rows).ThenBy(key)));
            return this;
        }

        public ISugarQueryable<T> Skip(int count)
        {
            _skip = count;
            return this;
        }

        public ISugarQueryable<T> Take(int count)
        {
            _take = count;
            return this;
        }

        private IEnumerable<T> Rows()
        {
            IEnumerable<T> rows = _client.ReadAll<T>();
            foreach (var where in _wheres) rows = rows.Where(where);
            foreach (var order in _orders) rows = order(rows);
            if (_skip.HasValue) rows = rows.Skip(_skip.Value);
            if (_take.HasValue) rows = rows.Take(_take.Value);
            return rows;
        }

        public List<T> ToList() => Rows().ToList();
        public T[] ToArray() => Rows().ToArray();
        public T First() => Rows().FirstOrDefault();
        public T First(Expression<Func<T, bool>> expression) => Where(expression).First();
        public int Count() => Rows().Count();
        public bool Any() => Rows().Any();
        public bool Any(Expression<Func<T, bool>> expression) => Where(expression).Any();
    }

    public class IInsertable<T> where T : class, new()
    {
        private readonly SqlSugarClient _client;
        private readonly List<T> _entities;

        internal IInsertable(SqlSugarClient client, List<T> entities)
        {
            _client = client;
            _entities = entities;
        }

        /// <summary>
        /// Inserts the rows; an identity key is read back into its entity.
        /// </summary>
        public int ExecuteCommand()
        {
            var info = EntityInfo.Get(typeof(T));
            var columns = info.Columns.Where(x => !x.IsIdentity).ToList();
            string sql = "INSERT INTO [" + info.Table + "] (" + string.Join(", ", columns.Select(x => "[" + x.Name + "]")) + ") VALUES ("
                + string.Join(", ", columns.Select((x, i) => "@p" + i)) + ")";
            return _client.InTran(() => _client.Use((c, t) =>
            {
                int count = 0;
                foreach (var entity in _entities)
                {
                    using (var cmd = SqlSugarClient.Command(c, t, sql, columns.Select(x => x.ToDb(entity)).ToList()))
                    {
                        count += cmd.ExecuteNonQuery();
                    }
                    // Here every ExecuteCommand writes the new identity back into its entity.
                    // SqlSugar's plain ExecuteCommand leaves the entity's key untouched; only
                    // methods such as ExecuteReturnEntity or ExecuteCommandIdentityIntoEntity fill
                    // it in.
                    if (info.Key.IsIdentity)
                    {
                        using (var cmd = SqlSugarClient.Command(c, t, "SELECT last_insert_rowid()", null))
                        {
                            info.Key.FromDb(entity, cmd.ExecuteScalar());
                        }
                    }
                }
                return count;
            }));
        }

        public T ExecuteReturnEntity()
        {
            ExecuteCommand();
            return _entities.FirstOrDefault();
        }

        public int ExecuteReturnIdentity()
        {
            ExecuteCommand();
            return Convert.ToInt32(EntityInfo.Get(typeof(T)).Key.Property.GetValue(_entities[0]));
        }
    }

    public class IUpdateable<T> where T : class, new()
    {
        private readonly SqlSugarClient _client;
        private readonly List<T> _entities;

        internal IUpdateable(SqlSugarClient client, List<T> entities)
        {
            _client = client;
            _entities = entities;
        }

        /// <summary>
        /// Writes every column of each entity to the row with its key; gives the rows changed.
        /// </summary>
        public int ExecuteCommand()
        {
            var info = EntityInfo.Get(typeof(T));
            var columns = info.Columns.Where(x => !x.IsKey).ToList();
            string sql = "UPDATE [" + info.Table + "] SET " + string.Join(", ", columns.Select((x, i) => "[" + x.Name + "] = @p" + i))
                + " WHERE [" + info.Key.Name + "] = @p" + columns.Count;
            return _client.InTran(() => _client.Use((c, t) =>
            {
                int count = 0;
                foreach (var entity in _entities)
                {
                    var values = columns.Select(x => x.ToDb(entity)).ToList();
                    values.Add(info.Key.ToDb(entity));
                    using (var cmd = SqlSugarClient.Command(c, t, sql, values))
                    {
                        count += cmd.ExecuteNonQuery();
                    }
                }
                return count;
            }));
        }
    }

    public class IDeleteable<T> where T : class, new()
    {
        private readonly SqlSugarClient _client;
        private readonly List<Expression<Func<T, bool>>> _wheres = new List<Expression<Func<T, bool>>>();
        private readonly List<object> _ids = new List<object>();

        internal IDeleteable(SqlSugarClient client) => _client = client;

        public IDeleteable<T> Where(Expression<Func<T, bool>> expression)
        {
            _wheres.Add(expression);
            return this;
        }

        public IDeleteable<T> In(object id)
        {
            _ids.Add(id);
            return this;
        }

        /// <summary>
        /// Deletes the rows with the given keys, or those the conditions select.
        /// </summary>
        public int ExecuteCommand()
        {
            var info = EntityInfo.Get(typeof(T));
            string sql = "DELETE FROM [" + info.Table + "] WHERE [" + info.Key.Name + "] = @p0";
            return _client.InTran(() =>
            {
                var keys = new List<object>();
                foreach (var id in _ids)
                {
                    var probe = new T();
                    info.Key.Property.SetValue(probe, Convert.ChangeType(id, Nullable.GetUnderlyingType(info.Key.Property.PropertyType) ?? info.Key.Property.PropertyType, CultureInfo.InvariantCulture));
                    keys.Add(info.Key.ToDb(probe));
                }
                if (_wheres.Count > 0)
                {
                    var query = _client.Queryable<T>();
                    foreach (var where in _wheres) query.Where(where);
                    keys.AddRange(query.ToList().Select(x => info.Key.ToDb(x)));
                }
                return keys.Sum(key => _client.Execute(sql, new[] { key }));
            });
        }
    }

    /// <summary>
    /// The repository of one entity over a client.
    /// </summary>
    public class SimpleClient<T> where T : class, new()
    {
        public SimpleClient(SqlSugarClient context) => Context = context;

        public SqlSugarClient Context { get; }

        public ISugarQueryable<T> AsQueryable() => Context.Queryable<T>();
        public List<T> GetList() => Context.Queryable<T>().ToList();
        public List<T> GetList(Expression<Func<T, bool>> whereExpression) => Context.Queryable<T>().Where(whereExpression).ToList();
        public T GetById(object id)
        {
            var key = EntityInfo.Get(typeof(T)).Key;
            var probe = new T();
            key.Property.SetValue(probe, Convert.ChangeType(id, Nullable.GetUnderlyingType(key.Property.PropertyType) ?? key.Property.PropertyType, CultureInfo.InvariantCulture));
            var wanted = key.ToDb(probe);
            return Context.Queryable<T>().ToList().FirstOrDefault(x => Equals(key.ToDb(x), wanted));
        }
        public bool IsAny(Expression<Func<T, bool>> whereExpression) => Context.Queryable<T>().Any(whereExpression);
        public bool Insert(T entity) => Context.Insertable(entity).ExecuteCommand() > 0;
        public bool InsertRange(List<T> entities) => Context.Insertable(entities).ExecuteCommand() == entities.Count;
        public bool Update(T entity) => Context.Updateable(entity).ExecuteCommand() > 0;
        public bool UpdateRange(List<T> entities) => Context.Updateable(entities).ExecuteCommand() == entities.Count;
        public bool Delete(Expression<Func<T, bool>> whereExpression) => Context.Deleteable<T>().Where(whereExpression).ExecuteCommand() > 0;
        public bool DeleteById(object id) => Context.Deleteable<T>().In(id).ExecuteCommand() > 0;
    }
}
