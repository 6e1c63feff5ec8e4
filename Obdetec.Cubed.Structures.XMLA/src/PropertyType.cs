/*
 * Carries only a name as a serializable data contract; the name is stored exactly as given,
 * including null.
 */
using System;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
	/// <remarks/>
    /// <version>1.0.0.0</version>
    /// <date>1980-01-21</date>
    /// <summary>Structures</summary>
	[DataContract()]
    [Serializable()]
	public class PropertyType
	
	{
		private string _name;

        /// <remarks/>
        /// <version>1.0.0.0</version>
        /// <date>1980-01-21</date>
        /// <summary>Name</summary>
		[DataMember()]
		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}
    }
}
