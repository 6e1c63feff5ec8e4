/*
 * Holds the definition of one measure: a datasource Guid with table and field names, a value
 * filter, aggregation and consolidation choices, a calculation evaluator and a data type. Every
 * property setter, and also the getters of Filter and Calculation, set a dirty flag that only the
 * IsDirty setter clears, so a caller can tell whether the measure was touched since it last reset
 * the flag.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Obdetec.Cubed.Structures
{
	[Serializable ()]
	[DataContract ()]
	public class Measure
	{
		#region Attributes

		private Guid _id;
		private string _name;
		private Guid _datasource;
		private string _tablename;
		private string _measurevaluefield;
		private string _pointconsolidationfield;
		private ValueFilter _filter;
		private AggregationTypes _aggregation;
		private ConsolidationTypes _consolidation;
		private FormulaEvaluator _calculation;
		private DataTypes _type;
		/// <summary>
		/// Not a data member, so the data-contract serializer leaves it out; deserializing assigns
		/// the members through their setters, which leaves the flag true.
		/// </summary>
		private bool _isdirty;

		#endregion Attributes

		#region Properties

		[DataMember ()]
		public Guid ID
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
				_isdirty = true;
			}
		}

		[DataMember ()]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
				_isdirty = true;
			}
		}

		[DataMember ()]
		public Guid Datasource
		{
			get
			{
				return _datasource;
			}
			set
			{
				_datasource = value;
				_isdirty = true;
			}
		}

		[DataMember ()]
		public string TableName
		{
			get
			{
				return _tablename;
			}
			set
			{
				_tablename = value;
				_isdirty = true;
			}
		}

		[DataMember ()]
		public string MeasureValueField
		{
			get
			{
				return _measurevaluefield;
			}
			set
			{
				_measurevaluefield = value;
				_isdirty = true;
			}
		}

		[DataMember ()]
		public string PointConsolidationField
		{
			get
			{
				return _pointconsolidationfield;
			}
			set
			{
				_pointconsolidationfield = value;
				_isdirty = true;
			}
		}

		[DataMember ()]
		public ValueFilter Filter
		{
			// Reading also marks the measure dirty, because the caller receives the ValueFilter
			// reference and can change it without going through a setter; serializing, which reads
			// this getter, sets the flag as well.
			get
			{
				_isdirty = true;
				return _filter;
			}
			set
			{
				_filter = value;
				_isdirty = true;
			}
		}

		[DataMember ()]
		public AggregationTypes Aggregation
		{
			get
			{
				return _aggregation;
			}
			set
			{
				_aggregation = value;
				_isdirty = true;
			}
		}

		[DataMember ()]
		public ConsolidationTypes Consolidation
		{
			get
			{
				return _consolidation;
			}
			set
			{
				_consolidation = value;
				_isdirty = true;
			}
		}

		[DataMember ()]
		public FormulaEvaluator Calculation
		{
			// Same as Filter: any read of the evaluator leaves the flag set.
			get
			{
				_isdirty = true;
				return _calculation;
			}
			set
			{
				_calculation = value;
				_isdirty = true;
			}
		}

		[DataMember ()]
		public DataTypes Type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
				_isdirty = true;
			}
		}

		public bool IsDirty
		{
			get
			{
				return _isdirty;
			}
			set
			{
				_isdirty = value;
			}
		}

		#endregion Properties

		#region Constructors

		/// <summary>
		/// A measure built this way starts clean, with an empty datasource Guid and empty table and
		/// field names.
		/// </summary>
		public Measure ()
		{
			_id = Guid.NewGuid ();
			_name = "New Measure";
			_type = DataTypes.Decimal;
			_datasource = new Guid ();
			_tablename = string.Empty;
			_measurevaluefield = string.Empty;
			_pointconsolidationfield = string.Empty;
			_filter = new ValueFilter ();
			_consolidation = ConsolidationTypes.AggregateOnly;
			_aggregation = AggregationTypes.Sum;
			_calculation = new FormulaEvaluator ();
			_isdirty = false;
		}

		/// <summary>
		/// Unlike the default constructor this one starts dirty; only datasource.ID is kept, so a
		/// null datasource throws.
		/// </summary>
		public Measure (string name, Datasource datasource, DataTypes type)
		{
			_id = Guid.NewGuid ();
			_name = name;
			_type = type;
			_datasource = datasource.ID;
			_tablename = string.Empty;
			_filter = new ValueFilter ();
			_measurevaluefield = string.Empty;
			_pointconsolidationfield = string.Empty;
			_consolidation = ConsolidationTypes.AggregateOnly;
			_aggregation = AggregationTypes.Sum;
			_calculation = new FormulaEvaluator ();
			_isdirty = true;
		}

		#endregion Constructors
	}
}
