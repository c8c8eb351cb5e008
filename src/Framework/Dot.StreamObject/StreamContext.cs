using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Reflection;
using Mono.Data.Sqlite;
using Dot.StreamObject.Schema;

namespace Dot.StreamObject
{
    public class StreamContext
    {
        /// <summary>
        /// Primary-key columns per table name, shared by every context in the process and filled
        /// once per table; the cache is never cleared, so a later change to a table's key is not
        /// seen.
        /// </summary>
        private static Dictionary<string, List<string>> _KeyColumns = new Dictionary<string, List<string>>();

        private string _ConnectionString = "";
        private bool _Writeable = false;
        private SqliteConnection _Connection;
        private SqliteTransaction _Transaction;

        /// <summary>
        /// Throws if no connection string named cDbName is configured, because the indexer then
        /// returns null and ConnectionString is read on it.
        /// </summary>
        public StreamContext(string cDbName)
        {
            _ConnectionString = ConfigurationManager.ConnectionStrings[cDbName].ConnectionString;
        }

        public bool Writeable
        {
            get { return _Writeable; }
            // Setting true opens one connection with a transaction that all later calls share
            // until Close. Setting false only clears the flag, and an open connection stays in
            // use.
            set
            {
                _Writeable = value;
                if (_Writeable && _Connection == null)
                {
                    _Connection = new SqliteConnection(_ConnectionString);
                    _Connection.Open();
                    _Transaction = _Connection.BeginTransaction();
                }
            }
        }

        /// <summary>
        /// Commits and at once begins a new transaction on the same connection, so the context
        /// stays writeable; does nothing when no transaction is open.
        /// </summary>
        public void Commit()
        {
            if (_Transaction == null) { return; }
            _Transaction.Commit();
            _Transaction = _Connection.BeginTransaction();
        }

        /// <summary>
        /// Discards the work since the last Commit or RollBack and starts a new transaction; does
        /// nothing when the context was never made writeable.
        /// </summary>
        public void RollBack()
        {
            if (_Transaction == null) { return; }
            _Transaction.Rollback();
            _Transaction = _Connection.BeginTransaction();
        }

        /// <summary>
        /// Disposes the transaction without committing it, so call Commit first to keep changes.
        /// Afterwards, each call runs on its own connection again.
        /// </summary>
        public void Close()
        {
            if (_Connection == null) { return; }
            _Transaction.Dispose();
            _Connection.Close();
            _Transaction = null;
            _Connection = null;
            _Writeable = false;
        }

        public List<EntityObject> RetrieveEntitys(CriteriaRetrieve objCriteria)
        {
            return RetrieveEntitys<EntityObject>(objCriteria);
        }

        /// <summary>
        /// The criteria writes its SQL and fills objParameters in placeholder order. Each row
        /// becomes a new instance of the criteria's EntityType, so that type must be T or derive
        /// from T, or the cast throws. Fill needs the selected columns in EntityMap column order.
        /// </summary>
        public List<T> RetrieveEntitys<T>(CriteriaRetrieve objCriteria) where T : EntityObject
        {
            List<object> objParameters = new List<object>();
            string _Sql = objCriteria.ToSql(objParameters);
            EntityMap objMap = EntityMap.Get(objCriteria.EntityType);
            List<T> objEntitys = new List<T>();
            foreach (object[] objRow in ExecuteRows(_Sql, objCriteria.Top, objParameters.ToArray()))
            {
                EntityObject objEntity = (EntityObject)Activator.CreateInstance(objCriteria.EntityType);
                Fill(objMap, objEntity, objRow);
                objEntitys.Add((T)objEntity);
            }
            return objEntitys;
        }

        /// <summary>
        /// Returns the first entity of the result, or null when there is none; all matching rows
        /// are still read unless the criteria sets Top.
        /// </summary>
        public EntityObject RetrieveEntity(CriteriaRetrieve objCriteria)
        {
            List<EntityObject> objEntitys = RetrieveEntitys(objCriteria);
            return objEntitys.Count > 0 ? objEntitys[0] : null;
        }

        /// <summary>
        /// Reloads an entity in place from its key values. When no row matches, the entity keeps
        /// its values and Verified is left as it was.
        /// </summary>
        public void RetrieveEntity(EntityObject objEntity)
        {
            EntityMap objMap = EntityMap.Get(objEntity.GetType());
            List<object> objParameters = new List<object>();
            // Columns are selected in map order so that Fill can copy them by position.
            string _Sql = "SELECT " + string.Join(", ", objMap.Columns) + " FROM " + objMap.TableName
                + " WHERE " + KeyClause(objMap, objEntity, objParameters);
            List<object[]> objRows = ExecuteRows(_Sql, 1, objParameters.ToArray());
            if (objRows.Count > 0)
            {
                Fill(objMap, objEntity, objRows[0]);
            }
        }

        public void SaveChanges(EntityObject objEntity)
        {
            EntityMap objMap = EntityMap.Get(objEntity.GetType());
            List<object> objParameters = new List<object>();
            List<string> _Names = new List<string>();
            foreach (string _Column in objMap.Columns)
            {
                _Names.Add("@p" + objParameters.Count);
                objParameters.Add(objMap.Property(_Column).GetValue(objEntity, null));
            }
            string _Sql;
            if (objEntity.Verified)
            {
                List<string> _Sets = new List<string>();
                for (int i = 0; i < _Names.Count; i++) { _Sets.Add(objMap.Columns[i] + " = " + _Names[i]); }
                _Sql = "UPDATE " + objMap.TableName + " SET " + string.Join(", ", _Sets)
                    + " WHERE " + KeyClause(objMap, objEntity, objParameters);
            }
            else
            {
                _Sql = "INSERT INTO " + objMap.TableName + " (" + string.Join(", ", objMap.Columns)
                    + ") VALUES (" + string.Join(", ", _Names) + ")";
            }
            ExecuteNonQuery(_Sql, objParameters.ToArray());
            objEntity.Verified = true;
        }

        /// <summary>
        /// Deletes the row whose key columns match the entity's current values; the entity's
        /// Verified flag is not changed.
        /// </summary>
        public void DeleteEntity(EntityObject objEntity)
        {
            EntityMap objMap = EntityMap.Get(objEntity.GetType());
            List<object> objParameters = new List<object>();
            ExecuteNonQuery("DELETE FROM " + objMap.TableName + " WHERE " + KeyClause(objMap, objEntity, objParameters), objParameters.ToArray());
        }

        internal List<string> KeyColumns(string cTableName)
        {
            lock (_KeyColumns)
            {
                List<string> _Keys;
                if (!_KeyColumns.TryGetValue(cTableName, out _Keys))
                {
                    _Keys = new List<string>();
                    foreach (object[] objRow in ExecuteRows("PRAGMA table_info(" + cTableName + ")", 0))
                    {
                        if (Convert.ToInt32(objRow[5]) > 0) { _Keys.Add((string)objRow[1]); }
                    }
                    _KeyColumns[cTableName] = _Keys;
                }
                return _Keys;
            }
        }

        /// <summary>
        /// Collects each row as an object array. An iTop of zero or less reads all rows; otherwise
        /// reading stops once iTop rows are held.
        /// </summary>
        internal List<object[]> ExecuteRows(string cSql, int iTop, params object[] objValues)
        {
            List<object[]> objRows = new List<object[]>();
            Execute(cSql, objValues, delegate (SqliteCommand objCommand)
            {
                using (SqliteDataReader objReader = objCommand.ExecuteReader())
                {
                    while ((iTop <= 0 || objRows.Count < iTop) && objReader.Read())
                    {
                        object[] objRow = new object[objReader.FieldCount];
                        objReader.GetValues(objRow);
                        objRows.Add(objRow);
                    }
                }
            });
            return objRows;
        }

        internal void ExecuteNonQuery(string cSql, params object[] objValues)
        {
            Execute(cSql, objValues, delegate (SqliteCommand objCommand) { objCommand.ExecuteNonQuery(); });
        }

        private void Execute(string cSql, object[] objValues, Action<SqliteCommand> objAction)
        {
            SqliteConnection objConnection = _Connection ?? new SqliteConnection(_ConnectionString);
            try
            {
                if (_Connection == null) { objConnection.Open(); }
                using (SqliteCommand objCommand = objConnection.CreateCommand())
                {
                    objCommand.CommandText = cSql;
                    objCommand.Transaction = _Transaction;
                    for (int i = 0; i < objValues.Length; i++)
                    {
                        objCommand.Parameters.AddWithValue("@p" + i, ToDb(objValues[i]));
                    }
                    objAction(objCommand);
                }
            }
            finally
            {
                if (_Connection == null) { objConnection.Close(); }
            }
        }

        /// <summary>
        /// Numbers each key term from the current parameter count, so key values follow any
        /// parameters already in the list. Every key column must also be a mapped property of the
        /// entity.
        /// </summary>
        private string KeyClause(EntityMap objMap, EntityObject objEntity, List<object> objParameters)
        {
            List<string> _Terms = new List<string>();
            foreach (string _Column in KeyColumns(objMap.TableName))
            {
                _Terms.Add(_Column + " = @p" + objParameters.Count);
                objParameters.Add(objMap.Property(_Column).GetValue(objEntity, null));
            }
            return string.Join(" AND ", _Terms);
        }

        /// <summary>
        /// A default DateTime is written as NULL, and other dates as invariant text with a
        /// four-digit year, month, day and 24-hour time; null becomes DBNull.
        /// </summary>
        private static object ToDb(object objValue)
        {
            if (objValue is DateTime)
            {
                DateTime _Date = (DateTime)objValue;
                if (_Date == new DateTime()) { return DBNull.Value; }
                return _Date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            return objValue ?? DBNull.Value;
        }

        /// <summary>
        /// Copies row values to properties by position in map column order, then marks the entity
        /// verified.
        /// </summary>
        private static void Fill(EntityMap objMap, EntityObject objEntity, object[] objRow)
        {
            for (int i = 0; i < objMap.Columns.Count; i++)
            {
                PropertyInfo objProperty = objMap.Property(objMap.Columns[i]);
                objProperty.SetValue(objEntity, FromDb(objRow[i], objProperty.PropertyType), null);
            }
            objEntity.Verified = true;
        }

        /// <summary>
        /// A NULL becomes an empty string for string properties and the type's default otherwise:
        /// zero for int, null for decimal?, and the default DateTime that ToDb stored as NULL.
        /// Other values convert to the property type, or to its underlying type when the type is
        /// nullable, so a stored rate becomes a decimal for a decimal? property.
        /// </summary>
        private static object FromDb(object objValue, Type objType)
        {
            if (objValue == null || objValue is DBNull)
            {
                if (objType == typeof(string)) { return ""; }
                return Activator.CreateInstance(objType);
            }
            return Convert.ChangeType(objValue, Nullable.GetUnderlyingType(objType) ?? objType, CultureInfo.InvariantCulture);
        }
    }
}
