// Stand-in for DevExpress XPO sessions (IDataLayer, SimpleDataLayer, Session, UnitOfWork): objects are loaded, saved and deleted with plain parameterised SQL on the class's table, procedures run with EXEC.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    public interface IDataLayer : IDisposable
    {
        XPDictionary Dictionary { get; }
        IDataStore ConnectionProvider { get; }
    }

    public class SimpleDataLayer : IDataLayer
    {
        public SimpleDataLayer(IDataStore provider)
            : this(new ReflectionDictionary(), provider)
        {
        }

        public SimpleDataLayer(XPDictionary dictionary, IDataStore provider)
        {
            Dictionary = dictionary;
            ConnectionProvider = provider;
        }

        public XPDictionary Dictionary { get; private set; }
        public IDataStore ConnectionProvider { get; private set; }

        // The provider belongs to whoever opened its connection.
        public void Dispose()
        {
        }
    }

    public class Session : IDisposable
    {
        /// <summary>
        /// Loaded objects are held by strong reference until Dispose, whereas XPO's default
        /// identity map holds them weakly so that objects no longer referenced can be collected.
        /// </summary>
        private readonly Dictionary<Tuple<Type, object>, object> loaded = new Dictionary<Tuple<Type, object>, object>();

        public Session(IDataLayer layer)
        {
            DataLayer = layer;
        }

        public IDataLayer DataLayer { get; private set; }
        public XPDictionary Dictionary => DataLayer.Dictionary;
        /// <summary>
        /// The option is only stored: nothing here reads it, and UPDATE statements carry no
        /// lock-field check, whereas XPO's optimistic locking compares the OptimisticLockField and
        /// throws a LockingException when the row was changed meanwhile.
        /// </summary>
        public LockingOption LockingOption { get; set; }
        internal bool IsLoading { get; private set; }

        private ConnectionProviderSql Provider
        {
            get
            {
                ConnectionProviderSql provider = DataLayer?.ConnectionProvider as ConnectionProviderSql;
                // Only a ConnectionProviderSql is accepted here, so any other IDataStore, or a
                // missing data layer, throws InvalidOperationException on the first read or write,
                // whereas an XPO session works through whichever IDataStore its layer holds.
                if (provider == null)
                    throw new InvalidOperationException("Sesja nie ma połączenia z bazą danych");
                return provider;
            }
        }

        public XPClassInfo GetClassInfo(Type classType)
        {
            return Dictionary.GetClassInfo(classType);
        }

        internal DataTable LoadRows(XPClassInfo classInfo, CriteriaOperator criteria)
        {
            List<object> values = new List<object>();
            string columns = string.Join(", ", classInfo.PersistentProperties.Select(m => Quote(m.MappingField)));
            string sql = "SELECT " + columns + " FROM " + Quote(classInfo.TableName);
            if (!ReferenceEquals(criteria, null))
                sql += " WHERE " + criteria.ToSql(values);
            DataTable table = Provider.Select(sql, values);
            table.TableName = classInfo.ClassName;
            return table;
        }

        internal IList Load(XPClassInfo classInfo, CriteriaOperator criteria)
        {
            List<object> result = new List<object>();
            XPMemberInfo key = classInfo.KeyProperty;
            foreach (DataRow row in LoadRows(classInfo, criteria).Rows)
            {
                object existing;
                Tuple<Type, object> id = key == null ? null : Tuple.Create(classInfo.ClassType, ConvertValue(row[key.MappingField], key.MemberType));
                if (id != null && loaded.TryGetValue(id, out existing))
                {
                    result.Add(existing);
                    continue;
                }
                object obj = Fill(classInfo, row);
                if (id != null)
                    loaded[id] = obj;
                result.Add(obj);
            }
            return result;
        }

        private object Fill(XPClassInfo classInfo, DataRow row)
        {
            bool wasLoading = IsLoading;
            IsLoading = true;
            try
            {
                object obj = classInfo.CreateNewObject(this);
                foreach (DataColumn column in row.Table.Columns)
                {
                    XPMemberInfo member = classInfo.PersistentProperties.FirstOrDefault(m => string.Equals(m.MappingField, column.ColumnName, StringComparison.OrdinalIgnoreCase));
                    if (member == null)
                        continue;
                    object value = row[column];
                    if (member.ReferenceType != null)
                        value = value is DBNull ? null : GetObjectByKey(member.ReferenceType, value);
                    else
                        value = ConvertValue(value, member.MemberType);
                    member.SetValue(obj, value);
                }
                XPBaseObject persistent = obj as XPBaseObject;
                if (persistent != null)
                    persistent.IsSaved = true;
                return obj;
            }
            finally
            {
                IsLoading = wasLoading;
            }
        }

        public object GetObjectByKey(XPClassInfo classInfo, object id)
        {
            XPMemberInfo key = classInfo.KeyProperty;
            object existing;
            if (loaded.TryGetValue(Tuple.Create(classInfo.ClassType, ConvertValue(id, key.MemberType)), out existing))
                return existing;
            IList found = Load(classInfo, CriteriaOperator.Parse(Quote(key.MappingField) + " = ?", id));
            return found.Count > 0 ? found[0] : null;
        }

        public T GetObjectByKey<T>(object id)
        {
            return (T)GetObjectByKey(GetClassInfo(typeof(T)), id);
        }

        // Runs the procedure with the values in order and makes one object of the class per result row.
        public ICollection GetObjectsFromSproc(XPClassInfo classInfo, string sprocName, params OperandValue[] parameters)
        {
            List<object> values = new List<object>();
            string arguments = string.Join(", ", (parameters ?? new OperandValue[0]).Select(p => p.ToSql(values)));
            DataTable table = Provider.Select("EXEC " + Quote(sprocName) + " " + arguments, values);
            IList result = classInfo.ClassType != null
                ? (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(classInfo.ClassType))
                : new ArrayList();
            foreach (DataRow row in table.Rows)
                result.Add(Fill(classInfo, row));
            return (ICollection)result;
        }

        public virtual void Save(object theObject)
        {
            Write(theObject);
        }

        public virtual void Delete(object theObject)
        {
            Remove(theObject);
        }

        internal virtual void MarkChanged(object theObject)
        {
        }

        protected void Write(object theObject)
        {
            XPClassInfo classInfo = GetClassInfo(theObject.GetType());
            XPMemberInfo key = classInfo.KeyProperty;
            XPBaseObject persistent = theObject as XPBaseObject;
            bool insert = persistent == null || !persistent.IsSaved;
            List<object> values = new List<object>();
            List<string> columns = new List<string>();
            foreach (XPMemberInfo member in classInfo.PersistentProperties)
            {
                if (member.IsKey && (member.IsAutoGenerate || !insert))
                    continue;
                object value = member.GetValue(theObject);
                if (member.ReferenceType != null && value != null)
                    value = member.ReferenceType.KeyProperty.GetValue(value);
                values.Add(value);
                columns.Add(Quote(member.MappingField));
            }
            string sql;
            if (insert)
            {
                sql = "INSERT INTO " + Quote(classInfo.TableName) + " (" + string.Join(", ", columns) + ") VALUES ("
                      + string.Join(", ", columns.Select((c, i) => "@p" + i)) + ")";
                if (key != null && key.IsAutoGenerate)
                    sql += "; SELECT SCOPE_IDENTITY()";
            }
            else
            {
                sql = "UPDATE " + Quote(classInfo.TableName) + " SET " + string.Join(", ", columns.Select((c, i) => c + " = @p" + i))
                      + " WHERE " + Quote(key.MappingField) + " = @p" + values.Count;
                values.Add(key.GetValue(theObject));
            }
            using (IDbCommand command = Provider.CreateCommand(sql, values))
            {
                object identity = command.ExecuteScalar();
                if (insert && key != null && key.IsAutoGenerate)
                    key.SetValue(theObject, ConvertValue(identity, key.MemberType));
            }
            if (persistent != null)
                persistent.IsSaved = true;
            if (key != null)
                loaded[Tuple.Create(classInfo.ClassType, key.GetValue(theObject))] = theObject;
        }

        protected void Remove(object theObject)
        {
            XPClassInfo classInfo = GetClassInfo(theObject.GetType());
            XPMemberInfo key = classInfo.KeyProperty;
            object id = key.GetValue(theObject);
            using (IDbCommand command = Provider.CreateCommand("DELETE FROM " + Quote(classInfo.TableName) + " WHERE " + Quote(key.MappingField) + " = @p0", new object[] { id }))
                command.ExecuteNonQuery();
            loaded.Remove(Tuple.Create(classInfo.ClassType, id));
            XPBaseObject persistent = theObject as XPBaseObject;
            if (persistent != null)
                persistent.IsSaved = false;
        }

        public virtual void Dispose()
        {
            loaded.Clear();
        }

        internal static string Quote(string name)
        {
            return name.Contains("[") ? name : string.Join(".", name.Split('.').Select(n => "[" + n + "]"));
        }

        internal static object ConvertValue(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value is DBNull)
                return target == type && type.IsValueType ? Activator.CreateInstance(type) : null;
            if (target.IsInstanceOfType(value))
                return value;
            if (target.IsEnum)
                return Enum.ToObject(target, Convert.ChangeType(value, Enum.GetUnderlyingType(target), CultureInfo.InvariantCulture));
            if (target == typeof(Guid))
                return value is byte[] ? new Guid((byte[])value) : new Guid(value.ToString());
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }
    }

    public class UnitOfWork : Session
    {
        /// <summary>
        /// The class has no CommitChanges, so objects queued in changed and deleted are never
        /// written to the database, unlike XPO's UnitOfWork, whose CommitChanges saves and deletes
        /// the queued objects.
        /// </summary>
        private readonly List<object> changed = new List<object>();
        private readonly List<object> deleted = new List<object>();

        public UnitOfWork(IDataLayer layer)
            : base(layer)
        {
        }

        public override void Save(object theObject)
        {
            MarkChanged(theObject);
        }

        public override void Delete(object theObject)
        {
            changed.Remove(theObject);
            if (!deleted.Contains(theObject))
                deleted.Add(theObject);
        }

        internal override void MarkChanged(object theObject)
        {
            if (!changed.Contains(theObject))
                changed.Add(theObject);
        }
    }
}
