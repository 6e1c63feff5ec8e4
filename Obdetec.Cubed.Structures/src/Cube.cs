using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures
{
    /// <summary>
    ///  Cubes are Analytical Models.
    /// </summary>
    [DataContract, Serializable]
    public class Cube
    {
        #region Locals.
        /// <summary>
        /// Every [DataMember] on this class is a property, so the DataContract serializer reads and
        /// writes these fields only through the property setters.
        /// </summary>
        Guid					_id;
        string					_name;
        string					_description;
        List<string>			_notificationusers;
        GenericKeyCollection<Guid, Datasource> _datasources;
        GenericKeyCollection<Guid, Dimension> _dimensions;
        GenericKeyCollection<Guid, Role> _roles;
        GenericKeyCollection<Guid, Measure> _measures;
        bool					_startconsolidation;
        bool					_consolidationinprogress;
        DateTime				_consolidationstarted;
        int                     _consolidationinterval;
        bool					_pointconsolidation;
        DateTime				_nextconsolidation;
        DateTime				_lastconsolidation;
        string					_consolidatinguser;
        string					_consolidationresult;
        long					_consolidationnodesprocessed;
        bool                    _isdirty;
        #endregion

        #region Constructor.
        /// <summary>
        /// Initializes a new instance of the <see cref="Cube"/> class.
        /// </summary>
        public Cube()
        {
            // The parameterless constructor leaves the cube clean (_isdirty false at the end),
            // while the named constructor marks it dirty.
            _id = Guid.NewGuid();
            _name = "New Cube";
            _description = "New Cube";

            // Generate collections.
            _datasources = new GenericKeyCollection<Guid, Datasource>();
            _dimensions = new GenericKeyCollection<Guid, Dimension>();
            _measures = new GenericKeyCollection<Guid, Measure>();
            _roles = new GenericKeyCollection<Guid, Role>();

            // An interval of zero is the starting value; ConsolidationInterval is in minutes.
            _consolidationinterval = 0;
            // 1901-01-01 is used as the "never happened" value for every consolidation timestamp
            // in both constructors.
            _lastconsolidation = new DateTime(1901, 1, 1);
            
            // "N/A" stands for no consolidating user until one is set.
            _consolidatinguser = "N/A";
            _consolidationresult = String.Empty;

            _nextconsolidation = new DateTime(1901, 1, 1);
            _pointconsolidation = false;
            _startconsolidation = false;
            _consolidationstarted = new DateTime(1901, 1, 1);
            _consolidationinprogress = false;
            _consolidationnodesprocessed = 0;

            _notificationusers = new List<string>();
            _isdirty = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Cube"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public Cube(string name)
        {
            // The same defaults as the parameterless constructor, but the description starts equal
            // to the name and the cube starts dirty.
            _id = Guid.NewGuid();
            _name = name;
            _description = name;

            // Generate collections.
            _datasources = new GenericKeyCollection<Guid, Datasource>();
            _dimensions = new GenericKeyCollection<Guid, Dimension>();
            _measures = new GenericKeyCollection<Guid, Measure>();
            _roles = new GenericKeyCollection<Guid, Role>();

            _consolidationinterval = 0;
            _lastconsolidation = new DateTime(1901, 1, 1);
            
            _consolidatinguser = "N/A";
            _consolidationresult = String.Empty;

            _nextconsolidation = new DateTime(1901, 1, 1);
            _pointconsolidation = false;
            _startconsolidation = false;
            _consolidationstarted = new DateTime(1901, 1, 1);
            _consolidationinprogress = false;
            _consolidationnodesprocessed = 0; ;

            _notificationusers = new List<string>();
            // A cube built by name is new, so it starts dirty.
            _isdirty = true;
        }
        #endregion
        #region Properties.
        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>The ID.</value>
        [DataMember]
        public Guid                                 ID
        {
            get { return _id; }
            set { _id = value; _isdirty = true; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [DataMember]
        public string                               Name
        {
            get { return _name; }
            set { _name = value; _isdirty = true; }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        [DataMember]
        public string				                Description
        {
            get { return _description; }
            set { _description = value; _isdirty = true; }
        }

        /// <summary>
        /// Gets or sets the notification users.
        /// </summary>
        /// <value>The notification users.</value>
        [DataMember]
        public List<string>			                NotificationUsers
        {
            // The getter sets the dirty flag because the caller gets the live list and may change
            // it; a plain read also marks the cube dirty.
            get { _isdirty = true; return _notificationusers; }
            set { _notificationusers = value; _isdirty = true; }
        }

        /// <summary>
        /// Gets or sets the datasources.
        /// </summary>
        /// <value>The datasources.</value>
        [DataMember]
        public GenericKeyCollection<Guid, Datasource>	Datasources
        {
            // Reading any child collection marks the cube dirty, since the collection comes back
            // by reference and can be edited.
            get { _isdirty = true; return _datasources; }
            set { _datasources = value; _isdirty = true; }
        }

        /// <summary>
        /// Adds the data source.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="provider">The provider.</param>
        /// <returns></returns>
        public Datasource                           AddDataSource(string name, DatabaseConnector provider)
        {
            // The new datasource is added to the collection and then returned, so the caller can
            // configure the same instance.
            Datasource c = new Datasource(name, provider);
            _datasources.Add(c);
            return c;
        }

        /// <summary>
        /// Gets or sets the dimensions.
        /// </summary>
        /// <value>The dimensions.</value>
        [DataMember]
        public GenericKeyCollection<Guid, Dimension>    Dimensions
        {
            get { _isdirty = true; return _dimensions; }
            set { _dimensions = value; _isdirty = true; }
        }

        /// <summary>
        /// Adds the dimension.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="datasource">The datasource.</param>
        /// <returns></returns>
        public Dimension                            AddDimension(string name, Datasource datasource)
        {
            // The dimension is added under the key that GenericKeyCollection finds through
            // reflection, which is its Guid ID property.
            Dimension d = new Dimension(name, datasource);
            _dimensions.Add(d);
            return d;
        }

        /// <summary>
        /// Gets or sets the roles.
        /// </summary>
        /// <value>The roles.</value>
        [DataMember]
        public GenericKeyCollection<Guid, Role>	        Roles
        {
            get { _isdirty = true; return _roles; }
            set { _roles = value; _isdirty = true; }
        }

        /// <summary>
        /// Adds the role.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public Role                                 AddRole(string name)
        {
            Role r = new Role(name);
            _roles.Add(r);
            return r;
        }

        /// <summary>
        /// Gets or sets the measures.
        /// </summary>
        /// <value>The measures.</value>
        [DataMember]
        public GenericKeyCollection<Guid, Measure>	Measures
        {
            get { _isdirty = true; return _measures; }
            set { _measures = value; _isdirty = true; }
        }

        /// <summary>
        /// Adds the measure.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="datasource">The datasource.</param>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public Measure                              AddMeasure(string name, Datasource datasource, DataTypes type)
        {
            Measure m = new Measure(name, datasource, type);
            _measures.Add(m);
            return m;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [start consolidation].
        /// </summary>
        /// <value><c>true</c> if [start consolidation]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool                                 StartConsolidation
        {
            // The consolidation run-state setters never touch the dirty flag, so changes to them
            // alone do not make the cube dirty.
            get { return _startconsolidation; }
            set { _startconsolidation = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [consolidation in progress].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [consolidation in progress]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool                                 ConsolidationInProgress
        {
            get { return _consolidationinprogress; }
            set { _consolidationinprogress = value; }
        }

        /// <summary>
        /// Gets or sets the consolidation started.
        /// </summary>
        /// <value>The consolidation started.</value>
        [DataMember]
        public DateTime				                ConsolidationStarted
        {
            get { return _consolidationstarted; }
            set { _consolidationstarted = value; }
        }

        /// <summary>
        /// Gets or sets the consolidation interval (in minutes).
        /// </summary>
        /// <value>The consolidation interval.</value>
        [DataMember]
        public int                                  ConsolidationInterval
        {
            get { return _consolidationinterval; }
            // Changing the schedule interval does mark the cube dirty, unlike the run-state flags.
            set{_consolidationinterval = value; _isdirty = true; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [point consolidation].
        /// </summary>
        /// <value><c>true</c> if [point consolidation]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool				                    PointConsolidation
        {
            get { return _pointconsolidation; }
            set { _pointconsolidation = value; }
        }

        /// <summary>
        /// Gets or sets the next consolidation.
        /// </summary>
        /// <value>The next consolidation.</value>
        [DataMember]
        public DateTime                             NextConsolidation
        {
            get { return _nextconsolidation; }
            set { _nextconsolidation = value; _isdirty = true; }
        }

        /// <summary>
        /// Gets or sets the last consolidation.
        /// </summary>
        /// <value>The last consolidation.</value>
        [DataMember]
        public DateTime                             LastConsolidation
        {
            get { return _lastconsolidation; }
            set { _lastconsolidation = value; _isdirty = true; }
        }

        /// <summary>
        /// Gets or sets the consolidating user.
        /// </summary>
        /// <value>The consolidating user.</value>
        [DataMember]
        public string				                ConsolidatingUser
        {
            get { return _consolidatinguser; }
            set { _consolidatinguser = value; _isdirty = true; }
        }

        /// <summary>
        /// Gets or sets the consolidation result.
        /// </summary>
        /// <value>The consolidation result.</value>
        [DataMember]
        public string				                ConsolidationResult
        {
            get { return _consolidationresult; }
            set { _consolidationresult = value; _isdirty = true; }
        }

        /// <summary>
        /// Gets the total nodes of all dimension and measure combinations.
        /// </summary>
        /// <value>The total nodes.</value>
        public long                                 TotalNodes
        {
            // The product of the member counts of all dimensions times the measure count. For
            // example, dimensions of 10 and 20 members with 3 measures give 10*20*3 = 600 nodes.
            // Any empty dimension, or no measures at all, gives 0.
            get 
            {
                List<int> intsize = new List<int>();
                foreach (Dimension d in _dimensions)
                    intsize.Add(d.Members.Count);
                // The measure count is always added, so intsize is never empty and the else branch
                // below is never reached.
                intsize.Add(_measures.Count);

                if (intsize.Count > 0)
                {
                    // Starting from a long makes each multiplication 64-bit, so several large
                    // counts do not overflow int; a long itself can still wrap silently in
                    // unchecked code.
                    long size = Convert.ToInt64(intsize[0]);
                    if (intsize.Count > 1)
                        for (int i = 1; i < intsize.Count; i++)
                            size = size * intsize[i];
                    return size;
                }
                else
                    return 0;
            }
        }

        /// <summary>
        /// Gets or sets the consolidation nodes processed.
        /// </summary>
        /// <value>The consolidation nodes processed.</value>
        [DataMember]
        public long                                 ConsolidationNodesProcessed
        {
            get { return _consolidationnodesprocessed; }
            set { _consolidationnodesprocessed = value; }
        }

        /// <summary>
        /// Gets the complete.
        /// </summary>
        /// <value>The complete.</value>
        public double                               Complete
        {
            get 
            {
                try
                {
                    // Progress as a percentage of TotalNodes. For example, 150 of 600 nodes
                    // processed gives 25. Zero nodes gives 0 rather than a division by zero, and
                    // any exception also returns 0.
                    long total = TotalNodes;
                    if (total == 0)
                        return 0;
                    return ((((double)_consolidationnodesprocessed / total) * 100));
                }
                catch
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is dirty.
        /// </summary>
        /// <value><c>true</c> if this instance is dirty; otherwise, <c>false</c>.</value>
        public bool                                 IsDirty
        {
            get { return _isdirty; }
            set { _isdirty = value; }
        }

        /// <summary>
        /// Gets a value indicating whether datasources are dirty.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [datasources dirty]; otherwise, <c>false</c>.
        /// </value>
        public bool                                 DatasourcesDirty
        {
            get
            {
                // These checks look only at the items' own flags; reading a collection through its
                // property also marks the cube itself dirty.
                foreach (Datasource d in _datasources)
                    if (d.IsDirty == true)
                        return true;
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether dimensions are dirty.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [dimensions dirty]; otherwise, <c>false</c>.
        /// </value>
        public bool                                 DimensionsDirty
        {
            get
            {
                foreach (Dimension d in _dimensions)
                    if (d.IsDirty == true)
                        return true;
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether measures are dirty.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [measures dirty]; otherwise, <c>false</c>.
        /// </value>
        public bool                                 MeasuresDirty
        {
            get
            {
                foreach (Measure m in _measures)
                    if (m.IsDirty == true)
                        return true;
                return false;
            }
        }
        #endregion
    }
}
