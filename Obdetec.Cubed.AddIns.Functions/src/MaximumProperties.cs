namespace Obdetec.Cubed.AddIns.Functions
{
	using System;
	using System.Xml;
	using System.Xml.Serialization;
	
	/// <summary>
	/// The properties object for the Maximum Function
	/// </summary>
	[Serializable()]
	[XmlRootAttribute("MaximumProperties")]
	public class MaximumProperties
	{
		/// <summary>
		/// Member variables
		/// </summary>
		private int _maxmembers;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public MaximumProperties()
		{
			// The default limit is 10 members. Zero or less means Maximum applies no limit.
			_maxmembers = 10;
		}
		
		#region Properties
		
		/// <summary>
		/// Gets or sets the maximum number of members
		/// </summary>
		[XmlElement("MaxMembers")]
		public int MaxMembers
		{
			get { return _maxmembers; }
			set { _maxmembers = value; }
		}
		
		#endregion
	}
}
