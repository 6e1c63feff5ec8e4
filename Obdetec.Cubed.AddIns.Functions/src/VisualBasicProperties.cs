namespace Obdetec.Cubed.AddIns.Functions
{
    using System;
    using System.Xml;
    using System.Xml.Serialization;
	
	/// <summary>
	/// The properties object for the VisualBasic Function
	/// </summary>
	[Serializable()]
	[XmlRootAttribute("VisualBasicProperties")]
	public class VisualBasicProperties
	{
		/// <summary>
		/// Member variables
		/// </summary>
		private string source;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public VisualBasicProperties()
		{
			// The default script sets _Value to 0, so a new function yields 0 until its source is
			// edited.
			source = "_Value = 0";
		}
		
		#region Properties
		
		/// <summary>
		/// Gets or sets the source code of the algorithm
		/// </summary>
		[XmlElement("Source")]
		public string Source
		{
			get { return source; }
			set { source = value; }
		}
		
		#endregion
	}
}
