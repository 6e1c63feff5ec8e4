/*
 * Pairs an evaluator Guid with a configuration string and a version number under its own ID, in
 * the same shape as DatabaseConnector. ID is generated anew in both constructors, so two
 * evaluators built from the same arguments still have different IDs.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Obdetec.Cubed.Structures
{
	[Serializable ()]
	[DataContract ()]
	public class FormulaEvaluator
	{
		#region Attributes

		private Guid _id;
		private Guid _evaluatorid;
		private string _evaluatorconfiguration;
		private Double _evaluatorversion;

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
			}
		}

		[DataMember ()]
		public Guid EvaluatorID
		{
			get
			{
				return _evaluatorid;
			}
			set
			{
				_evaluatorid = value;
			}
		}

		[DataMember ()]
		public string EvaluatorConfiguration
		{
			get
			{
				return _evaluatorconfiguration;
			}
			set
			{
				_evaluatorconfiguration = value;
			}
		}

		[DataMember ()]
		public double EvaluatorVersion
		{
			get
			{
				return _evaluatorversion;
			}
			set
			{
				_evaluatorversion = value;
			}
		}

		#endregion Properties

		#region Constructors

		public FormulaEvaluator ()
		{
			_id = Guid.NewGuid ();
			// Empty Guid and empty string instead of nulls, so every property can be read at once;
			// version starts at 1.0.
			_evaluatorid = new Guid ();
			_evaluatorconfiguration = string.Empty;
			_evaluatorversion = 1.0;
		}

		/// <summary>
		/// Arguments are stored as passed; a null configuration stays null here.
		/// </summary>
		public FormulaEvaluator (Guid evaluatorid, string evaluatorconfiguration, double evaluatorversion)
		{
			_id = Guid.NewGuid ();
			_evaluatorid = evaluatorid;
			_evaluatorconfiguration = evaluatorconfiguration;
			_evaluatorversion = evaluatorversion;
		}

		#endregion Constructors
	}
}
