/*
 * Describes a filter on one field, given by name: either a list of accepted string values or a
 * range between two string bounds. Each filter has its own Guid ID. The constructor used sets
 * FilterType. Unused parts are empty strings or an empty list rather than null.
 */
namespace Obdetec.Cubed.Structures
{
    using System;
    using System.Runtime.Serialization;
    using System.Collections.Generic;

    [Serializable]
    [DataContract]
    public class ValueFilter
    {
        private Guid _id;
        private string _fieldname;
        private FilterTypes _filtertype;
        private List<string> _acceptablevalues;
        private string _lowervalue;
        private string _uppervalue;

        public ValueFilter()
        {
            _id = Guid.NewGuid();
            _fieldname = string.Empty;
            // The parameterless constructor defaults to a range filter with empty bounds, while
            // SQLQueryFilter defaults to a list.
            _filtertype = FilterTypes.Range;
            _acceptablevalues = new List<string>();
            _lowervalue = string.Empty;
            _uppervalue = string.Empty;
        }

        public ValueFilter(string fieldname, List<string> acceptablevalues)
        {
            _id = Guid.NewGuid();
            _fieldname = fieldname;
            _filtertype = FilterTypes.List;
            // The list passed in is kept by reference, so the caller's later changes appear here.
            _acceptablevalues = acceptablevalues;
            _lowervalue = string.Empty;
            _uppervalue = string.Empty;
        }

        public ValueFilter(string fieldname, string lowervalue, string uppervalue)
        {
            _id = Guid.NewGuid();
            _fieldname = fieldname;
            _filtertype = FilterTypes.Range;
            _acceptablevalues = new List<string>();
            // Bounds are strings, so how they are compared is left to the code that reads them.
            _lowervalue = lowervalue;
            _uppervalue = uppervalue;
        }

        [DataMember()]
        public Guid ID
        {
            get { return _id; }
            set { _id = value; }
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
            // Switching the type leaves the other kind's values in place.
            set { _filtertype = value; }
        }

        [DataMember()]
        public List<string> AcceptableValues
        {
            get { return _acceptablevalues; }
            set { _acceptablevalues = value; }
        }

        [DataMember()]
        public string LowerValue
        {
            get { return _lowervalue; }
            set { _lowervalue = value; }
        }

        [DataMember()]
        public string UpperValue
        {
            get { return _uppervalue; }
            set { _uppervalue = value; }
        }
    }
}
