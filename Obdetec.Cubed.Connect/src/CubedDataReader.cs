/*
 * Presents the first table of a DataSet as a forward-only IDataReader. A cursor made of
 * _currentindex and _currentrecord starts before the first row at -1; Read and NextResult both
 * move it one row forward and set _currentrecord to null once the rows run out. Typed getters
 * convert the current row's value with Convert and need a table, a current row and an in-range
 * column, throwing CubeConnectionException otherwise, while schema members such as GetName and
 * GetFieldType need only the table. Close and Dispose drop the DataSet, after which every member
 * that checks it throws the no-records error.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.Connect
{
    public class CubedDataReader:IDataReader
    {
        /// <summary>
        /// Only Tables[0] of this set is ever read; any other tables are ignored.
        /// </summary>
        private DataSet _records;
        private DataRow _currentrecord;
        /// <summary>
        /// -1 means before the first row; it is not reset when the rows run out, so after the end
        /// it stays at the last row's index.
        /// </summary>
        private int _currentindex;

        public CubedDataReader()
        {
            // The parameterless form holds a DataSet with no tables, so every member that checks
            // for a table throws the no-records error.
            _records = new DataSet();
            _currentrecord = null;
            _currentindex = -1;
        }

        public CubedDataReader(DataSet records)
        {
            // The DataSet is stored as given rather than copied, so later changes to it through
            // other references show up in this reader.
            _records = records;
            _currentrecord = null;
            _currentindex = -1;
        }
        public void Close()
        {
            // Nulling _records is what makes later calls fail with the no-records error and makes
            // IsClosed return true.
            _records = null;
            _currentrecord = null;
            _currentindex = -1;
        }

        /// <summary>
        /// Reports the row count of the first table rather than a nesting depth; a DataSet with no
        /// tables throws.
        /// </summary>
        public int Depth
        {
            get 
            {
                if (_records != null && _records.Tables.Count > 0)
                {
                    return _records.Tables[0].Rows.Count;
                }
                else
                {
                    throw new CubeConnectionException("There are no records in the collection.", null, string.Empty);
                }
            }
        }

        public DataTable GetSchemaTable()
        {
            if (_records != null && _records.Tables.Count > 0)
            {
                // Copy brings both schema and rows; clearing the rows leaves an empty table with
                // the same columns and column types.
                DataTable schema = _records.Tables[0].Copy();
                schema.Rows.Clear();
                return schema;
            }
            else
            {
                throw new CubeConnectionException("There are no records in the collection.", null, string.Empty);
            }
        }

        public bool IsClosed
        {
            get 
            {
                // A reader counts as closed before the first Read and after Read returns false, as
                // well as after Close, because each of these leaves _currentrecord null.
                if (_records == null || _records.Tables.Count<1 || _currentrecord == null)
                    return true;
                else
                    return false;
            }
        }

        // NextResult() works the same way as Read() as it pertains to this
        // provider.  In .NET a command can return multiple result sets, so a next result is that
        // set.  Here there is only one set per command.
        public bool NextResult()
        {
            if (_records != null && _records.Tables.Count > 0)
            {
                // Example with two rows: the first call moves -1 to 0 and the second 0 to 1, both
                // returning true; the third finds 2 not above 2, clears the row and returns false,
                // and every later call returns false too.
                if (_records.Tables[0].Rows.Count > (_currentindex + 1))
                {
                    _currentindex++;
                    _currentrecord = _records.Tables[0].Rows[_currentindex];
                    return true;
                }
                else
                {
                    _currentrecord = null;

                    return false;
                }
            }
            else
            {
                throw new CubeConnectionException("There are no records in the collection.", null, string.Empty);
            }
        }

        /// <summary>
        /// Read and NextResult are the same operation; both advance one row within the single
        /// table.
        /// </summary>
        public bool Read()
        {
            return NextResult();
        }

        /// <summary>
        /// This may not make sense within this context
        /// It returns the index of the current record
        /// </summary>
        public int RecordsAffected
        {
            get 
            {
                if (_records != null && _records.Tables.Count>0)
                {
                    // Returns -1 before the first Read and afterwards the zero-based index of the
                    // row last moved to.
                    return _currentindex;
                }
                else
                {
                    throw new CubeConnectionException("There are no records in the collection.", null, string.Empty);
                }
            }
        }
        
        public void Dispose()
        {
            Close();
        }

        public int FieldCount
        {
            get 
            {
                if (_records != null && _records.Tables.Count > 0)
                {
                    return _records.Tables[0].Columns.Count;
                }
                else
                {
                    throw new CubeConnectionException("There are no records in the collection.", null, string.Empty);
                }
            }
        }

        public bool GetBoolean(int index)
        {
            // Convert.ToBoolean accepts booleans, numbers (nonzero is true) and the strings "True"
            // or "False"; a DBNull value throws InvalidCastException, so test IsDBNull first.
            if (_records != null && _records.Tables.Count > 0 && _currentrecord != null && _records.Tables[0].Columns.Count > index)
            {
                return Convert.ToBoolean(_currentrecord[index]);
            }
            else
            {
                // Any failed check other than a missing table, including an index past the last
                // column, produces the no-current-row message; the same pattern repeats in the
                // typed getters below.
                if (_records == null || _records.Tables.Count<1)
                {
                    throw new CubeConnectionException("There are no records in the collection.", null, string.Empty);
                }
                else
                {
                    throw new CubeConnectionException("There is no current row in the collection. Use Read() to advance to the next row in the collection", null, string.Empty);
                }
            }
        }

        public byte GetByte(int index)
        {
            if (_records != null && _records.Tables.Count > 0 && _currentrecord != null && _records.Tables[0].Columns.Count>index)
            {
                // Convert.ToByte throws OverflowException for values outside 0 to 255, for example
                // 300.
                return Convert.ToByte(_currentrecord[index]);
            }
            else
            {
                if (_records == null || _records.Tables.Count < 1)
                {
                    throw new CubeConnectionException("There are no records in the collection.", null, string.Empty);
                }
                else
                {
                    throw new CubeConnectionException("There is no current row in the collection. Use Read() to advance to the next row in the collection", null, string.Empty);
                }
            }
        }

        // In ADO.NET this gets the number of bytes available from the field index
        public long GetBytes(int index, long fieldoffset, byte[] buffer, int bufferoffset, int length)
        {
            // The buffer is rebuilt as a list: it is truncated or zero-padded to exactly
            // bufferoffset bytes, then the requested field bytes are appended, and the list is
            // copied back into the caller's buffer. Example: bufferoffset 2, fieldoffset 3,
            // length 4 keeps the first 2 buffer bytes, writes field bytes 3 to 6 after them, and
            // returns 4.
            if (_records != null && _records.Tables.Count > 0 && _currentrecord != null && _records.Tables[0].Columns.Count > index)
            {
                List<byte> bufferlist = new List<byte>(buffer);
                
                if (bufferlist.Count > bufferoffset)
                {
                    bufferlist.RemoveRange(bufferoffset, bufferlist.Count - bufferoffset);
                }
                else if (bufferlist.Count < bufferoffset)
                {
                    while (bufferlist.Count < bufferoffset)
                    {
                        bufferlist.Add(byte.MinValue);
                    }
                }

                // The cast needs the column to hold a byte array; a value of any other type throws
                // InvalidCastException.
                byte[] field = (byte[])_currentrecord[index];
                
                // Example: a 5-byte field with fieldoffset 3 and length 4 needs 7 bytes and throws
                // here.
                if (field.Length<(fieldoffset +length))
                    throw new CubeConnectionException("The field does not contain enough characters to fulfill the field offset and length requirements given.", null, string.Empty);

                long count = length;

                for (long i = fieldoffset; i < fieldoffset+length; i++)
                {
                    bufferlist.Add(field[Convert.ToInt32(i)]);
                }

                // buffer must hold at least bufferoffset + length elements or CopyTo throws
                // ArgumentException; elements after that range keep their old values.
                bufferlist.CopyTo(buffer);

                return count;
            }
            else
            {
                if (_records == null || _records.Tables.Count < 1)
                {
                    throw new CubeConnectionException("There are no records in the collection.", null, string.Empty);
                }
                else
                {
                    throw new CubeConnectionException("There is no current row in the collection. Use Read() to advance to the next row in the collection", null, string.Empty);
                }
            }
        }

        public char GetChar(int index)
        {
            if (_records != null && _records.Tables.Count > 0 && _currentrecord != null && _records.Tables[0].Columns.Count > index)
            {
                // Convert.ToChar of a string needs exactly one character; a longer or empty string
                // throws FormatException.
                return Convert.ToChar(_currentrecord[index]);
            }
            else
            {
                if (_records == null || _records.Tables.Count < 1)
                {
                    throw new CubeConnectionException("There are no records in the collection.", null, string.Empty);
                }
                else
                {
                    throw new CubeConnectionException("There is no current row in the collection. Use Read() to advance to the next row in the collection", null, string.Empty);
                }
            }
        }

        /// <summary>
        /// Works like GetBytes on the field's string form: the buffer is cut or space-padded to
        /// bufferoffset characters, the characters from fieldoffset for length are appended, and
        /// the list is copied back. Example: field "abcdef", fieldoffset 1, length 3, bufferoffset
        /// 0 puts 'b', 'c', 'd' at the start of buffer and returns 3.
        /// </summary>
        public long GetChars(int index, long fieldoffset, char[] buffer, int bufferoffset, int length)
        {
            if (_records != null && _records.Tables.Count > 0 && _currentrecord != null && _records.Tables[0].Columns.Count > index)
            {
                List<char> bufferlist = new List<char>(buffer);

                if (bufferlist.Count > bufferoffset)
                {
                    bufferlist.RemoveRange(bufferoffset, bufferlist.Count - bufferoffset);
                }
                else if (bufferlist.Count < bufferoffset)
                {
                    while (bufferlist.Count < bufferoffset)
                    {
                        bufferlist.Add(' ');
                    }
                }

                // GetString repeats the row and column checks and turns DBNull into an empty
                // string, so a DBNull field fails the length check whenever fieldoffset + length
                // is above zero.
                string field = this.GetString(index);

                if (field.Length < (fieldoffset + length))
                    throw new CubeConnectionException("The field does not contain enough characters to fulfill the field offset and length requirements given.", null, string.Empty);

                long count = length;

                for (long i = fieldoffset; i < fieldoffset+length; i++)
                {
                    bufferlist.Add(field[Convert.ToInt32(i)]);
                }

                bufferlist.CopyTo(buffer);

                return count;
            }
            else
            {
                if (_records == null || _records.Tables.Count < 1)
                {
                    throw new CubeConnectionException("There are no records in the collection.", null, string.Empty);
                }
                else
                {
                    throw new CubeConnectionException("There is no current row in the collection. Use Read() to advance to the next row in the collection", null, string.Empty);
                }
            }
        }

        public IDataReader GetData(int index)
        {
            if (_records != null && _records.Tables.Count > 0 && _currentrecord != null && _records.Tables[0].Columns.Count > index)
            {
                // Create a new containing data set that only has one column in it
                DataSet wrapper = new DataSet();
                // The whole first table is copied, rows included, so the new reader walks every
                // row but sees only the chosen column; it starts before its first row and needs
                // its own Read.
                wrapper.Tables.Add(_records.Tables[0].Copy());
                // Columns are removed from the last one down so that each removal does not shift
                // positions still to be visited; with three columns and index 1, column 2 and then
                // column 0 are removed.
                for (int i = wrapper.Tables[0].Columns.Count-1;i>-1 ;i--)
                {
                    if (i != index)
                    {
                        wrapper.Tables[0].Columns.RemoveAt(i);
                    }
                }
                return new CubedDataReader(wrapper);
            }
            else
            {
                if (_records == null || _records.Tables.Count < 1)
                {
                    throw new CubeConnectionException("There are no records in the collection.", null, string.Empty);
                }
                else
                {
                    throw new CubeConnectionException("There is no current row in the collection. Use Read() to advance to the next row in the collection", null, string.Empty);
                }
            }
        }

        public string GetDataTypeName(int index)
        {
            if (this._records != null && this._records.Tables.Count > 0 && _records.Tables[0].Columns.Count > index)
            {
                // Type.ToString gives the full type name, such as System.Int32; no current row is
                // needed.
                return this._records.Tables[0].Columns[index].DataType.ToString();
            }
            else
            {
                if (_records == null || _records.Tables.Count < 1)
                {
                    throw new CubeConnectionException("There are no records in the collection.", null, string.Empty);
                }
                else
                {
                    throw new CubeConnectionException("There is no field at the given index.", null, string.Empty);
                }
            }
        }

        public DateTime GetDateTime(int index)
        {
            if (_records != null && _records.Tables.Count > 0 && _currentrecord != null && _records.Tables[0].Columns.Count > index)
            {
                return Convert.ToDateTime(_currentrecord[index]);
            }
            else
            {
                if (_records == null || _records.Tables.Count < 1)
                {
                    throw new CubeConnectionException("There are no records in the collection.", null, string.Empty);
                }
                else
                {
                    throw new CubeConnectionException("There is no current row in the collection. Use Read() to advance to the next row in the collection", null, string.Empty);
                }
            }
        }

        public decimal GetDecimal(int index)
        {
            if (_records != null && _records.Tables.Count > 0 && _currentrecord != null && _records.Tables[0].Columns.Count > index)
            {
                return Convert.ToDecimal(_currentrecord[index]);
            }
            else
            {
                if (_records == null || _records.Tables.Count < 1)
                {
                    throw new CubeConnectionException("There are no records in the collection.", null, string.Empty);
                }
                else
                {
                    throw new CubeConnectionException("There is no current row in the collection. Use Read() to advance to the next row in the collection", null, string.Empty);
                }
            }
        }

        public double GetDouble(int index)
        {
            if (_records != null && _records.Tables.Count > 0 && _currentrecord != null && _records.Tables[0].Columns.Count > index)
            {
                return Convert.ToDouble(_currentrecord[index]);
            }
            else
            {
                if (_records == null || _records.Tables.Count < 1)
                {
                    throw new CubeConnectionException("There are no records in the collection.", null, string.Empty);
                }
                else
                {
                    throw new CubeConnectionException("There is no current row in the collection. Use Read() to advance to the next row in the collection", null, string.Empty);
                }
            }
        }

        public Type GetFieldType(int index)
        {
            // Like GetDataTypeName, this reads only the column schema and so works before the
            // first Read.
            if (_records != null && _records.Tables.Count > 0 && _records.Tables[0].Columns.Count > index)
            {
                return _records.Tables[0].Columns[index].DataType;
            }
            else
            {
                if (_records == null || _records.Tables.Count < 1)
                {
                    throw new CubeConnectionException("There are no records in the collection.", null, string.Empty);
                }
                else
                {
                    throw new CubeConnectionException("There is no field at the given index.", null, string.Empty);
                }
            }
        }

        public float GetFloat(int index)
        {
            if (_records != null && _records.Tables.Count > 0 && _currentrecord != null && _records.Tables[0].Columns.Count > index)
            {
                // Convert.ToSingle narrows double values, which can lose precision.
                return Convert.ToSingle(_currentrecord[index]);
            }
            else
            {
                if (_records == null || _records.Tables.Count < 1)
                {
                    throw new CubeConnectionException("There are no records in the collection.", null, string.Empty);
                }
                else
                {
                    throw new CubeConnectionException("There is no current row in the collection. Use Read() to advance to the next row in the collection", null, string.Empty);
                }
            }
        }

        public Guid GetGuid(int index)
        {
            if (_records != null && _records.Tables.Count > 0 && _currentrecord != null && _records.Tables[0].Columns.Count>index)
            {
                // Parsing the value's string form accepts both Guid and string columns; a DBNull
                // or malformed value makes the Guid constructor throw FormatException.
                return new Guid(_currentrecord[index].ToString());
            }
            else
            {
                if (_records == null || _records.Tables.Count < 1)
                {
                    throw new CubeConnectionException("There are no records in the collection.", null, string.Empty);
                }
                else
                {
                    throw new CubeConnectionException("There is no current row in the collection. Use Read() to advance to the next row in the collection", null, string.Empty);
                }
            }
        }

        public short GetInt16(int index)
        {
            if (_records != null && _records.Tables.Count > 0 && _currentrecord != null && _records.Tables[0].Columns.Count>index)
            {
                // Values outside -32768 to 32767 throw OverflowException.
                return Convert.ToInt16(_currentrecord[index]);
            }
            else
            {
                if (_records == null || _records.Tables.Count < 1)
                {
                    throw new CubeConnectionException("There are no records in the collection.", null, string.Empty);
                }
                else
                {
                    throw new CubeConnectionException("There is no current row in the collection. Use Read() to advance to the next row in the collection", null, string.Empty);
                }
            }
        }

        public int GetInt32(int index)
        {
            if (_records != null && _records.Tables.Count > 0 && _currentrecord != null && _records.Tables[0].Columns.Count > index)
            {
                // Convert.ToInt32 rounds fractional values to the nearest even integer: 2.5 gives
                // 2 and 3.5 gives 4.
                return Convert.ToInt32(_currentrecord[index]);
            }
            else
            {
                if (_records == null || _records.Tables.Count < 1)
                {
                    throw new CubeConnectionException("There are no records in the collection.", null, string.Empty);
                }
                else
                {
                    throw new CubeConnectionException("There is no current row in the collection. Use Read() to advance to the next row in the collection", null, string.Empty);
                }
            }
        }

        public long GetInt64(int index)
        {
            if (_records != null && _records.Tables.Count > 0 && _currentrecord != null && _records.Tables[0].Columns.Count > index)
            {
                return Convert.ToInt64(_currentrecord[index]);
            }
            else
            {
                if (_records == null || _records.Tables.Count < 1)
                {
                    throw new CubeConnectionException("There are no records in the collection.", null, string.Empty);
                }
                else
                {
                    throw new CubeConnectionException("There is no current row in the collection. Use Read() to advance to the next row in the collection", null, string.Empty);
                }
            }
        }

        public string GetName(int index)
        {
            if (this._records != null && this._records.Tables.Count > 0 && _records.Tables[0].Columns.Count > index)
            {
                return this._records.Tables[0].Columns[index].ColumnName;
            }
            else
            {
                // One message covers both a missing table and an index past the last column.
                throw new CubeConnectionException("There is no field with the index given.", null, string.Empty);
            }
        }

        public int GetOrdinal(string name)
        {
            if (this._records != null && this._records.Tables.Count > 0 && _records.Tables[0].Columns.Contains(name))
            {
                return this._records.Tables[0].Columns.IndexOf(name);
            }
            else
            {
                throw new CubeConnectionException("There is no field with the name given.", null, string.Empty);
            }
        }

        public string GetString(int index)
        {
            if (_records != null && _records.Tables.Count > 0 && _currentrecord != null && _records.Tables[0].Columns.Count > index)
            {
                // Convert.ToString returns an empty string for DBNull, so this getter does not
                // tell a null apart from empty text.
                return Convert.ToString(_currentrecord[index]);
            }
            else
            {
                if (_records == null || _records.Tables.Count < 1)
                {
                    throw new CubeConnectionException("There are no records in the collection.", null, string.Empty);
                }
                else
                {
                    throw new CubeConnectionException("There is no current row in the collection. Use Read() to advance to the next row in the collection", null, string.Empty);
                }
            }
        }

        public object GetValue(int index)
        {
            if (_records != null && _records.Tables.Count > 0 && _currentrecord != null && _records.Tables[0].Columns.Count > index)
            {
                // The raw value is returned unconverted, including DBNull.Value.
                return _currentrecord[index];
            }
            else
            {
                if (_records == null || _records.Tables.Count < 1)
                {
                    throw new CubeConnectionException("There are no records in the collection.", null, string.Empty);
                }
                else
                {
                    throw new CubeConnectionException("There is no current row in the collection. Use Read() to advance to the next row in the collection", null, string.Empty);
                }
            }
        }

        /// <summary>
        /// The current row's values are copied into values, as many as it holds; the count
        /// returned is the number copied.
        /// </summary>
        public int GetValues(object[] values)
        {
            // No column index is involved, so only the table and the current row are checked.
            if (_records != null && _records.Tables.Count > 0 && _currentrecord != null)
            {
                object[] record = _currentrecord.ItemArray;
                // Example: a five-slot array and a three-column row copy three values and leave
                // slots 3 and 4 unchanged.
                int count = Math.Min(values.Length, record.Length);
                Array.Copy(record, values, count);
                return count;
            }
            else
            {
                if (_records == null || _records.Tables.Count < 1)
                {
                    throw new CubeConnectionException("There are no records in the collection.", null, string.Empty);
                }
                else
                {
                    throw new CubeConnectionException("There is no current row in the collection. Use Read() to advance to the next row in the collection", null, string.Empty);
                }
            }
        }

        public bool IsDBNull(int index)
        {
            if (_records != null && _records.Tables.Count > 0 && _currentrecord != null && _records.Tables[0].Columns.Count > index)
            {
                // DBNull.Value is a single shared instance, so comparing against it identifies
                // database nulls.
                if (_currentrecord[index] == DBNull.Value)
                    return true;
                else
                    return false;
            }
            else
            {
                if (_records == null || _records.Tables.Count < 1)
                {
                    throw new CubeConnectionException("There are no records in the collection.", null, string.Empty);
                }
                else
                {
                    throw new CubeConnectionException("There is no current row in the collection. Use Read() to advance to the next row in the collection", null, string.Empty);
                }
            }
        }



        public object this[string name]
        {
            get 
            {
                // The row is checked before the name, so an unknown name with no current row
                // reports the no-current-row error.
                if (_records != null && _records.Tables.Count > 0 && _currentrecord != null)
                {
                    if (_records.Tables[0].Columns.Contains(name))
                    {
                        return _currentrecord[name];
                    }
                    else
                    {
                        throw new CubeConnectionException("No column exists with the name specified.", null, string.Empty);
                    }
                }
                else
                {
                    if (_records == null || _records.Tables.Count < 1)
                    {
                        throw new CubeConnectionException("There are no records in the collection.", null, string.Empty);
                    }
                    else
                    {
                        throw new CubeConnectionException("There is no current row in the collection. Use Read() to advance to the next row in the collection", null, string.Empty);
                    }
                }
            }
        }


        // Return the column object at the specified ordinal of the current record
        public object this[int index]
        {
            get
            {
                if (_records != null && _records.Tables.Count > 0 && _currentrecord != null && _records.Tables[0].Columns.Count > index)
                {
                    return _currentrecord[index];
                }
                else
                {
                    // Unlike the typed getters, this indexer reports an index beyond the last
                    // column with its own message, even when no row is current.
                    if (_records != null && _records.Tables.Count > 0 && index >= _records.Tables[0].Columns.Count)
                    {
                        throw new CubeConnectionException("There are no columns at the given index.", null, string.Empty);
                    }
                    if (_records == null || _records.Tables.Count < 1)
                    {
                        throw new CubeConnectionException("There are no records in the collection.", null, string.Empty);
                    }
                    else
                    {
                        throw new CubeConnectionException("There is no current row in the collection. Use Read() to advance to the next row in the collection", null, string.Empty);
                    }
                }
            }
        }

    }
}
