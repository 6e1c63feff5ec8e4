/*
 * Describes one table in a query: its name, primary key and alias, and for joined tables the
 * linking table, linking field and join type. With IsFunction set, it also carries function
 * parameters. ID returns the alias when one is set and the table name otherwise. The constructors
 * differ only in how much they fill in, and default the rest to empty strings, an Inner join and
 * the table name as alias.
 */
namespace Obdetec.Cubed.Structures
{
    using System;
    using System.Runtime.Serialization;
    using System.Collections.Generic;

    [Serializable]
    [DataContract]
    public class SQLQueryTable
    {
        private string _tablename;
        private string _primarykey;
        private string _linkingtable;
        private string _linkingtablefield;
        private SQLJoinTypes _jointype;
        private string _tablealias;
        private bool _isfunction;
        private List<object> _tablefunctionparameters;

        public SQLQueryTable()
        {
            _tablename = string.Empty;
            _primarykey = string.Empty;
            _linkingtable = string.Empty;
            _linkingtablefield = string.Empty;
            _jointype = SQLJoinTypes.Inner;
            // The alias stays empty here, so ID falls back to the table name.
            _tablealias = string.Empty;
        }

        public SQLQueryTable(string tablename, string primarykey)
        {
            _tablename = tablename;
            _primarykey = primarykey;
            _linkingtable = string.Empty;
            _linkingtablefield = string.Empty;
            _jointype = SQLJoinTypes.Inner;
            // The alias defaults to the table name, so ID equals the table name.
            _tablealias = tablename;
            _isfunction = false;
            _tablefunctionparameters = new List<object>();
        }

        public SQLQueryTable(string tablename, string primarykey, string linkingtable, string linkingtablefield, SQLJoinTypes jointype)
        {
            _tablename = tablename;
            _primarykey = primarykey;
            _linkingtable = linkingtable;
            _linkingtablefield = linkingtablefield;
            _jointype = jointype;
            _tablealias = tablename;
            _isfunction = false;
            _tablefunctionparameters = new List<object>();
        }

        public SQLQueryTable(string tablename, string primarykey, string linkingtable, string linkingtablefield, SQLJoinTypes jointype, string tablealias)
        {
            _tablename = tablename;
            _primarykey = primarykey;
            _linkingtable = linkingtable;
            _linkingtablefield = linkingtablefield;
            _jointype = jointype;
            _tablealias = tablealias;
            _isfunction = false;
            _tablefunctionparameters = new List<object>();
        }

        /// <summary>
        /// The params array is copied element by element into a new list, keeping its order, so
        /// later changes to the array do not reach this table; parameters (5, "x") give the list
        /// [5, "x"].
        /// </summary>
        public SQLQueryTable(string tablename, string primarykey, string linkingtable, string linkingtablefield, SQLJoinTypes jointype, string tablealias, bool isfunction, params object[] functionparameters)
        {
            _tablename = tablename;
            _primarykey = primarykey;
            _linkingtable = linkingtable;
            _linkingtablefield = linkingtablefield;
            _jointype = jointype;
            _tablealias = tablealias;
            _isfunction = isfunction;
            _tablefunctionparameters = new List<object>();
            foreach (object functionparameter in functionparameters)
            {
                _tablefunctionparameters.Add(functionparameter);
            }
        }

        /// <summary>
        /// Recomputed on every read and not a DataMember, so changing TableAlias or Tablename
        /// changes it.
        /// </summary>
        public string ID
        {
            get
            {
                // A null or empty alias falls back to the table name: table "Orders" with alias
                // "o" gives "o", and with alias "" gives "Orders".
                if (_tablealias != null && _tablealias != string.Empty)
                {
                    return _tablealias;
                }
                else
                {
                    return _tablename;
                }
            }
        }

        [DataMember()]
        public string Tablename
        {
            get { return _tablename; }
            set { _tablename = value; }
        }

        [DataMember()]
        public string PrimaryKey
        {
            get { return _primarykey; }
            set { _primarykey = value; }
        }

        [DataMember()]
        public string LinkingTable
        {
            get { return _linkingtable; }
            set { _linkingtable = value; }
        }

        [DataMember()]
        public string LinkingTableField
        {
            get { return _linkingtablefield; }
            set { _linkingtablefield = value; }
        }

        [DataMember()]
        public SQLJoinTypes JoinType
        {
            get { return _jointype; }
            set { _jointype = value; }
        }

        [DataMember()]
        public string TableAlias
        {
            get { return _tablealias; }
            set { _tablealias = value; }
        }

        [DataMember()]
        public bool IsFunction
        {
            // Only the function constructor sets this; the other constructors leave it false.
            get { return _isfunction; }
            set { _isfunction = value; }
        }

        [DataMember()]
        public List<object> TableFunctionParameters
        {
            get { return _tablefunctionparameters; }
            // The setter replaces the parameter list as a whole.
            set { _tablefunctionparameters = value; }
        }
    }
}
