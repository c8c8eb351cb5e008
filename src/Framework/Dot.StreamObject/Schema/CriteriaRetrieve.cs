/*
 * Builds a parameterized SELECT for one mapped entity type. CriteriaRetrieve holds a root
 * Condition, an order-by list and a row limit. A Condition ANDs its column terms and ORs its
 * nested groups. ToSql walks this tree depth-first, writing @pN placeholders and appending each
 * value to a shared parameter list, so placeholder numbers and list positions stay aligned. Column
 * names pass through EntityMap.Column, and unknown columns are dropped without error.
 */
using System;
using System.Collections.Generic;

namespace Dot.StreamObject.Schema
{
    public class CriteriaRetrieve
    {
        private Type _EntityType;
        private int _Top = 0;
        private Condition _Condition;
        private List<string> _OrderBy = new List<string>();

        public CriteriaRetrieve(Type objEntityType)
        {
            _EntityType = objEntityType;
            _Condition = new Condition(EntityMap.Get(objEntityType));
        }

        internal Type EntityType
        {
            get { return _EntityType; }
        }

        public int Top
        {
            get { return _Top; }
            set { _Top = value; }
        }

        public Condition NewCondition()
        {
            // Returns the single root condition, not a new one, so repeated calls add to the same
            // terms.
            return _Condition;
        }

        public void OrderBy(string cColumn, bool bAsc)
        {
            // Unmapped names give "" and are ignored, so a misspelt column simply drops the sort
            // key.
            string _Column = EntityMap.Get(_EntityType).Column(cColumn);
            if (_Column != "")
            {
                _OrderBy.Add(_Column + (bAsc ? " ASC" : " DESC"));
            }
        }

        internal string ToSql(List<object> objParameters)
        {
            EntityMap objMap = EntityMap.Get(_EntityType);
            string _Sql = "SELECT " + string.Join(", ", objMap.Columns) + " FROM " + objMap.TableName;
            string _Where = _Condition.ToSql(objParameters);
            if (_Where != "") { _Sql += " WHERE " + _Where; }
            if (_OrderBy.Count > 0) { _Sql += " ORDER BY " + string.Join(", ", _OrderBy); }
            // Example: Top = 10 ends the statement with " LIMIT 10"; zero or a negative value
            // means no limit.
            if (_Top > 0) { _Sql += " LIMIT " + _Top; }
            return _Sql;
        }
    }

    public class Condition
    {
        private EntityMap _Map;
        private List<KeyValuePair<string, object>> _Terms = new List<KeyValuePair<string, object>>();
        private List<Condition> _Groups = new List<Condition>();

        internal Condition(EntityMap objMap)
        {
            _Map = objMap;
        }

        public void Equals(string cColumn, object objValue)
        {
            AddTerm(cColumn, " = ", objValue);
        }

        public void GreaterThan(string cColumn, object objValue)
        {
            AddTerm(cColumn, " > ", objValue);
        }

        public void LessThan(string cColumn, object objValue)
        {
            AddTerm(cColumn, " < ", objValue);
        }

        public void Expression(string cColumn, string cText)
        {
            // Wraps the text for a contains match: "ab" becomes "%ab%", which is bound as a
            // parameter value.
            AddTerm(cColumn, " LIKE ", "%" + cText + "%");
        }

        public Condition NewCondition()
        {
            // Child groups share this map. Each group is rendered in parentheses and ORed with its
            // siblings, and the whole OR block is then ANDed with this condition's own terms.
            Condition objCondition = new Condition(_Map);
            _Groups.Add(objCondition);
            return objCondition;
        }

        private void AddTerm(string cColumn, string cOperator, object objValue)
        {
            string _Column = _Map.Column(cColumn);
            if (_Column != "")
            {
                _Terms.Add(new KeyValuePair<string, object>(_Column + cOperator, objValue));
            }
        }

        internal string ToSql(List<object> objParameters)
        {
            List<string> _Parts = new List<string>();
            foreach (KeyValuePair<string, object> objTerm in _Terms)
            {
                // The placeholder index is the list's current count, so numbering continues across
                // nested groups. Example: a term BPN_CODE with value "A" plus one group holding a
                // LIKE term renders "BPN_CODE = @p0 AND ((BPN_NAME01 LIKE @p1))".
                _Parts.Add(objTerm.Key + "@p" + objParameters.Count);
                objParameters.Add(objTerm.Value);
            }
            List<string> _Ors = new List<string>();
            foreach (Condition objGroup in _Groups)
            {
                string _Group = objGroup.ToSql(objParameters);
                if (_Group != "") { _Ors.Add("(" + _Group + ")"); }
            }
            if (_Ors.Count > 0) { _Parts.Add("(" + string.Join(" OR ", _Ors) + ")"); }
            return string.Join(" AND ", _Parts);
        }
    }
}
