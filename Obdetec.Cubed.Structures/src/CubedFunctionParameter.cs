using System;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures
{
    /// <summary>
    /// This scripting object contains a collection of fields that defines a Cubed Function that was used to
    /// ensure all end user functions are minimally documented
    /// </summary>
    [Serializable]
    [DataContract]
    public class CubedFunctionParameter
    {
        #region ---------------------------------- STORED PARAMETERS --------------------------------------

        /// <summary>
        /// Only this field is serialized directly; the other fields travel through their properties
        /// marked as data members.
        /// </summary>
        private string name;
        private bool required;
        private Type parametervaluetype;
        [DataMember]
        private System.Object parametervalue;

        #endregion


        #region -------------------------------- CONSTRUCTORS AND DESTRUCTORS ----------------------------

        /// <summary>
        /// Defaults: empty name, optional, string-typed and no value assigned.
        /// </summary>
        public CubedFunctionParameter()
        {
            this.name = string.Empty;
            this.required = false;
            this.parametervaluetype = typeof(System.String);
            this.parametervalue = null;
        }

        /// <summary>
        /// The value starts unassigned, so GetParameterValue returns the type's default until
        /// SetParameterValue succeeds.
        /// </summary>
        public CubedFunctionParameter(string _name, bool _required, System.Type _valuetype)
        {
            this.name = _name;
            this.required = _required;
            this.parametervaluetype = _valuetype;
            this.parametervalue = null;
        }

        #endregion


        #region -------------------------------- PUBLIC INTERFACE ----------------------------------------

        /// <summary>
        /// This is the name of this parameter
        /// </summary>
        [DataMember]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// This determines if this parameter is required or not
        /// </summary>
        [DataMember]
        public bool Required
        {
            get { return this.required; }
            set { this.required = value; }
        }

        /// <summary>
        /// This is the type of value that this parameter will accept
        /// </summary>
        [DataMember]
        public Type ParameterValueType
        {
            get { return this.parametervaluetype; }
            set { this.parametervaluetype = value; }
        }


        /// <summary>
        /// Retrieves the value that is assigned to this parameter.  If no value is assigned the default value is returned
        /// </summary>
        public void GetParameterValue(out object returnvalue)
        {
            // The stored value is returned only if its runtime type exactly equals
            // ParameterValueType. If ParameterValueType is changed after a value was stored, the
            // old value is ignored and the default is returned instead.
            if (this.parametervalue != null)
                if (this.parametervalue.GetType() == this.ParameterValueType)
                {
                    returnvalue = this.parametervalue;
                    return;
                }

            // The default is built with the parameterless constructor. For a value type this gives
            // its zero value, e.g. typeof(int) gives 0. A type without a parameterless
            // constructor, such as string, or a null type throws. The catch turns that into null,
            // so the default string parameter yields null.
            try
            {
                returnvalue = Activator.CreateInstance(this.ParameterValueType);
            }
            catch
            {
                returnvalue = null;
            }
        }

        /// <summary>
        /// Sets the value for the parameter. Matches the instance type to the Parametertype setting.
        /// </summary>
        public bool SetParameterValue(System.Object setvalue)
        {
            // Null is rejected, so this method cannot clear a stored value. A false result leaves
            // any previous value in place.
            if (setvalue != null)
            {
                // Exact type match with no conversion or inheritance. A boxed int is refused for a
                // parameter typed as long, and a derived type is refused for its base type.
                if (setvalue.GetType() == this.ParameterValueType)
                {
                    this.parametervalue = setvalue;

                    return true;
                }
            }

            return false;
        }

        #endregion
    }
}
