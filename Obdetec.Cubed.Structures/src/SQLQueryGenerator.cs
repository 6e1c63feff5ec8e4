/*
 * Collects the parts of a SQL query description in four GenericKeyCollections: tables, selected
 * fields, filters and sort fields. It also keeps two flags, UniqueValues and Aggregate, which are
 * only stored here. Each Add method builds the matching SQLQueryTable, SQLQueryField or
 * SQLQueryFilter and appends it; nothing in this class writes SQL text. A field must be added
 * before it can be sorted on, because AddSortField looks it up in the field collection.
 */
namespace Obdetec.Cubed.Structures
{
    using System;
    using System.Runtime.Serialization;
    using System.Collections.Generic;
    using System.Linq;

    [Serializable]
    [DataContract]
    public class SQLQueryGenerator
    {
        private bool _uniquevalues;
        private bool _aggregate;
        private GenericKeyCollection<string, SQLQueryTable> _tables;
        private GenericKeyCollection<string, SQLQueryField> _fields;
        private GenericKeyCollection<string, SQLQueryFilter> _filters;
        private GenericKeyCollection<string, SQLQueryField> _sortfields;

        public SQLQueryGenerator()
        {
            _uniquevalues = false;
            _aggregate = false;
            _tables = new GenericKeyCollection<string, SQLQueryTable>();
            _fields = new GenericKeyCollection<string, SQLQueryField>();
            _filters = new GenericKeyCollection<string, SQLQueryFilter>();
            _sortfields = new GenericKeyCollection<string, SQLQueryField>();
        }

        /// <summary>
        /// The given collections are kept by reference, and the sort fields always start empty.
        /// </summary>
        public SQLQueryGenerator(bool uniquevalues, bool aggregate, GenericKeyCollection<string, SQLQueryTable> tables, GenericKeyCollection<string, SQLQueryField> fields, GenericKeyCollection<string, SQLQueryFilter> filters)
        {
            _uniquevalues = uniquevalues;
            _aggregate = aggregate;
            _tables = tables;
            _fields = fields;
            _filters = filters;
            _sortfields = new GenericKeyCollection<string, SQLQueryField>();
        }

        public void AddPrimaryTable(string tablename, string primarykey)
        {
            // A primary table gets empty linking table and field, an Inner join type, and its own
            // name as alias.
            SQLQueryTable querytable = new SQLQueryTable(tablename, primarykey);
            _tables.Add(querytable);
        }

        public void AddPrimaryTableFromFunction(string tablename, string primarykey, string tablealias, params object[] functionparameters)
        {
            // Function tables added here are primary too: empty linking values, an Inner join, the
            // given alias, and the parameters copied in order into the table's list.
            SQLQueryTable querytable = new SQLQueryTable(tablename, primarykey, string.Empty, string.Empty, SQLJoinTypes.Inner, tablealias, true, functionparameters);
            _tables.Add(querytable);
        }

        public void AddJoinedTable(string tablename, string primarykey, string linkingtable, string linkingtablefield, SQLJoinTypes jointype)
        {
            // With no alias given, the table name is used as alias, so the table's ID is its name.
            SQLQueryTable querytable = new SQLQueryTable(tablename, primarykey, linkingtable, linkingtablefield, jointype);
            _tables.Add(querytable);
        }

        public void AddJoinedTable(string tablename, string primarykey, string linkingtable, string linkingtablefield, SQLJoinTypes jointype, string tablealias)
        {
            // The alias becomes the table's ID, which lets the same table be joined more than once
            // under different aliases.
            SQLQueryTable querytable = new SQLQueryTable(tablename, primarykey, linkingtable, linkingtablefield, jointype, tablealias);
            _tables.Add(querytable);
        }

        public void AddJoinedTableFromFunction(string tablename, string primarykey, string linkingtable, string linkingtablefield, SQLJoinTypes jointype, string tablealias, params object[] functionparameters)
        {
            SQLQueryTable querytable = new SQLQueryTable(tablename, primarykey, linkingtable, linkingtablefield, jointype, tablealias, true, functionparameters);
            _tables.Add(querytable);
        }

        public void AddField(string tablename, string fieldname, string alias, SQLFieldFunctionTypes function)
        {
            SQLQueryField queryfield = new SQLQueryField(tablename, fieldname, alias, function);
            _fields.Add(queryfield);
        }

        public void AddFieldFromFunction(string tablename, string functionname, string alias, SQLFieldFunctionTypes function, params object[] functionparameters)
        {
            SQLQueryField queryfield = new SQLQueryField(tablename, alias, functionname, function, functionparameters);
            _fields.Add(queryfield);
        }

        public void AddSortField(string tablename, string fieldname)
        {
            // Table and field names are compared after ToUpper, so after AddField("Sales",
            // "Amount", ...) a call to AddSortField("SALES", "amount") succeeds; a null name,
            // either passed in or on a stored field, throws a NullReferenceException.
            if (_fields.FirstOrDefault(delegate(SQLQueryField thisfield) { return thisfield.Tablename.ToUpper() == tablename.ToUpper() && thisfield.FieldName.ToUpper() == fieldname.ToUpper(); }) == null)
            {
                // Reached when AddSortField is called before the matching AddField.
                throw new ApplicationException("No field by the name of " + fieldname + " exists in the collection from the table " + tablename);
            }
            else
            {
                // The sort entry is a new field object that uses the field name as alias and the
                // GROUP function type; it is not the stored field itself.
                _sortfields.Add(new SQLQueryField(tablename, fieldname, fieldname, SQLFieldFunctionTypes.GROUP));
            }
        }

        public void AddListFilter(string tablename, string fieldname, List<object> acceptablevalues)
        {
            // List filter; the acceptable-values list is stored without copying.
            SQLQueryFilter queryfilter = new SQLQueryFilter(tablename, fieldname, acceptablevalues);
            _filters.Add(queryfilter);
        }

        public void AddRangeFilter(string tablename, string fieldname, object lowervalue, object uppervalue)
        {
            // Range filter; the bounds are stored as given, with no check that lower is below
            // upper.
            SQLQueryFilter queryfilter = new SQLQueryFilter(tablename, fieldname, lowervalue, uppervalue);
            _filters.Add(queryfilter);
        }

        [DataMember()]
        public bool UniqueValues
        {
            get { return _uniquevalues; }
            set { _uniquevalues = value; }
        }

        [DataMember()]
        public bool Aggregate
        {
            get { return _aggregate; }
            set { _aggregate = value; }
        }

        [DataMember()]
        public GenericKeyCollection<string, SQLQueryTable> Tables
        {
            get { return _tables; }
            set { _tables = value; }
        }

        [DataMember()]
        public GenericKeyCollection<string, SQLQueryField> Fields
        {
            get { return _fields; }
            set { _fields = value; }
        }

        [DataMember()]
        public GenericKeyCollection<string, SQLQueryFilter> Filters
        {
            get { return _filters; }
            set { _filters = value; }
        }

        [DataMember()]
        public GenericKeyCollection<string, SQLQueryField> SortFields
        {
            get { return _sortfields; }
            set { _sortfields = value; }
        }
    }
}
