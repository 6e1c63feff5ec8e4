/*
 * Links a username to one search and one result by their Guids.
 */
using System;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.Structures
{
    [Serializable, DataContract()]
    public class UserSearchResult
    {
        private string _username;
        private System.Guid _search;
        private System.Guid _result;

        /// <summary>
        /// Starts with an empty username, and both references stay new Guid() until they are set.
        /// </summary>
        public UserSearchResult()
        {
            _username=string.Empty;
            _search=new Guid();
            _result=new Guid();
        }
        /// <summary>
        /// Stores the three values as given, with no checks.
        /// </summary>
        public UserSearchResult(string username, Guid search, Guid result)
        {
            _username=username;
            _search=search;
            _result=result;
        }
        [DataMember()]
        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }
        [DataMember()]
        public System.Guid Search
        {
            get { return _search; }
            set { _search = value; }
        }
        [DataMember()]
        public System.Guid Result
        {
            get { return _result; }
            set { _result = value; }
        }
    }
}
