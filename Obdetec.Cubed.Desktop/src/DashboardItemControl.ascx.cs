/*
 * Shows one dashboard tile: it loads a saved search add-in and a result add-in, runs the search
 * and hands the results to the result control. All state is kept in Session under keys prefixed
 * with the control's ID, so each tile keeps its own values across postbacks. OnInit rebuilds both
 * add-in controls on every request, and OnPreRender runs the first search once. After that, each
 * Refresh call counts the tile down toward its next update. Button and dropdown handlers never
 * change the layout themselves; they raise ItemEvent with an action type and the item, and the
 * hosting page acts on it.
 */
using System;
using System.Linq;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Engine.Desktop;
using Obdetec.Cubed.Utilities.Logging;

namespace Obdetec.Cubed.Desktop
{
	public partial class DashboardItemControl : System.Web.UI.UserControl
	{
		#region Event Handling

		/// <summary>
		/// Raised by every button handler and by a refresh-interval change, always carrying the
		/// current DashboardItem.
		/// </summary>
		public event DashboardItemEventDelegate ItemEvent;
		protected void OnItemEvent(DashboardItemActionArgs action)
		{
			if(ItemEvent != null)
			{
				ItemEvent(action);
			}
		}

		#endregion

		#region Control Functionality

		/// <summary>
		/// The key is prefixed with the control ID, so two tiles with different IDs keep separate
		/// searches; the first read stores an empty DesktopSearch.
		/// </summary>
		public DesktopSearch CurrentSearch
		{
			get
			{
				if(Session[this.ID + "_CurrentSearch"] == null)
				{
					Session[this.ID + "_CurrentSearch"] = new DesktopSearch();
				}

				return (DesktopSearch)Session[this.ID + "_CurrentSearch"];
			}
			set
			{
				Session[this.ID + "_CurrentSearch"] = value;
			}
		}

		/// <summary>
		/// These are assigned in OnInit only when the matching add-in is registered. Otherwise they
		/// stay null, UpdateItem throws, and the caller's catch block logs it.
		/// </summary>
		private CubedSearch searchcontrol;
		private CubedResult resultcontrol;

		/// <summary>
		/// Countdown in refresh ticks until the next update; the first read seeds it from the
		/// item's RefreshInterval.
		/// </summary>
		public int MinutesToRefresh
		{
			get
			{
				if (Session[this.ID + "_MinutesToRefresh"] == null)
				{
					Session[this.ID + "_MinutesToRefresh"] = DashboardItem.RefreshInterval;
				}
				return (int)Session[this.ID + "_MinutesToRefresh"];

			}
			set
			{
				Session[this.ID + "_MinutesToRefresh"] = value;
			}
		}

		/// <summary>
		/// Kept in Session rather than ViewState, so the initial search runs once per session for
		/// this control ID, not once per page instance.
		/// </summary>
		public bool FirstLoad
		{
			get
			{
				if(Session[this.ID + "_FirstLoad"] == null)
				{
					Session[this.ID + "_FirstLoad"] = true;
				}

				return (bool)Session[this.ID + "_FirstLoad"];

			}
			set
			{
				Session[this.ID + "_FirstLoad"] = value;
			}
		}

		/// <summary>
		/// OnInit reads this item's Search, so the host must store the real item here before Init
		/// runs; otherwise an empty item is created and used.
		/// </summary>
		public DesktopDashboardItem DashboardItem
		{
			get
			{
				if (Session[this.ID + "_DashboardItem"] == null)
				{
					Session[this.ID + "_DashboardItem"] = new DesktopDashboardItem();
				}

				return (DesktopDashboardItem)Session[this.ID + "_DashboardItem"];

			}
			set
			{
				Session[this.ID + "_DashboardItem"] = value;
			}
		}
		#endregion

		#region Callback methods
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			try
			{
				// This re-reads the saved search on every request, overwriting the Session copy.
				CurrentSearch = WebDesktopManager.ReadSearch(DashboardItem.Search);

				if (AddInManager.SearchControls.Contains(CurrentSearch.SearchID))
				{
					searchcontrol = (CubedSearch)LoadControl ("./bin/AddIns/" + AddInManager.SearchControls[CurrentSearch.SearchID].SearchInstance.UserControlName);
					searchcontrol.ID = this.ID + "_DashboardSearchControlInstance";
					searchcontrol.ConnectionString = (string)Session["ConnectionString"];

					// Long names are cut so the label stays short; for example, a 35-character
					// name shows as its first 28 characters plus "...", 31 in all.
					if (CurrentSearch.Name.Length > 30)
					{
						ItemNameLabel.Text = CurrentSearch.Name.Substring(0, 28) + "...";
					}
					else
					{
						ItemNameLabel.Text = CurrentSearch.Name;
					}
				}

				// Only the result control is added to the panel; the search control is used just
				// to run the search.
				if (AddInManager.ResultControls.Contains(DashboardItem.Result))
				{
					resultcontrol = (CubedResult)LoadControl ("./bin/AddIns/" + AddInManager.ResultControls[DashboardItem.Result].ResultInstance.UserControlName);
					resultcontrol.ID = this.ID + "_DashboardResultControlInstance";
					resultcontrol.DashboardMode = true;
					DashboardItemPanel.Controls.Add(resultcontrol);
				}

			}
			catch (Exception ex)
			{
				// The error is logged only when both settings exist; otherwise it is swallowed and
				// the tile renders without its add-ins.
				if (ConfigurationManager.AppSettings.AllKeys.Contains("LoggingPath") &&
					ConfigurationManager.AppSettings.AllKeys.Contains("LoggingLevel"))
				{
					LoggingManager logger = new LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
					logger.Write(ex, LoggingTypes.MinorError);
				}
			}
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);

			try
			{
				if(FirstLoad)
				{
					// This is cleared before the update, so a failing first search is not retried
					// on later postbacks.
					FirstLoad = false;
					UpdateItem();
				}
			}
			catch (Exception ex)
			{
				if (ConfigurationManager.AppSettings.AllKeys.Contains("LoggingPath") &&
					ConfigurationManager.AppSettings.AllKeys.Contains("LoggingLevel"))
				{
					LoggingManager logger = new LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
					logger.Write(ex, LoggingTypes.MinorError);
				}
			}
		}

		protected void RefreshInterval_SelectedIndexChanged(object sender, EventArgs args)
		{
			try
			{

				// The new interval is stored on the item and restarts the countdown. Listeners are
				// told before any immediate refresh runs.
				// "Manual" and "Refresh Now" read as 0, no automatic refresh.
				int interval;
				int.TryParse(RefreshInterval.SelectedValue, out interval);
				DashboardItem.RefreshInterval = interval;
				MinutesToRefresh = DashboardItem.RefreshInterval;
				DashboardItemActionArgs data = new DashboardItemActionArgs(DashboardItemActionTypes.ChangeRefresh, DashboardItem);
				OnItemEvent(data);

				// After an immediate refresh, the dropdown returns to its first entry so "Refresh
				// Now" can be picked again.
				if (RefreshInterval.Text == "Refresh Now")
				{
					UpdateItem();
					RefreshInterval.SelectedIndex = 0;
				}
			}
			catch (Exception ex)
			{
				if (ConfigurationManager.AppSettings.AllKeys.Contains("LoggingPath") &&
					ConfigurationManager.AppSettings.AllKeys.Contains("LoggingLevel"))
				{
					LoggingManager logger = new LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
					logger.Write(ex, LoggingTypes.MinorError);
				}
			}
		}

		protected void MoveLeftButton_Click(object sender, EventArgs args)
		{
			try
			{

				DashboardItemActionArgs data = new DashboardItemActionArgs(DashboardItemActionTypes.MoveLeft, DashboardItem);
				OnItemEvent(data);
			}
			catch (Exception ex)
			{
				if (ConfigurationManager.AppSettings.AllKeys.Contains("LoggingPath") &&
					ConfigurationManager.AppSettings.AllKeys.Contains("LoggingLevel"))
				{
					LoggingManager logger = new LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
					logger.Write(ex, LoggingTypes.MinorError);
				}
			}
		}

		protected void MoveRightButton_Click(object sender, EventArgs args)
		{
			try
			{

				DashboardItemActionArgs data = new DashboardItemActionArgs(DashboardItemActionTypes.MoveRight, DashboardItem);
				OnItemEvent(data);
			}
			catch (Exception ex)
			{
				if (ConfigurationManager.AppSettings.AllKeys.Contains("LoggingPath") &&
					ConfigurationManager.AppSettings.AllKeys.Contains("LoggingLevel"))
				{
					LoggingManager logger = new LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
					logger.Write(ex, LoggingTypes.MinorError);
				}
			}
		}

		protected void OpenButton_Click(object sender, EventArgs args)
		{
			try
			{

				DashboardItemActionArgs data = new DashboardItemActionArgs(DashboardItemActionTypes.Open, DashboardItem);
				OnItemEvent(data);
			}
			catch (Exception ex)
			{
				if (ConfigurationManager.AppSettings.AllKeys.Contains("LoggingPath") &&
					ConfigurationManager.AppSettings.AllKeys.Contains("LoggingLevel"))
				{
					LoggingManager logger = new LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
					logger.Write(ex, LoggingTypes.MinorError);
				}
			}
		}

		protected void RemoveButton_Click(object sender, EventArgs args)
		{
			try
			{

				DashboardItemActionArgs data = new DashboardItemActionArgs(DashboardItemActionTypes.Remove, DashboardItem);
				OnItemEvent(data);
			}
			catch (Exception ex)
			{
				if (ConfigurationManager.AppSettings.AllKeys.Contains("LoggingPath") &&
					ConfigurationManager.AppSettings.AllKeys.Contains("LoggingLevel"))
				{
					LoggingManager logger = new LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
					logger.Write(ex, LoggingTypes.MinorError);
				}
			}
		}
		#endregion

		/// <summary>
		/// Counts down one tick per call. With an interval of 5, calls take the countdown
		/// 5→4→3→2→1, and the fifth call finds 1, resets it to 5 and updates. A countdown of 0 or
		/// less means manual, and nothing happens.
		/// </summary>
		public void Refresh()
		{
			try
			{
				if (MinutesToRefresh == 1)
				{
					MinutesToRefresh = DashboardItem.RefreshInterval;
					UpdateItem();
				}
				else if (MinutesToRefresh > 1)
				{
					MinutesToRefresh = MinutesToRefresh - 1;
				}
			}
			catch (Exception ex)
			{
				if (ConfigurationManager.AppSettings.AllKeys.Contains("LoggingPath") &&
					ConfigurationManager.AppSettings.AllKeys.Contains("LoggingLevel"))
				{
					LoggingManager logger = new LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
					logger.Write(ex, LoggingTypes.MinorError);
				}
			}
		}

		#region Helper Methods
		private void UpdateItem()
		{
			// This runs the search with its saved details and hands the raw results object to the
			// result control.
			searchcontrol.LoadWebSearch(CurrentSearch.SearchDetails);
			object results = searchcontrol.GetWebResults();
			resultcontrol.Results = results;
			// This picks the viewer whose ResultID equals the search's DefaultResult, then uses
			// that viewer's ID to index AvailableViewers and load its display settings.
			resultcontrol.LoadWebDisplaySettings(CurrentSearch.AvailableViewers[CurrentSearch.AvailableViewers.FirstOrDefault(thisviewer => thisviewer.ResultID == CurrentSearch.DefaultResult).ID].DisplaySettings);

			// Every update restarts the countdown, including manual "Refresh Now" updates.
			MinutesToRefresh = DashboardItem.RefreshInterval;
			if(DashboardItem.RefreshInterval > 0)
			{
				// An interval is selected only if the dropdown has an item with that value.
				// Otherwise the dropdown shows "Manual", although the countdown set above still
				// triggers updates.
				if(RefreshInterval.Items.FindByValue(DashboardItem.RefreshInterval.ToString())!=null)
				{
					RefreshInterval.SelectedValue = DashboardItem.RefreshInterval.ToString();
				}
				else
				{
					RefreshInterval.Text = "Manual";
				}
			}
			else
			{
				RefreshInterval.Text = "Manual";
			}
		}
		#endregion
	}
}
