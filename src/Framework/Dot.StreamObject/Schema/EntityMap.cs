/*
 * Caches, per entity type, the table name, the ordered column list and a column-to-property
 * lookup, all read from AttributeMapping attributes. Get builds a map on first request under a
 * lock on the shared dictionary and returns that same instance afterwards, so every criteria and
 * condition for one type shares it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Dot.StreamObject.Schema
{
    internal class EntityMap
    {
        private static Dictionary<Type, EntityMap> _Maps = new Dictionary<Type, EntityMap>();

        private string _TableName = "";
        private List<string> _Columns = new List<string>();
        private Dictionary<string, PropertyInfo> _Properties = new Dictionary<string, PropertyInfo>();

        public static EntityMap Get(Type objType)
        {
            lock (_Maps)
            {
                EntityMap objMap;
                if (!_Maps.TryGetValue(objType, out objMap))
                {
                    objMap = new EntityMap(objType);
                    _Maps[objType] = objMap;
                }
                return objMap;
            }
        }

        private EntityMap(Type objType)
        {
            foreach (PropertyInfo objProperty in objType.GetProperties())
            {
                AttributeMapping objMapping = (AttributeMapping)Attribute.GetCustomAttribute(objProperty, typeof(AttributeMapping));
                if (objMapping == null) { continue; }
                // The table name comes from the first mapped property found; mapped properties
                // naming other tables do not change it.
                if (_TableName == "") { _TableName = objMapping.TableName; }
                _Columns.Add(objMapping.ColumnName);
                _Properties[objMapping.ColumnName] = objProperty;
            }
        }

        public string TableName
        {
            get { return _TableName; }
        }

        public List<string> Columns
        {
            get { return _Columns; }
        }

        public PropertyInfo Property(string cColumn)
        {
            return _Properties[cColumn];
        }

        public string Column(string cName)
        {
            // Strips any table prefix: "IVRHDTM.IV_NO" gives "IV_NO". With no dot, LastIndexOf
            // returns -1, so the whole name is kept. Unmapped names return "".
            string _Name = cName.Substring(cName.LastIndexOf('.') + 1);
            return _Properties.ContainsKey(_Name) ? _Name : "";
        }
    }
}
