/*
 * Describes a condition on one table field: either a list of accepted values or a range between a
 * lower and an upper value. The constructor used sets FilterType. Fields for the other kind hold
 * placeholders. ID is built from the table and field names rather than stored.
 */
namespace Obdetec.Cubed.Structures
{
    using System;
    using System.Runtime.Serialization;
    using System.Collections.Generic;

    [Serializable]
    [DataContract]
    public class SQLQueryFilter
    {
        private string _tablename;
        private string _fieldname;
        private FilterTypes _filtertype;
        private List<object> _acceptablevalues;
        private object _lowervalue;
        private object _uppervalue;

        public SQLQueryFilter()
        {
            _tablename = string.Empty;
            _fieldname = string.Empty;
            // By default this is a list filter with no accepted values.
            _filtertype = FilterTypes.List;
            _acceptablevalues = new List<object>();
            // Unused bounds hold plain new object() instances rather than null.
            _lowervalue = new object();
            _uppervalue = new object();
        }

        public SQLQueryFilter(string tablename, string fieldname, List<object> acceptablevalues)
        {
            _tablename = tablename;
            _fieldname = fieldname;
            _filtertype = FilterTypes.List;
            // The caller's list is kept by reference, so later changes to it appear in the filter.
            _acceptablevalues = acceptablevalues;
            _lowervalue = new object();
            _uppervalue = new object();
        }

        public SQLQueryFilter(string tablename, string fieldname, object lowervalue, object uppervalue)
        {
            _tablename = tablename;
            _fieldname = fieldname;
            // Range filter; the accepted-values list stays empty.
            _filtertype = FilterTypes.Range;
            _acceptablevalues = new List<object>();
            _lowervalue = lowervalue;
            _uppervalue = uppervalue;
        }

        /// <summary>
        /// ID is computed; its private setter ignores the value. For example, table "Sales" and field "Amount" give
        /// "Sales.Amount". Changing TableName or FieldName changes the ID.
        /// </summary>
        [DataMember()]
        public string ID
        {
            // A null table name concatenates as an empty string, so null and "Amount" give
            // ".Amount"; two filters on the same table and field share one ID.
            get { return _tablename + "." + _fieldname; }
            private set { }
        }

        [DataMember()]
        public string TableName
        {
            get { return _tablename; }
            set { _tablename = value; }
        }

        [DataMember()]
        public string FieldName
        {
            get { return _fieldname; }
            set { _fieldname = value; }
        }

        [DataMember()]
        public FilterTypes FilterType
        {
            get { return _filtertype; }
            // Changing FilterType does not clear the values stored for the other kind.
            set { _filtertype = value; }
        }

        [DataMember()]
        public List<object> AcceptableValues
        {
            get { return _acceptablevalues; }
            set { _acceptablevalues = value; }
        }

        [DataMember()]
        public object LowerValue
        {
            get { return _lowervalue; }
            set { _lowervalue = value; }
        }

        [DataMember()]
        public object UpperValue
        {
            get { return _uppervalue; }
            set { _uppervalue = value; }
        }
    }
}
