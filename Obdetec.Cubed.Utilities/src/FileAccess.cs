using System;
using System.IO;
using System.Xml.Serialization;

namespace Obdetec.Cubed.Utilities
{
    /// <summary>
    /// FileAccess provides static (shared) methods for accessing files on the local disk.
    /// </summary>
    public static class FileAccess
    {
        #region "Delete File methods"

        /// <summary>
        /// Deletes the file.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <returns></returns>
        public static Boolean DeleteFile(String filename)
        {
            try
            {
                new FileInfo(filename).Delete();
                return true;
            }
            catch (Exception ex)
            {
                throw new FileAccessException("Error accessing disk to remove existing file.", ex, String.Empty);
            }
        }

        #endregion
    }
}
