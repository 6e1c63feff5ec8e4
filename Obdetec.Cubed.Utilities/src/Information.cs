using System;
using System.Xml.Serialization;
using System.IO;
using System.Reflection;

namespace Obdetec.Cubed.Utilities
{
    /// <summary>
    /// Information is a class used to obtain system information about the current release, version and copyright information.
    /// </summary>
    public static class Information
    {
        #region "Version and Release"

        /// <summary>
        /// Gets the my directory.
        /// </summary>
        /// <value>My directory.</value>
        static public String MyDirectory
        {
            get
            {
                String codebase;
                // CodeBase is a URI, so LocalPath converts it to a file system path before the
                // directory part is cut out.
                codebase = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
                codebase = new Uri(codebase).LocalPath;
                // Keeps the trailing separator, so the result always ends with
                // Path.DirectorySeparatorChar.
                codebase = codebase.Substring(0, codebase.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                return codebase;
            }
        }

        /// <summary>
        /// Re-usable logging directory
        /// </summary>
        public static String LoggingDirectory
        {
            get
            {
                // Prepare a base directory
                String basedirectory = MyDirectory;

                // Create the new path
                try
                {
                    // The Logs folder is checked on every read and created on first use.
                    if (basedirectory[basedirectory.Length - 1].Equals('\\'))
                        basedirectory = basedirectory + @"Logs\";
                    else
                        basedirectory = basedirectory + @"\Logs\";
                    // Ensure it exists as a folder
                    if (!Directory.Exists(basedirectory)) Directory.CreateDirectory(basedirectory);

                    return basedirectory;
                }
                catch (Exception ex)
                {
                    // The attempted path goes into Details, so it appears as the exception's
                    // StackTrace.
                    throw new FileAccessException("Error creating or accessing temporary logging path.", ex, basedirectory);
                }
            }
        }

        /// <summary>
        /// Gets the Full Version Name for the current release.
        /// </summary>
        /// <value>The version.</value>
        static public String Version
        {
            get
            {
                // Joins the release name with the assembly version. The release part reads "Parana
                // Release 1" with the current ReleaseInformation.
                return Release + " " + TrueVersion;
            }
        }

        /// <summary>
        /// Gets the True Version. This is the programming version number.
        /// </summary>
        /// <value>The true version.</value>
        static public String TrueVersion
        {
            get
            {
                // This reads the assembly's own version, not the ReleaseInformation.Version
                // constant, so the two can differ.
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        /// <summary>
        /// Gets the release name for the current release.
        /// </summary>
        /// <value>The release.</value>
        static public String Release
        {
            get
            {
                String releasedetails = Utilities.ReleaseInformation.Name;

                // Only the four named values add text. Any other value, such as a combination of
                // flags, adds nothing and leaves a double space before the number.
                switch (Utilities.ReleaseInformation.ReleaseType)
                {
                    case Obdetec.Cubed.Utilities.ReleaseTypes.Prototype:
                        releasedetails = releasedetails + " Prototype";
                        break;
                    case Obdetec.Cubed.Utilities.ReleaseTypes.PreRelease:
                        releasedetails = releasedetails + " Pre Release";
                        break;
                    case Obdetec.Cubed.Utilities.ReleaseTypes.Release:
                        releasedetails = releasedetails + " Release";
                        break;
                    case Obdetec.Cubed.Utilities.ReleaseTypes.ServiceRelease:
                        releasedetails = releasedetails + " Service Release";
                        break;
                    default:
                        break;
                }

                releasedetails = releasedetails + " " + Utilities.ReleaseInformation.ReleaseNumber.ToString();

                return releasedetails;
            }
        }

        /// <summary>
        /// Gets the release header.
        /// </summary>
        /// <value>The release header.</value>
        static public String ReleaseHeader
        {
            get
            {
                return Obdetec.Cubed.Utilities.ReleaseInformation.Name;
            }
        }

        /// <summary>
        /// Gets the release details.
        /// </summary>
        /// <value>The release details.</value>
        static public String ReleaseDetails
        {
            get
            {
                // Uses the same wording as Release, but without the name. An unmatched type yields
                // just a leading space and the number.
                String releasedetails = String.Empty;

                switch (Utilities.ReleaseInformation.ReleaseType)
                {
                    case Obdetec.Cubed.Utilities.ReleaseTypes.Prototype:
                        releasedetails += "Prototype";
                        break;
                    case Obdetec.Cubed.Utilities.ReleaseTypes.PreRelease:
                        releasedetails += "Pre Release";
                        break;
                    case Obdetec.Cubed.Utilities.ReleaseTypes.Release:
                        releasedetails += "Release";
                        break;
                    case Obdetec.Cubed.Utilities.ReleaseTypes.ServiceRelease:
                        releasedetails += "Service Release";
                        break;
                    default:
                        break;
                }

                releasedetails = releasedetails + " " + Obdetec.Cubed.Utilities.ReleaseInformation.ReleaseNumber.ToString();

                return releasedetails;
            }
        }

        #endregion

        #region "Copyright"

        /// <summary>
        /// The full Copyright message.
        /// </summary>
        public const String FullCopyright = "Copyright © 2006-2008 ZenraNex, MireRio and contributors, All Rights Reserved";

        /// <summary>
        /// Gets the copyright header.
        /// </summary>
        /// <value>The copyright header.</value>
        static public String CopyrightHeader
        {
            get
            {
                return "Copyright © 2006-2008 ZenraNex, MireRio and contributors";
            }
        }

        /// <summary>
        /// Gets the copyright footer.
        /// </summary>
        /// <value>The copyright footer.</value>
        static public String CopyrightFooter
        {
            get
            {
                return "All Rights Reserved";
            }
        }
        #endregion
    }
}
