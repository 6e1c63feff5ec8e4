/*
 * Keeps CubedParameter objects in two stores that every change updates together: a dictionary
 * keyed by exact name and a list holding order, which backs indexes, Count, copying and
 * enumeration. Name matching is not uniform. Contains(string) and the string indexer use the
 * dictionary's case-sensitive key match. IndexOf(string) and RemoveAt(string) scan the list
 * ignoring case. Object-based members compare by reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Obdetec.Cubed.Connect
{
	public class CubedParameterCollection : IDataParameterCollection
	{
		private Dictionary<string, CubedParameter> _parameters;
		/// <summary>
		/// Ordered store; its positions are the indexes this collection reports and accepts.
		/// </summary>
		private List<CubedParameter> _parameterslist;
		public CubedParameterCollection()
		{
			_parameters = new Dictionary<string, CubedParameter>();
			_parameterslist = new List<CubedParameter>();
		}

		#region IDataParameterCollection Members

		public bool Contains(string parametername)
		{
			return _parameters.ContainsKey(parametername);
		}

		public int IndexOf(string parametername)
		{
			for (int ix = 0; ix < _parameterslist.Count; ix++)
			{
				// Comparison ignores case through ToUpper, so "@id" matches a stored "@ID"; the
				// first match wins.
				if (_parameterslist[ix].ParameterName.ToUpper().Equals(parametername.ToUpper()))
				{
					return ix;
				}
			}
			return -1;
		}

		public void RemoveAt(string parametername)
		{
			// Walks backwards so that RemoveAt does not shift entries that are still to be
			// checked.
			for (int ix = _parameterslist.Count - 1; ix > -1; ix--)
			{
				if (_parameterslist[ix].ParameterName.ToUpper().Equals(parametername.ToUpper()))
				{
					_parameters.Remove(_parameterslist[ix].ParameterName);
					_parameterslist.RemoveAt(ix);
				}
			}
			// Also drops an exact-name key, even when no list entry matched.
			_parameters.Remove(parametername);
		}

		public object this[string parametername]
		{
			get
			{
				return _parameters[parametername];
			}
			set
			{
				CubedParameter param = (CubedParameter)value;
				CubedParameter old;
				// Reuses the old parameter's list position, so replacing a value keeps its order;
				// a new name is appended at the end.
				int oldindex = _parameters.TryGetValue(parametername, out old) ? _parameterslist.IndexOf(old) : -1;
				if (oldindex > -1)
					_parameterslist[oldindex] = param;
				else
					_parameterslist.Add(param);
				// The value is stored under the given key, not under param.ParameterName.
				_parameters[parametername] = param;
			}
		}

		#endregion

		#region IList Members

		public int Add(object value)
		{
			if(value is CubedParameter)
			{
				CubedParameter param = (CubedParameter)value;
				// Dictionary.Add throws on a duplicate name before the list is touched, so both
				// stores stay in step.
				_parameters.Add(param.ParameterName, param);
				_parameterslist.Add(param);
				// The result comes from the case-insensitive scan: the first entry whose name
				// matches, ignoring case.
				return IndexOf(param.ParameterName);
			}
			else
			{
				throw new CubeConnectionException("Only Cubed Parameters can be added to this collection.", null, string.Empty);
			}
		}

		public void Clear()
		{
			_parameterslist.Clear();
			_parameters.Clear();
		}

		public bool Contains(object value)
		{
			foreach (CubedParameter item in _parameterslist)
			{
				// Compares the parameter object itself with the argument by reference.
				if(item == value)
				{
					return true;
				}
			}
			return false;
		}

		public int IndexOf(object value)
		{
			for (int ix = 0; ix < _parameterslist.Count; ix++)
			{
				if (_parameterslist[ix] == value)
				{
					return ix;
				}
			}
			return -1;
		}

		public void Insert(int index, object value)
		{
			if (value is CubedParameter)
			{
				CubedParameter param = (CubedParameter)value;
				// The map is changed first, so a duplicate name throws before the list changes.
				_parameters.Add(param.ParameterName, param);
				_parameterslist.Insert(index, param);
			}
			else
			{
				throw new CubeConnectionException("Only Cubed Parameters can be added to this collection.", null, string.Empty);
			}
		}

		public bool IsFixedSize
		{
			get { return false; }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public void Remove(object value)
		{
			// Removes every occurrence of this parameter reference, from both stores.
			for (int ix = _parameterslist.Count - 1; ix > -1; ix--)
			{
				if (_parameterslist[ix] == value)
				{
					_parameters.Remove(_parameterslist[ix].ParameterName);
					_parameterslist.RemoveAt(ix);
				}
			}
		}

		public void RemoveAt(int index)
		{
			// Indexes at or past Count are ignored silently; a negative index still throws from
			// the list indexer.
			if (_parameterslist.Count > index)
			{
				_parameters.Remove(_parameterslist[index].ParameterName);
				_parameterslist.RemoveAt(index);
			}
		}

		public object this[int index]
		{
			get
			{
				return _parameterslist[index];
			}
			set
			{
				CubedParameter param = (CubedParameter)value;
				// Drops the old entry's name key first, so putting a renamed parameter in this
				// slot leaves no stale key.
				_parameters.Remove(_parameterslist[index].ParameterName);
				_parameterslist[index] = param;
				_parameters[param.ParameterName] = param;
			}
		}

		#endregion

		#region ICollection Members

		/// <summary>
		/// Copies in list order, starting at the given array index.
		/// </summary>
		public void CopyTo(Array array, int index)
		{
			((ICollection)_parameterslist).CopyTo(array, index);
		}

		public int Count
		{
			get { return _parameterslist.Count; }
		}

		public bool IsSynchronized
		{
			get { return false; }
		}

		public object SyncRoot
		{
			get { return null; }
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			// Enumerates in list order, the same order the indexes use.
			return _parameterslist.GetEnumerator();
		}

		#endregion

	}
}
