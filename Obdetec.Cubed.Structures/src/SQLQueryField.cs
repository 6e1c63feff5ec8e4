/*
 * Describes one field of a SQL query: its table, field name, alias and function type, or a user
 * function with a name and a list of parameters. The third constructor marks the field as a user
 * function, copies the params arguments into a list and reuses the alias as the field name. ID is
 * computed on each read from the table and field name, so it follows any change to either.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.Structures
{
    [Serializable, DataContract()]
    public class SQLQueryField
    {
        private string _tablename;
        private string _fieldname;
        private string _alias;
        private SQLFieldFunctionTypes _function;
        private bool _isuserfunction;
        private string _userfunctionname;
        private List<object> _functionparameters;

        /// <summary>
        /// Defaults to the GROUP function, no user function, no parameters and empty strings.
        /// </summary>
        public SQLQueryField()
        {
            _tablename=string.Empty;
            _fieldname=string.Empty;
            _alias=string.Empty;
            _function=SQLFieldFunctionTypes.GROUP;
            _isuserfunction=false;
            _functionparameters=new List<object>();
            _userfunctionname=string.Empty;
        }
        /// <summary>
        /// A plain table field: IsUserFunction is false and the parameter list starts empty.
        /// </summary>
        public SQLQueryField(string tablename, string fieldname, string alias, SQLFieldFunctionTypes function)
        {
            _tablename=tablename;
            _fieldname=fieldname;
            _alias=alias;
            _function= function;
            _isuserfunction=false;
            _functionparameters=new List<object>();
            _userfunctionname=string.Empty;
        }
        /// <summary>
        /// For example, tablename "Sales" and alias "Total" give FieldName "Total", so ID reads
        /// "Sales.Total".
        /// </summary>
        public SQLQueryField(string tablename, string alias, string functionname, SQLFieldFunctionTypes function, params Object[] functionparameters)
        {
            _tablename=tablename;
            // The alias also fills the field name, since this constructor takes no separate field
            // name.
            _fieldname=alias;
            _alias = alias;
            _function = function;
            _isuserfunction=true;
            _functionparameters=new List<object>();
            _userfunctionname=functionname;
            // add each passed object to _functionparameters
            foreach (object c in functionparameters)
            {
                 _functionparameters.Add(c);
            }
        }

        /// <summary>
        /// Derived only; for example table "Sales" with field "Qty" gives "Sales.Qty". It has no
        /// public setter; a value set during deserialization is ignored.
        /// </summary>
        [DataMember()]
        public string ID
        {
            get { return _tablename + "." + _fieldname; }
            private set { } }
        [DataMember()]
        public string Tablename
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
        public string Alias
        {
            get { return _alias; }
            set { _alias = value; }
        }
        [DataMember()]
        public SQLFieldFunctionTypes Function
        {
            get { return _function; }
            set { _function = value; }
        }
        [DataMember()]
        public bool IsUserFunction
        {
            get { return _isuserfunction; }
            set { _isuserfunction = value; }
        }
        [DataMember()]
        public string UserFunctionName
        {
            get { return _userfunctionname; }
            set { _userfunctionname = value; }
        }
        [DataMember()]
        public List<object> FunctionParameters
        {
            get { return _functionparameters; }
            set { _functionparameters = value; }
        }
    }
}
