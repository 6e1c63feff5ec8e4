/*
 * Keeps a process-wide, lock-guarded list of which search results each user has open, and reads
 * and saves searches and dashboards through a new CubedConnection per call. Each store method
 * first builds the connection string from appSettings. If that string is null or empty, the method
 * does nothing, or returns null or an empty collection. The most recently read search is cached
 * for ReadSearch. The exception type carries a caller-supplied message, inner exception and
 * stack-trace text.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Connect;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.Engine.Desktop
{
	public static class WebDesktopManager
	{
		/// <summary>
		/// One-entry cache filled by ReadSearch and refreshed by AddNewSearch when the IDs match.
		/// </summary>
		static DesktopSearch _lastsearch;
		/// <summary>
		/// Created lazily by whichever of the three list methods runs first; touch it only under
		/// _usersearcheslock.
		/// </summary>
		static List<UserSearchResult> _usersearches;
		static string _connectionstring;
		static readonly object _usersearcheslock = new object();

		/// <summary>
		/// Usernames match case-insensitively through ToUpper, so "Ann" and "ANN" get the same
		/// entries; the caller gets a new list, not the shared one.
		/// </summary>
		public static List<UserSearchResult> UserSearches(string username)
		{
			lock (_usersearcheslock)
			{
				if (_usersearches == null) _usersearches = new List<UserSearchResult>();
				return _usersearches.Where(testsearch => testsearch.Username.ToUpper() == username.ToUpper()).ToList();
			}
		}
		/// <summary>
		/// Adds the entry only when no entry has the same username (ignoring case), search and
		/// result, so opening twice leaves one entry.
		/// </summary>
		public static void OpenSearch(string username, Guid search, Guid result)
		{
			lock (_usersearcheslock)
			{
				if (_usersearches == null) _usersearches = new List<UserSearchResult>();
				if (!_usersearches.Exists(testsearch => (testsearch.Username.ToUpper() == username.ToUpper() && testsearch.Search == search && testsearch.Result == result)))
					_usersearches.Add(new UserSearchResult(username, search, result));
			}
		}

		/// <summary>
		/// Removes the first matching entry; closing an entry that is not open does nothing.
		/// </summary>
		public static void CloseSearch(string username, Guid search, Guid result)
		{
			lock (_usersearcheslock)
			{
				if (_usersearches == null) _usersearches = new List<UserSearchResult>();
				if (_usersearches.Exists(testsearch => (testsearch.Username.ToUpper() == username.ToUpper() && testsearch.Search == search && testsearch.Result == result)))
					_usersearches.Remove(_usersearches.Find(testsearch => (testsearch.Username.ToUpper() == username.ToUpper() && testsearch.Search == search && testsearch.Result == result)));
			}
		}

		/// <summary>
		/// The getter rebuilds the string from appSettings on every read. Without an
		/// IntegratedAuthentication key, it returns the last stored value, from the setter or an
		/// earlier build.
		/// </summary>
		private static string ConnectionString
		{
			get
			{
				if (ConfigurationManager.AppSettings.AllKeys.Contains("IntegratedAuthentication"))
				{
					bool useintegratedauthentication = true;
					// TryParse writes false when the value does not parse, so a value such as
					// "yes" selects the certificate branch.
					bool.TryParse(ConfigurationManager.AppSettings["IntegratedAuthentication"], out useintegratedauthentication);
					if (!useintegratedauthentication) //user identified certificate
					{
						// All eight keys must exist; if any is missing, null is returned and the
						// stored string is left as it was.
						if (ConfigurationManager.AppSettings.AllKeys.Contains("Server") && ConfigurationManager.AppSettings.AllKeys.Contains("Port") && ConfigurationManager.AppSettings.AllKeys.Contains("Protocol")
							  && ConfigurationManager.AppSettings.AllKeys.Contains("Certificate") && ConfigurationManager.AppSettings.AllKeys.Contains("CertificateDNS") && ConfigurationManager.AppSettings.AllKeys.Contains("CertificatePassword")
								&& ConfigurationManager.AppSettings.AllKeys.Contains("CubedUser") && ConfigurationManager.AppSettings.AllKeys.Contains("CubedPassword"))
							_connectionstring = "Server=" + ConfigurationManager.AppSettings["Server"] + ";Protocol=" + ConfigurationManager.AppSettings["Protocol"] + ";Port=" + ConfigurationManager.AppSettings["Port"] + ";User ID=" + ConfigurationManager.AppSettings["CubedUser"] + ";Password=" + ConfigurationManager.AppSettings["CubedPassword"] + ";Integrated Security=false;Certificate=" + ConfigurationManager.AppSettings["Certificate"] + ";CertificateDNS=" + ConfigurationManager.AppSettings["CertificateDNS"] + ";CertificatePassword=" + ConfigurationManager.AppSettings["CertificatePassword"] + ";Admin=true";
						else
							return null;
					}
					else // user integrated authentication
					{
						if (ConfigurationManager.AppSettings.AllKeys.Contains("Server") && ConfigurationManager.AppSettings.AllKeys.Contains("Port") && ConfigurationManager.AppSettings.AllKeys.Contains("Protocol"))
							_connectionstring = "Server=" + ConfigurationManager.AppSettings["Server"] + ";Protocol=" + ConfigurationManager.AppSettings["Protocol"] + ";Port=" + ConfigurationManager.AppSettings["Port"] + ";User ID=" + System.Environment.UserDomainName + "\\" + System.Environment.UserName + ";Integrated Security=true;Admin=true";
						else
							return null;
					}
				}
				return _connectionstring;
			}
			set
			{
				_connectionstring = value;
			}
		}




		public static object GetSearchResults(DesktopSearch search)
		{
			// Looks up the add-in by the search's SearchID, then loads the search details and sets
			// the connection string before asking for results.
			var daddin = AddInManager.SearchControls[search.SearchID];
			daddin.SearchInstance.LoadWebSearch(search.SearchDetails);
			daddin.SearchInstance.ConnectionString = ConnectionString;
			return daddin.SearchInstance.GetWebResults();
		}

		public static DesktopSearch ReadSearch(Guid searchid)
		{
			// A cache hit returns without needing a connection string; a miss reads from the store
			// and replaces the cache.
			if (_lastsearch != null && _lastsearch.ID == searchid) return _lastsearch;
			if ((ConnectionString != null) && (ConnectionString != string.Empty))
			{
				Connect.CubedConnection cb = new CubedConnection(ConnectionString);
				cb.Open();
				_lastsearch = cb.ReadSearch(searchid);
				return _lastsearch;
			}
			return null;
		}
		public static void AddNewSearch(DesktopSearch newsearch)
		{
			// Replaces the cached copy so that ReadSearch does not keep returning the pre-save
			// version; the cache is updated even when no save happens.
			if (_lastsearch != null && _lastsearch.ID == newsearch.ID) _lastsearch = newsearch;
			if ((ConnectionString != null) && (ConnectionString != string.Empty))
			{
				Connect.CubedConnection cb = new CubedConnection(ConnectionString);

				cb.Open();
				cb.SaveSearch(newsearch);
			}
		}

		public static GenericKeyCollection<Guid, DesktopSearch> MatchSearches(List<string> criteria)
		{
			if ((ConnectionString != null) && (ConnectionString != string.Empty))
			{
				CubedConnection cb = new CubedConnection(ConnectionString);

				cb.Open();
				return cb.MatchSearches(criteria);
			}
			// Returns an empty collection rather than null, so callers can enumerate the result
			// without a null check.
			return new GenericKeyCollection<Guid, DesktopSearch>();
		}


		public static void AddNewDashboardItem(DesktopDashboardItem newitem, string username)
		{
			if ((ConnectionString != null) && (ConnectionString != string.Empty))
			{
				Connect.CubedConnection cb = new CubedConnection(ConnectionString);

				cb.Open();
				// Loads the user's dashboard through ReadDashboard, which opens its own
				// connection, then appends the item and saves the whole dashboard.
				DesktopDashboard dashboard = ReadDashboard(username);
				dashboard.Items.Add(newitem);
				cb.SaveDashboard(dashboard);
			}
		}
		public static void RemoveDashboardItem(DesktopDashboardItem unwanteditem)
		{
			if ((ConnectionString != null) && (ConnectionString != string.Empty))
			{
				Connect.CubedConnection cb = new CubedConnection(ConnectionString);

				cb.Open();
				var dashboard = cb.ReadDashboard();
				// Items are removed by the item's ID, not by object identity.
				dashboard.Items.Remove(unwanteditem.ID);
				cb.SaveDashboard(dashboard);
			}
		}
		public static DesktopDashboard ReadDashboard(string username)
		{
			if ((ConnectionString != null) && (ConnectionString != string.Empty))
			{
				Connect.CubedConnection cb = new CubedConnection(ConnectionString);

				cb.Open();
				// Passes the connection string again, along with the username, to select that
				// user's dashboard.
				return cb.ReadUserDashboard(ConnectionString, username);
			}
			return null;
		}
		public static void SaveDashboard(DesktopDashboard dashboard)
		{
			if ((ConnectionString != null) && (ConnectionString != string.Empty))
			{
				Connect.CubedConnection cb = new CubedConnection(ConnectionString);

				cb.Open();
				cb.SaveDashboard(dashboard);
			}
		}


	}

	public class WebDesktopManagerException : Exception
	{
		private string message;

		public override string Message
		{
			get
			{
				return message;
			}
		}

		private string stacktrace;

		public override string StackTrace
		{
			get
			{
				// Falls back to the runtime stack trace when no Details text was supplied.
				return string.IsNullOrEmpty(stacktrace) ? base.StackTrace : stacktrace;
			}
		}

		private Exception innerexception;

		/// <summary>
		/// Hides the base property with new; because the same exception is also passed to the base
		/// constructor, both getters return it.
		/// </summary>
		public new Exception InnerException
		{
			get
			{
				return innerexception;
			}
		}

		public WebDesktopManagerException(string ErrorMessage, Exception OriginalException, string Details)
			: base(ErrorMessage, OriginalException)
		{
			innerexception = OriginalException;
			message = ErrorMessage;
			stacktrace = Details;
		}



	}
}
