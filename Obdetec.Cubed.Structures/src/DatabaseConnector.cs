/*
 * Pairs a connector Guid with a configuration string and a version number under its own ID. ID is
 * generated anew in both constructors, so two instances built from the same arguments still differ
 * by ID.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Obdetec.Cubed.Structures
{
	[Serializable ()]
	[DataContract ()]
	public class DatabaseConnector
	{
		#region Attributes

		private Guid _id;
		private Guid _connectorid;
		private string _connectorconfiguration;
		private Double _connectorversion;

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
		public Guid ConnectorID
		{
			get
			{
				return _connectorid;
			}
			set
			{
				_connectorid = value;
			}
		}

		[DataMember ()]
		public string ConnectorConfiguration
		{
			get
			{
				return _connectorconfiguration;
			}
			set
			{
				_connectorconfiguration = value;
			}
		}

		[DataMember ()]
		public double ConnectorVersion
		{
			get
			{
				return _connectorversion;
			}
			set
			{
				_connectorversion = value;
			}
		}

		#endregion Properties

		#region Constructors

		public DatabaseConnector ()
		{
			_id = Guid.NewGuid ();
			// The parameterless form sets an empty Guid and an empty string rather than nulls, so
			// every property can be read without a null check; version starts at 1.0.
			_connectorid = new Guid ();
			_connectorconfiguration = string.Empty;
			_connectorversion = 1.0;
		}

		/// <summary>
		/// Arguments are stored as passed, so a null configuration leaves ConnectorConfiguration
		/// null, unlike the default constructor.
		/// </summary>
		public DatabaseConnector (Guid connectorid, string connectorconfiguration, double connectorversion)
		{
			_id = Guid.NewGuid ();
			_connectorid = connectorid;
			_connectorconfiguration = connectorconfiguration;
			_connectorversion = connectorversion;
		}

		#endregion Constructors
	}
}
