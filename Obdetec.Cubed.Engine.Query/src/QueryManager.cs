using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Structures.Query;
using Obdetec.Cubed.Structures.XMLA;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Utilities.Logging;

namespace Obdetec.Cubed.Engine.Query
{
    public class QueryManager
    {
        #region Privates

        private CubedQueryParserDescription _parser;
        private ServerSettings _settings;
        private List<Cube> _cubes;
        private Cube _targetcube;
        private string _username;
        private MDMQuery _selectquery;
        private MDMUpdate _updatequery;
        private MDMStatementTypes _querytype;
        private ContentTypes _content;
        private FormatTypes _format;
        private PropertyList _properties;
        private bool? _isvalid;
        private bool? _executed;
        private MDDataSet _mddataset;
        private DataSet _dataset;
        private long _cellsupdated;

        #endregion
        
        #region "Constructors"

        /// <summary>
        /// Creates a new QueryManager instance using the specified parser
        /// and without a specific command configured.
        /// </summary>
        /// <param name="parser">The query parser to use.</param>
        public QueryManager(QueryParser parser)
        {
            // This constructor only sets up the parser. Settings, cubes, user name and statement
            // stay unset, so validation and execution need them assigned through the properties
            // first.
            if (AddInManager.Parsers.Contains(parser.ParserID))
            {
                //Use the requested parser
                this.Parser = AddInManager.Parsers[parser.ParserID];
            }
            else
            {
                // The third argument carries the requested ID and version as detail for the
                // exception.
                throw new QueryManagerException("Requested query parser does not exist in the Add Ins collection", null,
                    "Requested Parser ID: " + parser.ParserID +
                    "; Version: " + parser.ParserVersion.ToString());
            }
            this.Parser.ParserInstance.InitialiseProperties(parser.ParserConfiguration, parser.ParserVersion);
            this.Parser.ConfigurationInstance.InitialiseProperties(parser.ParserConfiguration, parser.ParserVersion);
        }

        /// <summary>
        /// Creates a new QueryManager instance using the specified
        /// properties, in order to parse the given command and specify
        /// the resulting content.
        /// </summary>
        /// <param name="properties">The properties of the query being submitted.</param>
        /// <param name="command">The text of the query submitted.</param>
        /// <param name="format">The required score format.</param>
        /// <param name="content">The required scope content.</param>
        /// <param name="settings">The server settings.</param>
        /// <param name="cubes">The cube set to interrogate.</param>
        /// <param name="username">The username executing the query.</param>
        public QueryManager(PropertyList properties, string command, FormatTypes format, ContentTypes content, ServerSettings settings, List<Cube> cubes, string username)
        {
            //Find the correct parser for the command type
            foreach (QueryParser parser in settings.Parsers)
            {
                    // Unlike the other constructor, this lookup does not first check that the
                    // parser ID is registered with the add-in manager.
                    if (parser.TypeAlias.ToUpper() == properties.CommandType.ToUpper())
                    {
                        //Configure the parser
                        this.Parser = AddInManager.Parsers[parser.ParserID];
                        // The configuration instance is initialised before the parser instance
                        // here, the reverse of the other constructor. Both receive the same
                        // configuration and version.
                        this.Parser.ConfigurationInstance.InitialiseProperties(parser.ParserConfiguration, parser.ParserVersion);
                        this.Parser.ParserInstance.InitialiseProperties(parser.ParserConfiguration, parser.ParserVersion);
                    }
            }
            // Aliases are compared ignoring case, and the loop does not stop at a match, so when
            // several parsers share an alias the last one configured wins. _parser stays null only
            // when no alias matched.
            if (_parser == null) { throw new QueryManagerException("No parser is configured with the type alias: " + properties.CommandType + " specified by this query.", null, string.Empty); }

            //Initialise the properties
            this._settings = settings;
            this._cubes = cubes;
            this._username = username;

            //Parse the command using the correct parser
            MDMStatement statement = this.Parser.ParserInstance.Parse(command);
            //If the command is an update statement, convert the formed object
            if (statement is MDMUpdate)
            {
                //Create an update query from the parser results
                _updatequery = (MDMUpdate)statement;
                _querytype = MDMStatementTypes.Update;
            }
            else if (statement is MDMQuery)
            {
                //Create a select query from the parser results
                _selectquery = (MDMQuery)statement;
                _querytype = MDMStatementTypes.Query;
            }
            else
            {
                // Any other statement kind stops construction, so a built instance always holds
                // exactly one of the select or update queries.
                throw new QueryManagerException("This query is not recognised as either an UPDATE or a SELECT query, and ALTER queries are not supported.", null, string.Empty);
            }
            // Format and content only affect select queries. They decide whether results come back
            // as a tabular DataSet or as an MDDataSet.
            _format = format;
            _content = content;
            _properties = properties;
        }

        #endregion

        #region "Public Properties"

        /// <summary>
        /// The Query Parser.
        /// </summary>
        public CubedQueryParserDescription Parser
        {
        get { return _parser; }
        set { _parser = value; }
        }

        /// <summary>
        /// The Server Settings.
        /// </summary>
        public ServerSettings Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        /// <summary>
        /// The Cubes.
        /// </summary>
        public List<Cube> Cubes
        {
            get { return _cubes; }
            set { _cubes = value; }
        }

        /// <summary>
        /// The Target Cube.
        /// </summary>
        public Cube TargetCube
        {
            get {
                // Reading the target cube runs validation if it has not run yet. The cube is only
                // known once validation has found it by name.
                if (IsValid) { return _targetcube; }
                else { throw new QueryManagerException("This query cannot be validated, so no target cube can be identified.", null, string.Empty); }
            }
        }

        /// <summary>
        /// The User Name.
        /// </summary>
        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        /// <summary>
        /// The Select Query.
        /// </summary>
        public MDMQuery SelectQuery
        {
            get { return _selectquery; }
            set { _selectquery = value; }
        }

        /// <summary>
        /// The Update Query.
        /// </summary>
        public MDMUpdate UpdateQuery
        {
            get { return _updatequery; }
            set { _updatequery = value; }
        }

        /// <summary>
        /// The Query Type.
        /// </summary>
        public MDMStatementTypes QueryType
        {
            get { return _querytype; }
            set { _querytype = value; }
        }

        /// <summary>
        /// The required Content Type.
        /// </summary>
        public ContentTypes Content
        {
            get { return _content; }
            set { _content = value; }
        }

        /// <summary>
        /// The required Format Type.
        /// </summary>
        public FormatTypes Format
        {
            get { return _format; }
            set { _format = value; }
        }

        /// <summary>
        /// The Properties collection.
        /// </summary>
        public PropertyList Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }

        /// <summary>
        /// A Collection of Errors.
        /// </summary>
        public List<string> Errors
        {
            get {
                // Errors are held in the parser's own collection, so Clear and Add in the
                // validators act on that shared list. Without a parser, each read builds a new
                // one-item list, and anything added to it is lost.
                if (_parser != null) { return this.Parser.ParserInstance.ErrorCollection; }
                else { return new List<string>(new string[]{"Parser not initialised."}); }
            }
        }

        /// <summary>
        /// Checks to see whether the query is valid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                //Check to see whether the validity has already been established
                if (_isvalid.HasValue)
                { return _isvalid.Value; }
                //If it's not valid, check it as a new query
                else 
                {
                    // Validity is worked out once and cached, so the first read runs Validate,
                    // which also sets _targetcube. Later reads return the cached answer even if
                    // the query or cubes are changed afterwards.
                    _isvalid = Validate();
                    return _isvalid.Value;
                }
            }
        }

        /// <summary>
        /// Gets the results of the query in multi dimensional format.
        /// </summary>
        public MDDataSet MDDataSet
        {
            get {
                //A select query is running - if it's not we cannot return a multi-dimensional dataset
                if (_querytype == MDMStatementTypes.Query)
                {
                    //Check format as the multidimensional object won't be placed in the output if its
                    //format type is tabular - it must be multidimensional to be returned
                    if (_format == FormatTypes.Multidimensional || ((_content == ContentTypes.Data) || (_content == ContentTypes.SchemaData)) && _format == FormatTypes.Native)
                    {
                        //Check that a data set has already been produced for this query and return it
                        if ((_executed.HasValue) && (_executed.Value == true))
                        { return _mddataset; }
                        //Create a new multidimensional data set
                        else { return new MDDataSet(); }
                    }
                    else { throw new QueryManagerException("The defined format type is either Tabular, or the requested content is schema only, in which case a multi dimensional data set is not returned.", null, string.Empty); }
                }
                else { throw new QueryManagerException("No results are returned from UPDATE or ALTER queries.", null, string.Empty); }
            
            }
        }

        /// <summary>
        /// Gets the results of the query in a standard dataset.
        /// </summary>
        public System.Data.DataSet DataSet
        {
            get
            {
                //A select query is running - if it's not we cannot return a tabular dataset
                if (_querytype == MDMStatementTypes.Query)
                {
                    //Check format as the tabular object won't be placed in the output if its
                    //format type is multidimensional - it must be tabular to be returned or the
                    //content must be set to schema only
                    if (_format == FormatTypes.Tabular || (_content == ContentTypes.Schema && _format == FormatTypes.Native))
                    {
                        //Check that a data set has already been produced for this query and return it
                        if ((_executed.HasValue) && (_executed.Value == true))
                        { return _dataset; }
                        //Create a new dataset
                        else { return new System.Data.DataSet(); }
                    }
                    else { throw new QueryManagerException("The defined format type is either Multi Dimensional, or the requested content is data only or schema and data, in which case a standard data set is not returned.", null, string.Empty); }
                }
                else { throw new QueryManagerException("No results are returned from UPDATE or ALTER queries.", null, string.Empty); }
            }
        }

        /// <summary>
        /// Gets the number of cells updated from the last execute.
        /// </summary>
        public long CellsUpdated
        {
            get
            {
                //An update query is running - if it's not we cannot return a cells updates
                //because it will always be zero
                if (_querytype == MDMStatementTypes.Update)
                {
                    //Check that the query has already been executed and return its number
                    //of cells updated
                    if ((_executed.HasValue) && (_executed.Value == true))
                    { return _cellsupdated; }
                    //Nothing has been updated yet
                    else { return 0; }
                }
                else { throw new QueryManagerException("SELECT and ALTER queries do not update cell values.", null, string.Empty); }
            }
        }

        #endregion

        #region "Public Query Methods"

        /// <summary>
        /// Allows the query to be validated.
        /// </summary>
        /// <returns>A boolean stating whether the query passed validation</returns>
        public bool Validate()
        {
            //Select the appropriate query depending on the query type
            if (_querytype == MDMStatementTypes.Update)
            {
                //Validate the Update query
                return Validate(this._updatequery);
            }
            else if (_querytype == MDMStatementTypes.Query)
            {
                // The overload is chosen by the stored query type, not by which query field is
                // set. Assigning SelectQuery or UpdateQuery without changing QueryType is not
                // enough to switch.
                return Validate(this._selectquery);
            }
            else { throw new QueryManagerException("ALTER queries are not supported.", null, string.Empty); }

        }

        /// <summary>
        /// Allows the update query to be validated.
        /// </summary>
        /// <param name="updatequery">The query to validate.</param>
        /// <returns>A boolean stating whether the query is either valid, or not.</returns>
        public bool Validate(MDMUpdate updatequery)
        {
            // A query needs at least one axis to be checked. A null query, or one with no axes,
            // fails with a single message and leaves the earlier errors uncleared.
            if (updatequery != null && updatequery.StatementInfo.QueryAxis.Length > 0)
            {
                // The errors are cleared so that only this check decides the outcome through the
                // final count.
                Errors.Clear();
                //Find the correct cube
                int cubeindex = -1;
                for (int i = 0; i < _cubes.Count; i++)
                {
                    // Names are compared ignoring case. With no break, if two cubes match, the
                    // last one is taken. The select validator takes the first match instead.
                    if (_cubes[i].Name.ToUpper().Equals(updatequery.Cube.ToUpper())) { cubeindex = i; }
                }
                // An unknown cube ends validation at once, because the remaining checks need the
                // cube's dimensions and measures.
                if (cubeindex < 0) { Errors.Add("Cube " + updatequery.Cube + " does not exist."); return false; }

                //Initiate the cube
                _targetcube = _cubes[cubeindex];

                //Check the value to update is a double
                double temp = 0;
                // The new value must parse as a double in the invariant culture, as clients write
                // it. This lets execution parse it again without a guard, as execution only runs
                // once validity holds.
                if (!double.TryParse(updatequery.NewValue, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out temp))
                {
                    Errors.Add("Value passed for update " + updatequery.NewValue + " is not valid.");
                }

                //Check the dimensionality of the cube
                foreach (string querydimension in updatequery.StatementInfo.QueryDimensions)
                {
                    bool found = false;
                    // Every dimension of the cube is scanned without stopping. Only the found flag
                    // matters, so duplicate names do no harm.
                    foreach (Dimension dimension in this._targetcube.Dimensions)
                    {
                        if (dimension.Name.ToUpper().Equals(querydimension.ToUpper()))
                        {
                            found = true;
                        }
                    }
                    if (!found)
                    { Errors.Add("Specified dimension: " + querydimension + " does not exist in the cube " + updatequery.Cube + "."); }
                }

                //Check the measures
                foreach (string querymeasure in updatequery.StatementInfo.QueryMeasures)
                {
                    bool found = false;
                    foreach (Measure measure in this._targetcube.Measures)
                    {
                        if (measure.Name.ToUpper().Equals(querymeasure.ToUpper()))
                        {
                            found = true;
                        }
                    }
                    if (!found)
                    { Errors.Add("Specified measure: " + querymeasure + " does not exist in the cube " + updatequery.Cube + "."); }
                }

                //Check the levels
                foreach (MDMLevel querylevel in updatequery.StatementInfo.QueryLevels)
                {
                    bool found = false;
                    foreach (Dimension dimension in this._targetcube.Dimensions)
                    {
                        if (dimension.Name.ToUpper().Equals(querylevel.LevelDimension.ToUpper()))
                        {
                            // A level counts as found only inside a dimension with the level's own
                            // dimension name. The same level name in another dimension does not
                            // satisfy it.
                            foreach (Level level in dimension.Levels)
                            {
                                if (level.Name.ToUpper().Equals(querylevel.LevelName.ToUpper()))
                                {
                                    found = true;
                                }
                            }
                        }
                    }
                    if (!found)
                    { Errors.Add("Specified level: " + querylevel.LevelName + " does not exist in the dimension " + querylevel.LevelDimension + "."); }
                }

                //Check that all the requested functions are supported by the engine
                foreach (MDMFunction queryfunction in updatequery.StatementInfo.QueryFunctions)
                {
                    bool found = false;
                    // Functions are checked against the server's configured aliases, ignoring
                    // case, not against the cube.
                    foreach (Function function in _settings.Functions)
                    {
                        if (function.Alias.ToUpper().Equals(queryfunction.Name.ToUpper()))
                        {
                            found = true;
                        }
                    }
                    if (!found)
                    { Errors.Add("Specified function: " + queryfunction.Name + " is not supported by Cubed. Consider using a third party Add In or creating your own."); }
                }

                //Pass if there are no errors
                if (Errors.Count > 0) { return false; }
                else { return true; }
            }
            else if (updatequery != null && updatequery.StatementInfo.QueryAxis.Length < 1)
            { Errors.Add("This query contains no Axes."); return false; }
            else
            { Errors.Add("Internal error parsing query. Please check your syntax."); return false; }
        }

        /// <summary>
        /// Allows the select query to be validated.
        /// </summary>
        /// <param name="selectquery">The query to validate.</param>
        /// <returns>A boolean stating whether the query is either valid, or not.</returns>
        public bool Validate(MDMQuery selectquery)
        {
            if (selectquery != null && selectquery.StatementInfo.QueryAxis.Length > 0)
            {
                // Clearing here drops messages from any earlier check on the same parser.
                Errors.Clear();

                //Find the correct cube
                int cubeindex = _cubes.FindIndex(delegate(Cube thiscube)
                { return thiscube.Name.ToUpper() == selectquery.Cube.ToUpper(); });
                if (cubeindex < 0) { Errors.Add("Cube " + selectquery.Cube + " does not exist."); return false; }

                //Initiate the cube
                _targetcube = _cubes[cubeindex];

                //Check the dimensionality of the cube
                foreach (string querydimension in selectquery.StatementInfo.QueryDimensions)
                {
                    // The loop variable is copied into a local before it is captured by the
                    // anonymous method, so each delegate sees its own value.
                    string thisquerydimension = querydimension;
                    if (_targetcube.Dimensions.FirstOrDefault(delegate(Dimension thisdim)
                    { return thisdim.Name.ToUpper() == thisquerydimension.ToUpper(); }) == null)
                    { Errors.Add("Specified dimension: " + thisquerydimension + " does not exist in the cube " + selectquery.Cube + "."); }
                }

                //Check the measures
                foreach (string querymeasure in selectquery.StatementInfo.QueryMeasures)
                {
                    string thisquerymeasure = querymeasure;
                    if (_targetcube.Measures.FirstOrDefault(delegate(Measure thismeasure)
                    { return thismeasure.Name.ToUpper() == thisquerymeasure.ToUpper(); }) == null)
                    { Errors.Add("Specified measure: " + thisquerymeasure + " does not exist in the cube " + selectquery.Cube + "."); }
                }
                
                //Check the levels
                foreach (MDMLevel querylevel in selectquery.StatementInfo.QueryLevels)
                { 
                    MDMLevel thisquerylevel = querylevel;
                    if(this._targetcube.Dimensions.FirstOrDefault(delegate(Dimension thisdim)
                    { return thisdim.Name.ToUpper() == thisquerylevel.LevelDimension.ToUpper(); }) != null)
                    {
                        // The dimension is looked up a second time. The outer test has already
                        // shown it exists, so FirstOrDefault here does not give null.
                        if(this._targetcube.Dimensions.FirstOrDefault(delegate(Dimension thisdim)
                        { return thisdim.Name.ToUpper() == thisquerylevel.LevelDimension.ToUpper(); }).Levels.FirstOrDefault(delegate(Level thislevel)
                        { return thislevel.Name.ToUpper() == thisquerylevel.LevelName.ToUpper(); })
                            != null) { continue; }
                    }
                    // This is reached when the dimension is missing, or when it exists but has no
                    // level with that name. The continue above skips it only on a full match.
                    Errors.Add("Specified level: " + thisquerylevel.LevelName + " does not exist in the dimension " + thisquerylevel.LevelDimension + ".");
                }

                //Check that all the requested functions are supported by the engine
                foreach (MDMFunction queryfunction in selectquery.StatementInfo.QueryFunctions)
                {
                    MDMFunction thisqueryfunction = queryfunction;
                    // Function aliases come from server settings and are compared ignoring case.
                    if(_settings.Functions.FirstOrDefault(delegate(Function thisfunction)
                    { return thisfunction.Alias.ToUpper() == thisqueryfunction.Name.ToUpper(); }) == null)
                    { Errors.Add("Specified function: " + thisqueryfunction.Name + " is not supported by Cubed."); }
                }

                //Pass if there are no errors
                if (Errors.Count > 0) { return false; }
                else { return true; }
            }
            else if (selectquery != null && selectquery.StatementInfo.QueryAxis.Length < 1)
            { Errors.Add("This query contains no Axes."); return false; }
            else
            { Errors.Add("Internal error parsing query. Please check your syntax."); return false; }
        }

        /// <summary>
        /// Executes the current query that is loaded into the QueryManager instance.
        /// </summary>
        /// <returns>True if the query was executed successfully and could be returned, or False.</returns>
        public bool Execute()
        {
            if (IsValid)
            {
                //Select the appropriate query depending on the query type
                if (_querytype == MDMStatementTypes.Update)
                {
                    //Execute the Update query
                    return Execute(ref _cellsupdated);
                }
                else if (_querytype == MDMStatementTypes.Query && _format == FormatTypes.Tabular || _content == ContentTypes.Schema && _format == FormatTypes.Native)
                {
                    //Execute the Select query as a dataset
                    return Execute(ref _dataset);
                }
                else if (_querytype == MDMStatementTypes.Query)
                {
                    //Execute the Select query as a multidimensional dataset
                    return Execute(ref _mddataset);
                }
                else { throw new QueryManagerException("ALTER queries are not supported.", null, string.Empty); }
            }
            else { throw new QueryManagerException("The query could not be executed because it was invalid.", null, string.Empty); }
        }

        /// <summary>
        /// Executes the current query that is loaded into the QueryManager instance.
        /// </summary>
        /// <param name="dataset">The standard dataset representing the query results.</param>
        /// <returns>
        /// True if the query was executed successfully and could be returned, or False.
        /// </returns>
        private bool Execute(ref DataSet dataset)
        {
            //Execute the query
            if (IsValid)
            {
                //Create a multidimensional data set to hold the results
                MDDataSet mddataset = new MDDataSet();
                //Fill the dataset using the multi dimensional query
                if (Execute(ref mddataset))
                {
                    //Convert the data set
                    dataset = mddataset.ToDataSet();
                    // Executed is set after the conversion, so a failing conversion leaves the
                    // earlier state.
                    _executed = true;
                    // The log records only the row count of the first table, and only when a table
                    // exists. The run is still marked executed without a log entry.
                    if(_selectquery != null && dataset.Tables.Count > 0)
                    {
                        //Log the query
                    LoggingManager logger = new LoggingManager(Persistence.SettingsManager.Settings);
                    logger.Write("Multi-dimensional query", "A query was executed on the cube: " + Environment.NewLine + _selectquery.Cube + Environment.NewLine + "The results returned were: " + Environment.NewLine + dataset.Tables[0].Rows.Count.ToString(), LoggingTypes.Event);
                        
                    }
                    return true;
                }
                else
                {
                    Errors.Add("The multi dimensional expression could not be executed. A data set can not be returned.");
                    // On failure the caller gets an empty DataSet through the ref parameter, never
                    // the partial result.
                    dataset = new DataSet();
                    _executed = false;
                    return false;
                }
            }
            else
            {
                Errors.Add("The query could not be executed because it was invalid.");
                _executed = false;
                return false; }
        }

        /// <summary>
        /// Executes the current query that is loaded into the QueryManager instance.
        /// </summary>
        /// <param name="mddataset">The multidimensional dataset representing the query results.</param>
        /// <returns>True if the query was executed successfully and could be returned, or False.</returns>
        private bool Execute(ref MDDataSet mddataset)
        {
            if (IsValid)
            {
                //Check the members collection for valid roles
                bool found = false;
                // Access needs the user name, ignoring case, to appear in at least one enabled
                // role on the cube. A cube with no enabled roles denies everyone.
                foreach (Role role in _targetcube.Roles)
                {
                    if (role.Enabled)
                    {
                        foreach (string rolemember in role.Members)
                        {
                            if (rolemember.ToUpper().Equals(_username.ToUpper())) { found = true; }
                        }
                    }
                }
                // A denial returns false without changing the executed flag.
                if (!found) { Errors.Add("Security Violation: User " + _username + " is not permitted access to the cube (" + _targetcube.Name + "). This query cannot be executed."); return false; }

                //Create the axes
                mddataset = new MDDataSet();
                //Create all the columns axes first
                foreach (MDMQueryAxis queryaxis in _selectquery.Axes)
                {
                    //Check whether the axisname is COLUMNS
                    if (queryaxis.AxisType == MDMQueryAxisType.Columns)
                    { if (!AxisCreator.CreateAxis(ref mddataset, queryaxis, true, _selectquery.CalculatedMembers, Errors, _targetcube, false, _username)) { _executed = false; return false; } }
                }
                //Create the rows axes second
                foreach (MDMQueryAxis queryaxis in _selectquery.Axes)
                {
                    //Check whether the axisname is ROWS
                    if (queryaxis.AxisType == MDMQueryAxisType.Rows)
                    { if (!AxisCreator.CreateAxis(ref mddataset, queryaxis, true, _selectquery.CalculatedMembers, Errors, _targetcube, false, _username)) { _executed = false; return false; } }
                }
                //Create the pages axes third
                foreach (MDMQueryAxis queryaxis in _selectquery.Axes)
                {
                    //Check whether the axisname is PAGES
                    if (queryaxis.AxisType == MDMQueryAxisType.Pages)
                    { if (!AxisCreator.CreateAxis(ref mddataset, queryaxis, true, _selectquery.CalculatedMembers, Errors, _targetcube, false, _username)) { _executed = false; return false; } }
                }
                //Create chapters fourth
                foreach (MDMQueryAxis queryaxis in _selectquery.Axes)
                {
                    //Check whether the axisname is CHAPTERS
                    if (queryaxis.AxisType == MDMQueryAxisType.Chapters)
                    { if (!AxisCreator.CreateAxis(ref mddataset, queryaxis, true, _selectquery.CalculatedMembers, Errors, _targetcube, false, _username)) { _executed = false; return false; } }
                }
                //Create sections fifth
                foreach (MDMQueryAxis queryaxis in _selectquery.Axes)
                {
                    //Check whether the axisname is SECTIONS
                    if (queryaxis.AxisType == MDMQueryAxisType.Sections)
                    { if (!AxisCreator.CreateAxis(ref mddataset, queryaxis, true, _selectquery.CalculatedMembers, Errors, _targetcube, false, _username)) { _executed = false; return false; } }
                }

                //Create axes that haven't been created yet - if for instance an axis has been provided
                //which has an axis name but an axis type of none.  As in PAGES ON 1 with no axes setting
                foreach (MDMQueryAxis queryaxis in _selectquery.Axes)
                {
                    // After the typed passes, any remaining axis whose type is None is added
                    // if no axis of the same name exists yet. Axes are always built in the order
                    // columns, rows, pages, chapters, sections, then these extras.
                    if (queryaxis.AxisType == MDMQueryAxisType.None)
                    {
                        //Search for the axis we want to add
                        bool axisexists = false;
                        // The name comparison is case-sensitive, unlike most lookups here.
                        foreach (Axis axis in mddataset.Axes)
                        { if (axis.Name == queryaxis.AxisName) { axisexists = true; } }

                        //Create it if it doesn't appear as an axis that has already been created
                        if (!axisexists)
                        { if (!AxisCreator.CreateAxis(ref mddataset, queryaxis, true, _selectquery.CalculatedMembers, Errors, _targetcube, false, _username)) { _executed = false; return false; } }
                    }
                }

                //Create any filters specified - and any that haven't already been created
                if (_selectquery.SlicerAxis != null && _selectquery.SlicerAxis.AxisName.Length > 0 && _selectquery.SlicerAxis.AxisType == MDMQueryAxisType.None)
                {
                    // The slicer is only built here when it has a name and type None. It is
                    // created with the two flags reversed compared with the ordinary axes.
                    if (!AxisCreator.CreateAxis(ref mddataset, _selectquery.SlicerAxis, false, _selectquery.CalculatedMembers, Errors, _targetcube, true, _username))
                    { _executed = false; return false; }
                }
                //If we don't have a slicer axis specified, remove the default one set by the
                //constructor
                else
                {
                    // Clearing the default filter axis means the default-member step below creates
                    // a fresh one only if some dimension needs it.
                    mddataset.FilterAxis = null;
                }

                //Set the cube name
                mddataset.OlapInfo.CubeInfo.MDDataSetCube.CubeName = _targetcube.Name;

                //Fill out the axes info
                foreach (Axis axis in mddataset.Axes)
                {
                    //Create a new AxisInfo object
                    AxisInfo axisinfo = new AxisInfo();
                    //Set the axisname
                    axisinfo.Name = axis.Name;

                    //Iterate through the all the dimensions for this cube
                    foreach (MemberType member in axis.Members)
                    {
                        //Check whether the dimension already has a dimension info block - this may occur if
                        //a dimension already has more than one specific member
                        bool dimensionexists = false;
                        // One dimension info is kept per dimension on each axis, although an axis
                        // may list several members of the same dimension.
                        foreach (DimensionInfo dimensioninfo in axisinfo.Dimensions)
                        {
                            if (dimensioninfo.Name.ToUpper().Equals(member.Dimension.ToUpper())) { dimensionexists = true; }
                        }
                        //If it hasn't, create the dimensioninfo object and add it
                        if (!dimensionexists)
                        {
                            DimensionInfo dimensioninfo = new DimensionInfo();
                            // A member whose dimension is not a cube dimension is looked up as a
                            // measure by its LName. A member matching neither adds no dimension
                            // info.
                            Dimension currentdimension = _targetcube.Dimensions.List.Find(delegate(Dimension testdim)
                            { return testdim.Name.ToUpper() == member.Dimension.ToUpper(); });
                            if (currentdimension != null)
                            {
                                dimensioninfo.Caption = currentdimension.Caption;
                                dimensioninfo.DisplayInfo = true;
                                dimensioninfo.LName = currentdimension.Description;

                                dimensioninfo.Name = currentdimension.Name;
                                dimensioninfo.UName = currentdimension.ID;
                                axisinfo.Dimensions.Add(dimensioninfo);
                            }
                            else
                            {
                                Measure currentmeasure = _targetcube.Measures.List
                                        .Find(delegate (Measure testmeasure)
                                        { return testmeasure.Name.ToUpper() == member.LName.ToUpper();
                                        });
                                if (currentmeasure != null)
                                {
                                    dimensioninfo.Caption = currentmeasure.Name;
                                    dimensioninfo.DisplayInfo = true;
                                    dimensioninfo.LName = currentmeasure.Name;

                                    dimensioninfo.Name = currentmeasure.Name;
                                    dimensioninfo.UName = currentmeasure.ID;
                                    axisinfo.Dimensions.Add(dimensioninfo);
                                }
                            }
                        }
                    }
                    //Add the axisinfo we've created to the output
                    mddataset.OlapInfo.AxesInfo.Add(axisinfo);
                }

                //Create the named sets
                if (_selectquery.NamedSets != null)
                {
                    // Named sets are built as extra Columns axes. A failure here adds to Errors
                    // but does not stop execution. Each is a query axis from here on, so its
                    // dimensions get no default filter member below.
                    foreach (MDMNamedSet namedset in _selectquery.NamedSets)
                    {
                        MDMQueryAxis queryaxis = new MDMQueryAxis();
                        queryaxis.AxisName = namedset.Name;
                        queryaxis.AxisType = MDMQueryAxisType.Columns;
                        queryaxis.Set = namedset.Set;
                        queryaxis.SetFunction = namedset.Function;
                        AxisCreator.CreateAxis(ref mddataset, queryaxis, true, _selectquery.CalculatedMembers, Errors, _targetcube, false, _username);
                        _selectquery.Axes.Add(queryaxis);
                    }
                }

                //Create a default measures axis if one hasn't been requested
                if (_selectquery.StatementInfo.QueryMeasures.Count() < 1)
                {
                    //Check that a measure exists to attach to the axis
                    if (_targetcube.Measures.Count > 0)
                    {
                        //Create the measures axis using that the first measure available in the cube
                        MDMQueryAxis queryaxis = new MDMQueryAxis();
                        // The axis count decides placement, not which axis types are already
                        // present.
                        if (_selectquery.Axes.Count < 2)
                        {
                            queryaxis.AxisName = MDMQueryAxisType.Rows.ToString().ToUpper();
                            queryaxis.AxisType = MDMQueryAxisType.Rows;
                        }
                        else if (_selectquery.Axes.Count < 3)
                        {
                            queryaxis.AxisName = MDMQueryAxisType.Pages.ToString().ToUpper();
                            queryaxis.AxisType = MDMQueryAxisType.Pages;
                        }
                        else if (_selectquery.Axes.Count < 4)
                        {
                            queryaxis.AxisName = MDMQueryAxisType.Chapters.ToString().ToUpper();
                            queryaxis.AxisType = MDMQueryAxisType.Chapters;
                        }
                        else
                        {
                            queryaxis.AxisName = MDMQueryAxisType.Sections.ToString().ToUpper();
                            queryaxis.AxisType = MDMQueryAxisType.Sections;
                        }
                        queryaxis.Set = new MDMSet();
                        //Create the tuple members to add the members to
                        MDMTuple tuple = new MDMTuple();
                        tuple.Dimensionality = 1;
                        //Create the member - we'll add the first member of the measure dimension
                        MDMMember member = new MDMMember();
                        member.MemberDimension = "MEASURES";
                        member.Relationship = MemberRelationship.Default;
                        member.MemberName = _targetcube.Measures[0].Name;
                        tuple.Members = new MDMMember[] { member };
                        queryaxis.Set.Tuples = new MDMTuple[] { tuple };
                        //Finally add the new axis to the axis set
                        _selectquery.Axes.Add(queryaxis);
                        //Add the measure to the queried measures list
                        _selectquery.StatementInfo.QueryMeasures = new string[] { _targetcube.Measures[0].Name };

                        //Add the actual axis to the MD Outputs
                        Axis axis = new Axis();
                        axis.Name = queryaxis.AxisName;
                        TupleType axistuple = new TupleType();
                        MemberType axismember = new MemberType();
                        axismember.Caption = _targetcube.Measures[0].Name;
                        axismember.Dimension = "MEASURES";
                        axismember.Hierarchy = "MEASURES";
                        axismember.LName = _targetcube.Measures[0].Name;
                        axismember.UName = _targetcube.Measures[0].ID;

                        // The same member object is put in the tuple and in the axis member list,
                        // so both refer to one instance.
                        axistuple.Members.Add(axismember);
                        axis.Tuples.Add(axistuple);
                        axis.Members.Add(axismember);

                        mddataset.Axes.Add(axis);

                        //Create the axis info object that describes the dimensionality
                        //of this axis
                        AxisInfo axisinfo = new AxisInfo();
                        DimensionInfo dimensioninfo = new DimensionInfo();
                        dimensioninfo.Caption = "MEASURES";
                        dimensioninfo.LName = "MEASURES";
                        dimensioninfo.Name = "MEASURES";
                        dimensioninfo.UName = new Guid();
                        axisinfo.Dimensions.Add(dimensioninfo);
                        axisinfo.Name = "MEASURES";
                        //Add it to the output - overwriting it if it didn't occur before
                        mddataset.OlapInfo.AxesInfo.Add(axisinfo);
                    }
                    //Cancel execution if a measure doesn't exist
                    else
                    {
                        // A cube without measures cannot supply a default, so execution stops. No
                        // data is filled.
                        Errors.Add("The query could not be executed as the source cube contains no measures.");
                        _executed = false;
                        return false;
                    }
                }

                //Set the filter axis coordinate for all the dimensions unless they've been specified in the
                //filter axis
                foreach (Dimension dimension in _targetcube.Dimensions)
                {
                    // Every cube dimension not referenced on any query axis, in its set or in the
                    // sets of its function, gets a coordinate on the filter axis. Without one, cell
                    // lookups would have no member for that dimension.
                    if (!_selectquery.Axes.Exists(delegate(MDMQueryAxis testaxis)
                    { return (testaxis.Set != null ? testaxis.Set.Tuples : testaxis.SetFunction.Parameters.Select(parameter => parameter.Param).OfType<MDMSet>().SelectMany(set => set.Tuples)).FirstOrDefault(delegate(MDMTuple testtuple)
                    { return testtuple.Members.FirstOrDefault(delegate(MDMMember testmember)
                    { return testmember.MemberDimension.ToUpper() == dimension.Name.ToUpper();
                    }) != null;
                    }) != null;
                    }))
                    {
                        //If it has not been specifically set in the filter axis, either create it, or
                        //add the member to the tuple if it has
                        if (_selectquery.SlicerAxis == null || _selectquery.SlicerAxis.Set.Tuples.FirstOrDefault(delegate(MDMTuple testtuple)
                        { return testtuple.Members.FirstOrDefault(delegate(MDMMember testmember)
                        {
                            // A dimension already listed in the slicer is left alone, so explicit
                            // filter members win over defaults.
                            return testmember.MemberDimension.ToUpper() == dimension.Name.ToUpper();
                        }) != null;
                        }) == null)
                        {
                            // The dimension's default member is preferred, and the first member is
                            // used otherwise. A dimension with no members gets no filter
                            // coordinate.
                            Member member = dimension.DefaultMember;
                            if (member == null && dimension.Members.Count > 0)
                            { member = dimension.Members[0]; }
                            if (member != null)
                            {
                                //Create a new axis for the set if it hasn't been done
                                if (_selectquery.SlicerAxis == null)
                                {
                                    _selectquery.SlicerAxis = new MDMQueryAxis();
                                }
                                //Create a new set for the axis
                                if (_selectquery.SlicerAxis.Set == null)
                                {
                                    _selectquery.SlicerAxis.Set = new MDMSet();
                                }

                                //Create a list of the current tuples if any exist
                                List<MDMTuple> slicertuples = new List<MDMTuple>();
                                if (_selectquery.SlicerAxis.Set.Tuples != null)
                                {
                                    // Existing slicer tuples are kept and the new single-member
                                    // tuple is appended, because the set is stored as an array.
                                    slicertuples.AddRange(_selectquery.SlicerAxis.Set.Tuples);
                                }

                                //Create a tuple holding this member
                                MDMTuple tuple = new MDMTuple();
                                tuple.Dimensionality = 1;
                                MDMMember querymember = new MDMMember();
                                querymember.MemberDimension = dimension.Name;
                                // The depth is 0 and the name-based Default relationship is used,
                                // the same as for the default measure member.
                                querymember.MemberDepth = 0;
                                querymember.MemberName = member.Name;
                                querymember.Relationship = MemberRelationship.Default;
                                tuple.Members = new MDMMember[] { querymember };

                                //Add the tuple to the queried tuples
                                slicertuples.Add(tuple);

                                //Add the tuple collection to this axis - once all specified members have been
                                //added to it
                                _selectquery.SlicerAxis.Set.Tuples = slicertuples.ToArray();

                                //Add to the resulting outputs
                                if (mddataset.FilterAxis == null)
                                {
                                    mddataset.FilterAxis = new Axis();
                                }
                                if (mddataset.FilterAxis.Members == null)
                                {
                                    mddataset.FilterAxis.Members = new MembersType();
                                }
                                if (mddataset.FilterAxis.Tuples == null)
                                {
                                    mddataset.FilterAxis.Tuples = new List<TupleType>();
                                }
                                MemberType outputmember = new MemberType();
                                outputmember.Caption = member.Name;
                                outputmember.Dimension = dimension.Name;
                                outputmember.Hierarchy = dimension.Name;
                                outputmember.UName = member.ID;
                                // The member's level serves as the level number and as an index
                                // into the dimension's levels. A negative level makes the
                                // conversion throw, and an out-of-range level makes the indexer
                                // throw.
                                outputmember.LNum = Convert.ToUInt32(member.Level);
                                outputmember.LNumSpecified = true;
                                outputmember.LName = dimension.Levels[member.Level].Name;

                                TupleType outputtuple = new TupleType();
                                outputtuple.Members.Add(outputmember);
                                mddataset.FilterAxis.Tuples.Add(outputtuple);
                                mddataset.FilterAxis.Members.Add(outputmember);
                            }
                        }
                    }
                }

                //Add the measures to the axis
                Axis currentaxis = mddataset.Axes.AxisCollection
                    .Find(delegate(Axis thisaxis)
                    {
                        // Only the first axis holding a MEASURES member gets a measures list. Each
                        // member on that axis becomes a measure entry, even members of other
                        // dimensions.
                        return thisaxis.Tuples.Exists(delegate(TupleType thistuple)
                        {
                            return thistuple.Members.MemberCollection.Exists(delegate(MemberType thismember)
                            {
                                return thismember.Dimension.ToUpper() == "MEASURES";
                            });
                        });
                    });
                if (currentaxis != null)
                {
                    foreach (MemberType member in currentaxis.Members.MemberCollection)
                    {
                        MeasureType measure = new MeasureType();
                        measure.Name = member.Caption;
                        measure.LName = member.LName;
                        measure.UName = member.UName;
                        currentaxis.Measures.Add(measure);
                    }
                }

                //Select the data from the provide cube
                if (DataGenerator.Fill(ref mddataset, _targetcube, Errors, _settings, _username, Properties.IncludeZeros))
                {
                    _executed = true;
                    if (_selectquery != null && mddataset.Cells != null && mddataset.Axes != null)
                    {
                        //Log the query
                        LoggingManager logger = new LoggingManager(Persistence.SettingsManager.Settings);
                        // The log line needs both cells and axes. A successful fill without them
                        // is still marked executed.
                        logger.Write("Multi-dimensional query", "A query was executed on the cube: " + Environment.NewLine + _selectquery.Cube + Environment.NewLine + "The results returned were: " + Environment.NewLine + "Axes: " + mddataset.Axes.Count.ToString() + ", Total Cells: " + mddataset.Cells.Count.ToString(), LoggingTypes.Event);
                    }
                    return true;
                }
                else
                {
                    _executed = false;
                    return false;
                }
            }
            else
            {
                Errors.Add("The query could not be executed because it was invalid.");
                _executed = false;
                return false;
            }
        }

        /// <summary>
        /// Executes the current query that is loaded into the QueryManager instance.
        /// </summary>
        /// <param name="cellsupdated">The number of cells written by the update query.</param>
        /// <returns>True if the query was executed successfully and could be returned, or False.</returns>
        private bool Execute(ref long cellsupdated)
        {
            //Execute the query
            if (IsValid)
            {
                //Check the members collection for valid roles
                bool found = false;
                // The update path needs the same cube access check as selects before any
                // per-dimension writeback checks.
                foreach (Role role in _targetcube.Roles)
                {
                    if (role.Enabled)
                    {
                        foreach (string rolemember in role.Members)
                        {
                            if (rolemember.ToUpper().Equals(_username.ToUpper())) { found = true; }
                        }
                    }
                }
                if (!found) { Errors.Add("Security Violation: User " + _username + " is not permitted access to the cube " + _targetcube.Name + ". This query cannot be executed."); return false; }

                //Parse the double value
                double value = double.Parse(_updatequery.NewValue, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture);

                //Reset the cells counter as this query has been changed since it was last executed 
                cellsupdated = 0;
                //Create a node for every measure
                foreach (string querymeasure in _updatequery.StatementInfo.QueryMeasures)
                {
                    // Each named measure matching a cube measure, ignoring case, produces its own
                    // node with the same value. Measures with no match are skipped.
                    foreach (Measure measure in _targetcube.Measures)
                    {
                        if (measure.Name.ToUpper().Equals(querymeasure.ToUpper()))
                        {
                            //Create a node
                            Node node = new Node();
                            node.Measure = measure;
                            node.Value = value;

                            //Create a list of dimensions to validate against
                            List<Dimension> dimensions = new List<Dimension>();

                            //Add Dimension members to the node
                            foreach (Dimension dimension in _targetcube.Dimensions)
                            {
                                foreach (MDMMember selectmember in _updatequery.StatementInfo.QueryMembers)
                                {
                                    // A dimension referenced by the update needs writeback
                                    // permission. Access starts as denied, and the user must be in
                                    // an enabled writeback role of that dimension.
                                    if (selectmember.MemberDimension.ToUpper().Equals(dimension.Name.ToUpper()))
                                    {
                                        //Check whether the user is validated to update this dimension
                                        //Default is to deny access
                                        //NOTE: Child roles can not remove permissions from parent roles
                                        found = false;
                                        //Check the members collection for valid roles
                                        foreach (Role role in dimension.WritebackRoles)
                                        {
                                            if (role.Enabled)
                                            {
                                                foreach (string rolemember in role.Members)
                                                {
                                                    if (rolemember.ToUpper().Equals(_username.ToUpper())) { found = true; }
                                                }
                                            }
                                        }
                                        if (!found)
                                        {
                                            // A denial returns at once. Nodes already written for
                                            // earlier measures stay written.
                                            Errors.Add("Security Violation: User " + _username + " is not permitted to write back to the dimension (" + dimension.Name + ". This query cannot be executed.");
                                            return false;
                                        }

                                        //Check through the members to see which one has been specified
                                        foreach (Member member in dimension.Members)
                                        {
                                            if (member.Name.ToUpper().Equals(selectmember.MemberName.ToUpper()))
                                            {
                                                //Check whether the user is permitted to write to this member
                                                //Check the denied members collection for invalid roles
                                                foreach (Role role in member.DeniedWritebackRoles)
                                                {
                                                    if (role.Enabled)
                                                    {
                                                        foreach (string rolemember in role.Members)
                                                        {
                                                            if (rolemember.ToUpper().Equals(_username.ToUpper()))
                                                            {
                                                                Errors.Add("Security Violation: User " + _username + " is not permitted to write back to the member (" + member.Name + "). This query cannot be executed.");
                                                                return false;
                                                            }
                                                        }
                                                    }
                                                }
                                                //Add the member to the node
                                                node.Members.Add(member);

                                                //Record the updated dimension
                                                if (!dimensions.Contains(dimension)) { dimensions.Add(dimension); }
                                            }
                                        }
                                    }
                                }
                            }
                            //Now add any dimension members that have not been specified as a part of this 
                            //node, using the first available member as their value
                            foreach (Dimension dimension in _targetcube.Dimensions)
                            {
                                // Each dimension the update did not fix takes its first member, so
                                // every node has one member per dimension that has members.
                                if (!dimensions.Contains(dimension))
                                {
                                    //Add the currently first member to the node - if it exists
                                    if (dimension.Members.Count > 0)
                                    { node.Members.Add(dimension.Members[0]); }
                                }
                            }

                            //Perform the update on the meta data server, with all the associated aggregations
                            List<Node> nodes_1 = UpdateQueryHelper.NodeSplitter(node, _targetcube);
                            List<Node> nodes = UpdateQueryHelper.UpdateValueSplitter(nodes_1, this.TargetCube);

                            foreach (Node thisnode in nodes)
                            {
                                // Nodes touching calculated members or measures are not written
                                // and not counted. The run still reports success with the error
                                // recorded.
                                if (UpdateQueryHelper.CheckCalculations(thisnode))
                                {
                                    Persistence.MatrixManager.SetNode(thisnode, this.TargetCube.ID);
                                    //Increment the counter for this query
                                    cellsupdated += 1;
                                }
                                else
                                {
                                    Errors.Add("One or more of the members, or the measure, could not be written because they contained calculated members.");
                                }
                            }

                        }
                    }
                }
                // The written cells are stored at once, so a following query reads them.
                if (cellsupdated > 0) { Persistence.MatrixManager.FlushMatrix(this.TargetCube.ID); }
                // Executed is set even when some nodes were skipped.
                _executed = true;
                return true;
            }
            else
            {
                Errors.Add("The query could not be executed because it was invalid.");
                return false;
            }
        }

        #endregion
    }
}
