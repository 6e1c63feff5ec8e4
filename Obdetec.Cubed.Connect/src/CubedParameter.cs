using System.Data;
using System.Data.OleDb;

namespace Obdetec.Cubed.Connect
{
    /// <summary>
    /// Value holder for IDbDataParameter. In this code only ParameterName and Value are read, by
    /// CubedCommand.Prepare and CubedAdapter.Update; the other properties are stored and returned
    /// unchanged.
    /// </summary>
    public class CubedParameter : IDbDataParameter
    {
        #region Members
        byte _precision;
        byte _scale;
        int _size;
        DbType _dbtype;
        ParameterDirection _direction;
        bool _isnullable;
        string _parametername;
        string _sourcecolumn;
        DataRowVersion _sourceversion;
        object _value;

        /// <summary>
        /// The precision of the parameter
        /// </summary>
        public byte Precision 
        {
            set { _precision = value; }
            get { return _precision; }
        }

        /// <summary>
        /// The scale of the parameter
        /// </summary>
        public byte Scale 
        {
            set { _scale = value; }
            get { return _scale; }
        }

        /// <summary>
        /// The size of the parameter value
        /// </summary>
        public int Size 
        {
            set { _size = value; }
            get { return _size; }
        }

        /// <summary>
        /// The type of the parameter's value
        /// </summary>
        public DbType DbType 
        {
            set { _dbtype = value; }
            get { return _dbtype; }
        }

        /// <summary>
        /// The direction of the parameter
        /// </summary>
        public ParameterDirection Direction 
        {
            set { _direction = value; }
            get { return _direction; }
        }

        /// <summary>
        /// Whether the parameter is nullable
        /// </summary>
        public bool IsNullable 
        {
            set { _isnullable = value; }
            get { return _isnullable; }
        }

        /// <summary>
        /// The name of the parameter
        /// </summary>
        public string ParameterName 
        {
            // This must be set before the parameter reaches Prepare or Update, which call string
            // methods on it. Prepare matches it against the text ignoring case; Update strips '@'
            // from both ends to find a column.
            set { _parametername = value; }
            get { return _parametername; }
        }

        /// <summary>
        /// The source column of the parameter
        /// </summary>
        public string SourceColumn 
        {
            set { _sourcecolumn = value; }
            get { return _sourcecolumn; }
        }

        /// <summary>
        /// The row version of the parameter
        /// </summary>
        public DataRowVersion SourceVersion 
        {
            set { _sourceversion = value; }
            get { return _sourceversion; }
        }

        /// <summary>
        /// The value stored in the parameter
        /// </summary>
        public object Value 
        {
            // Prepare writes this as invariant-culture text; null becomes an empty string.
            set { _value = value; }
            get { return _value; }
        }
        #endregion
    }
}
