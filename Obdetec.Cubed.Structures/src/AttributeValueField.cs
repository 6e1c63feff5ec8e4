using System;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures
{
    /// <summary>
    /// Links an attribute to a field name; the attribute is stored only by its Guid, not as an
    /// object reference.
    /// </summary>
    [DataContract, Serializable]
    public class AttributeValueField
    {
        #region Locals.
        Guid                            _id;
        Guid                            _attribute;
        string                          _fieldname;
        #endregion

        #region Constructor.
        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeValueField"/> class.
        /// </summary>
        public AttributeValueField()
        {
            _id = Guid.NewGuid();
            _attribute = Guid.Empty;
            _fieldname = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeValueField"/> class.
        /// </summary>
        /// <param name="attribute">The attribute.</param>
        /// <param name="fieldname">The fieldname.</param>
        public AttributeValueField(Attribute attribute, string fieldname)
        {
            _id = Guid.NewGuid();
            // The attribute argument must not be null; only its ID is kept.
            _attribute = attribute.ID;
            _fieldname = fieldname;
        }
        #endregion

        #region Properties.
        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>The ID.</value>
        [DataMember]
        public Guid                     ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Gets or sets the attribute.
        /// </summary>
        /// <value>The attribute.</value>
        [DataMember]
        public Guid                     Attribute
        {
            get { return _attribute; }
            set { _attribute = value; }
        }

        /// <summary>
        /// Gets or sets the name of the field.
        /// </summary>
        /// <value>The name of the field.</value>
        [DataMember]
        public string                     FieldName
        {
            get { return _fieldname; }
            set { _fieldname = value; }
        }
        #endregion
    }
}
