using System;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures
{
    /// <summary>
    /// Provides the ability to link a measure with a member
    /// </summary>
    [Serializable]
    [DataContract]
    public class MeasureLink
    {
        //Defined Fields
        private Guid _id;
        /// <summary>
        /// Holds only the measure's ID, not the Measure object, so the link serializes without the
        /// measure.
        /// </summary>
        private Guid _measure; //Measure this measure link belongs to
        private string _filterfieldcolumn; //Filter field in the fact table that defines the member
        private string _measuretablememberidcolumn; //Field displayed in the table to define the member
        private string _linkingtable; //Table that joins the measure table to the member table
        private string _linkingtablemeasurelinkidcolumn;
        private string _linkingtablememberidcolumn;

        //Methods
        /// <summary>
        /// Initializes a new instance of the <see cref="MeasureLink"/> class.
        /// </summary>
        public MeasureLink()
        {
            _id = System.Guid.NewGuid();
            _measure = new Guid();
            _filterfieldcolumn = string.Empty;
            _measuretablememberidcolumn = string.Empty;
            _linkingtable = string.Empty;
            _linkingtablemeasurelinkidcolumn = string.Empty;
            _linkingtablememberidcolumn = string.Empty;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="MeasureLink"/> class.
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <param name="filterfieldcolumn">The filterfieldcolumn.</param>
        public MeasureLink(Measure measure, string filterfieldcolumn)
        {
            // Fact-table form: the member is picked by the filter column in the measure's own
            // table. The linking-table fields stay empty.
            _id = System.Guid.NewGuid();
            // Throws NullReferenceException when measure is null.
            _measure = measure.ID;
            _filterfieldcolumn = filterfieldcolumn;
            _measuretablememberidcolumn = string.Empty;
            _linkingtable = string.Empty;
            _linkingtablemeasurelinkidcolumn = string.Empty;
            _linkingtablememberidcolumn = string.Empty;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="MeasureLink"/> class.
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <param name="measuretablememberidcolumn">The measure table member ID.</param>
        /// <param name="linkingtable">The linking table.</param>
        /// <param name="linkingtablemeasurelinkidcolumn">The linking table measure link ID.</param>
        /// <param name="linkingtablememberidcolumn">The linking table member ID.</param>
        public MeasureLink(Measure measure, string measuretablememberidcolumn, string linkingtable, string linkingtablemeasurelinkidcolumn, string linkingtablememberidcolumn)
        {
            // Linking-table form: a separate table joins the measure table to members through the
            // two ID columns. FilterFieldColumn stays empty, so an empty value tells which form
            // the link uses.
            _id = System.Guid.NewGuid();
            _measure = measure.ID;
            _filterfieldcolumn = string.Empty;
            _measuretablememberidcolumn = measuretablememberidcolumn;
            _linkingtable = linkingtable;
            _linkingtablemeasurelinkidcolumn = linkingtablemeasurelinkidcolumn;
            _linkingtablememberidcolumn = linkingtablememberidcolumn;
        }

        //Properties
        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>The ID.</value>
        [DataMember]
        public Guid ID
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Gets or sets the measure ID.
        /// </summary>
        /// <value>The measure ID.</value>
        [DataMember]
        public Guid Measure
        {
            get { return _measure; }
            set { _measure = value; }
        }
        /// <summary>
        /// Gets or sets the filter field column.
        /// </summary>
        /// <value>The filter field column.</value>
        [DataMember]
        public string FilterFieldColumn
        {
            get { return _filterfieldcolumn; }
            set { _filterfieldcolumn = value; }
        }
        /// <summary>
        /// Gets or sets the measure table member ID column.
        /// </summary>
        /// <value>The measure table member ID column.</value>
        [DataMember]
        public string MeasureTableMemberIDColumn
        {
            get { return _measuretablememberidcolumn; }
            set { _measuretablememberidcolumn = value; }
        }        
        /// <summary>
        /// Gets or sets the linking table.
        /// </summary>
        /// <value>The linking table.</value>
        [DataMember]
        public string LinkingTable
        {
            get { return _linkingtable; }
            set { _linkingtable = value; }
        }
        /// <summary>
        /// Gets or sets the linking table measure link ID column.
        /// </summary>
        /// <value>The linking table measure link ID column.</value>
        [DataMember]
        public string LinkingTableMeasureLinkIDColumn
        {
            get { return _linkingtablemeasurelinkidcolumn; }
            set { _linkingtablemeasurelinkidcolumn = value; }
        }
        /// <summary>
        /// Gets or sets the linking table member ID column.
        /// </summary>
        /// <value>The linking table member ID column.</value>
        [DataMember]
        public string LinkingTableMemberIDColumn
        {
            get { return _linkingtablememberidcolumn; }
            set { _linkingtablememberidcolumn = value; }
        }
    }
}
