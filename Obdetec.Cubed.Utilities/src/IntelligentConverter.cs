using System;
using System.Reflection;

namespace Obdetec.Cubed.Utilities
{
    /// <summary>
    /// Intelligent Converter is a tool for converting and mapping partially compatible objects so that their common properties are automatically transferred.
    /// </summary>
    public static class IntelligentConverter
    {
        #region "TryConvert"

        /// <summary>
        /// Tries to convert or map an object FROM one format TO another.
        /// </summary>
        /// <param name="from">The sourec object.</param>
        /// <param name="to">The destination or target object.</param>
        /// <returns>True if the conversion was successful or false if no common items were found or the process failed.</returns>
        public static Boolean TryConvert(Object from, Object to)
        {
            // Try and convert 2 objects TO to FROM if they have at least one property which is common
            Int32 count = 0;

            try
            {
                // Get the two object types
                System.Type from_type = from.GetType();
                System.Type to_type = to.GetType();

                // Obtain the properties of the objects being compared
                PropertyInfo[] from_items = from_type.GetProperties();
                PropertyInfo[] to_items = to_type.GetProperties();

                // Loop through each item in the from collection
                foreach (PropertyInfo fromitem in from_items)
                {
                    // Loop through each item in the to collection
                    foreach (PropertyInfo toitem in to_items)
                    {
                        // Check to see if they match: a property of the same name that can be read, written
                        // and given the value; another of that name is not common, and is passed over
                        if (fromitem.Name == toitem.Name && fromitem.CanRead && toitem.CanWrite && fromitem.GetIndexParameters().Length == 0 && toitem.GetIndexParameters().Length == 0 && toitem.PropertyType.IsAssignableFrom(fromitem.PropertyType))
                        {
                            count = count + 1;
                            toitem.SetValue(to, fromitem.GetValue(from, null), null);
                        }
                    }
                }

                // If any common items are found, then return a true
                if (count > 0)
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        #endregion
    }
}
