/*
 * Carries the server's configuration as one data-contract object: add-in and log directories, root
 * user names, the storage connector and table naming, registered functions and query parsers, SMTP
 * mail settings, service endpoints, metadata exposure, a memory limit and a key. The parameterless
 * constructor gives every collection an empty instance, so none of them is null on a freshly built
 * object. Key is the only property without DataMember, so the data-contract serializer neither
 * writes nor reads it.
 */
using System;
using System.Security.Permissions;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Obdetec.Cubed.Utilities;

namespace Obdetec.Cubed.Structures
{
	[Serializable ()]
	[DataContract ()]
	public class ServerSettings
	{
		#region Attributes

		private string _addinsdirectory;
		private List<string> _rootusers;
		/// <summary>
		/// Defaults to a DatabaseConnector with an empty connector Guid, empty configuration and
		/// version 1.0.
		/// </summary>
		private DatabaseConnector _storageprovider;
		private string _structurestablename;
		private string _datatableprefix;
		private LoggingLevels _loglevel;
		private string _logdirectory;
		private GenericKeyCollection <string, Function> _functions;
		private GenericKeyCollection<string, QueryParser> _parsers;
		private string _smtpserver;
		private int _smtpport;
		private bool _smtpssl;
		private bool _smtpauthenticated;
		private string _smtpuser;
		private string _smtppassword;
		private List<ServiceEndPoint> _endpoints;
		private bool _exposemetadata;
		private int _maxmemory;
		private string _key;

		#endregion Attributes

		#region Properties

		[DataMember ()]
		public string AddInsDirectory
		{
			get
			{
				return _addinsdirectory;
			}
			set
			{
				_addinsdirectory = value;
			}
		}

		[DataMember ()]
		public List<string> RootUsers
		{
			get
			{
				return _rootusers;
			}
			set
			{
				_rootusers = value;
			}
		}

		[DataMember ()]
		public DatabaseConnector StorageProvider
		{
			get
			{
				return _storageprovider;
			}
			set
			{
				_storageprovider = value;
			}
		}

		[DataMember ()]
		public string StructuresTableName
		{
			get
			{
				return _structurestablename;
			}
			set
			{
				_structurestablename = value;
			}
		}

		[DataMember ()]
		public string DataTablePrefix
		{
			get
			{
				return _datatableprefix;
			}
			set
			{
				_datatableprefix = value;
			}
		}

		[DataMember ()]
		public LoggingLevels LogLevel
		{
			get
			{
				return _loglevel;
			}
			set
			{
				_loglevel = value;
			}
		}

		[DataMember ()]
		public string LogDirectory
		{
			get
			{
				return _logdirectory;
			}
			set
			{
				_logdirectory = value;
			}
		}

		[DataMember ()]
		public GenericKeyCollection <string, Function> Functions
		{
			get
			{
				return _functions;
			}
			set
			{
				_functions = value;
			}
		}

		[DataMember ()]
		public GenericKeyCollection<string, QueryParser> Parsers
		{
			get
			{
				return _parsers;
			}
			set
			{
				_parsers = value;
			}
		}

		[DataMember ()]
		public string SMTPServer
		{
			get
			{
				return _smtpserver;
			}
			set
			{
				_smtpserver = value;
			}
		}
		
		[DataMember ()]
		public int SMTPPort
		{
			get
			{
				return _smtpport;
			}
			set
			{
				_smtpport = value;
			}
		}

		[DataMember ()]
		public bool SMTPSSL
		{
			get
			{
				return _smtpssl;
			}
			set
			{
				_smtpssl = value;
			}
		}

		[DataMember ()]
		public bool SMTPAuthenticated
		{
			get
			{
				return _smtpauthenticated;
			}
			set
			{
				_smtpauthenticated = value;
			}
		}

		[DataMember ()]
		public string SMTPUser
		{
			get
			{
				return _smtpuser;
			}
			set
			{
				_smtpuser = value;
			}
		}

		[DataMember ()]
		public string SMTPPassword
		{
			get
			{
				return _smtppassword;
			}
			set
			{
				_smtppassword = value;
			}
		}
		
		[DataMember ()]
		public List<ServiceEndPoint> EndPoints
		{
			get
			{
				return _endpoints;
			}
			set
			{
				_endpoints = value;
			}
		}

		[DataMember ()]
		public bool ExposeMetaData
		{
			get
			{
				return _exposemetadata;
			}
			set
			{
				_exposemetadata = value;
			}
		}

		[DataMember ()]
		public int MaxMemory
		{
			get
			{
				return _maxmemory;
			}
			set
			{
				_maxmemory = value;
			}
		}

		/// <summary>
		/// Because it is not a data member, a deserialized instance leaves this field null, since
		/// the data-contract serializer does not run the constructor that sets it to empty.
		/// </summary>
		public string Key
		{
			get
			{
				return _key;
			}
			set
			{
				_key = value;
			}
		}

		#endregion Properties

		#region Constructors

		public ServerSettings ()
		{
			// Appends the literal ".\AddIns\" by plain string concatenation: a MyDirectory of
			// "C:\Srv\" gives "C:\Srv\.\AddIns\", whose "." segment resolves to the same folder.
			_addinsdirectory = Obdetec.Cubed.Utilities.Information.MyDirectory + ".\\AddIns\\";
			// RootUsers, and below it Functions, Parsers and EndPoints, start as empty collections
			// rather than null, so callers can add to them at once.
			_rootusers = new List<string> ();
			_storageprovider = new DatabaseConnector ();
			// Default names for the structures table and the data-table prefix; both are plain
			// strings with no checks here.
			_structurestablename = "Cubed_Structures";
			_datatableprefix = "Cubed_Data";
			_loglevel = LoggingLevels.Disabled;
			_logdirectory = Information.LoggingDirectory;
			_functions = new GenericKeyCollection <string, Function> ();
			_parsers = new GenericKeyCollection<string, QueryParser> ();
			_smtpserver = "smtp.gmail.com";
			// 465 is the port for SMTP over implicit TLS, consistent with SMTPSSL being set to
			// true just below.
			_smtpport = 465;
			_smtpauthenticated = true;
			_smtpssl = true;
			_smtpuser = "user@gmail.com";
			_smtppassword = "password";
			_endpoints = new List<ServiceEndPoint> ();
			_exposemetadata = false;
			_maxmemory = 512;
			_key = string.Empty;
		}

		#endregion Constructors

	}
}
