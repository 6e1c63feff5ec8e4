/*
 * Pairs one attribute, referenced only by its Guid, with a list of string values, and gives each
 * pairing its own freshly generated ID.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using System.Collections.Generic;

namespace Obdetec.Cubed.Structures
{
	[Serializable ()]
	[DataContract ()]
	public class AttributeValue
	{
		#region Attributes

		private Guid _id;
		private Guid _attribute;
		private List<string> _values;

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
		public Guid Attribute
		{
			get
			{
				return _attribute;
			}
			set
			{
				_attribute = value;
			}
		}

		[DataMember ()]
		public List <string> Values
		{
			get
			{
				return _values;
			}
			set
			{
				_values = value;
			}
		}

		#endregion Properties

		#region Constructors

		public AttributeValue ()
		{
			_id = Guid.NewGuid ();
			// new Guid() gives Guid.Empty, unlike the random Guid.NewGuid value used for the ID
			// above.
			_attribute = new Guid ();
			_values = new List<string> ();
		}

		/// <summary>
		/// Copies only attribute.ID, so a null attribute throws here, and keeps the caller's list
		/// object itself, so later edits to that list show up in Values.
		/// </summary>
		public AttributeValue (Attribute attribute, List<string> values)
		{
			_id = Guid.NewGuid ();
			_attribute = attribute.ID;
			_values = values;
		}

		#endregion Constructors
	}
}
