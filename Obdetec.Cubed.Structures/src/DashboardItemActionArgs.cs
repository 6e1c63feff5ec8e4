/*
 * Event data that names an action and the dashboard item it applies to; as an EventArgs subclass
 * it can be passed through EventHandler<T>, and it is also a data contract.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Obdetec.Cubed.Structures
{
	[Serializable ()]
	[DataContract ()]
	public class DashboardItemActionArgs : EventArgs
	{
		#region Attributes

		private DashboardItemActionTypes _action;
		private DesktopDashboardItem _item;

		#endregion Attributes

		#region Properties

		[DataMember ()]
		public DashboardItemActionTypes Action
		{
			get
			{
				return _action;
			}
			set
			{
				_action = value;
			}
		}

		[DataMember ()]
		public DesktopDashboardItem Item
		{
			get
			{
				return _item;
			}
			set
			{
				_item = value;
			}
		}

		#endregion Properties

		#region Constructors

		/// <summary>
		/// Defaults to the Open action on a newly constructed item, so Item is not null after this
		/// constructor.
		/// </summary>
		public DashboardItemActionArgs ()
		{
			_action = DashboardItemActionTypes.Open;
			_item = new DesktopDashboardItem ();
		}

		public DashboardItemActionArgs (DashboardItemActionTypes action, DesktopDashboardItem item)
		{
			_action = action;
			_item = item;
		}

		#endregion Constructors
	}
}
