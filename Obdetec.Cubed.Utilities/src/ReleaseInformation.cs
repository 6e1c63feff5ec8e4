using System;
using System.Xml;
using System.Xml.Serialization;

namespace Obdetec.Cubed.Utilities
{
    #region "Release Types"

    /// <summary>
    /// These are the types of release, Prototype, Pre releases, Releases and Service Release Enhancements.
    /// </summary>
    [Flags()]
    [XmlRoot("ReleaseTypes")]
    public enum ReleaseTypes
    {
        /// <summary>
        /// A Prototype
        /// </summary>
        [XmlEnum("ProtoType")]
        Prototype = 1,

        /// <summary>
        /// A pre release / release candidate.
        /// </summary>
        [XmlEnum("PreRelease")]
        PreRelease = 2,

        /// <summary>
        /// A release
        /// </summary>
        [XmlEnum("Release")]
        Release = 3,

        /// <summary>
        /// An update to a release.
        /// </summary>
        [XmlEnum("ServiceRelease")]
        ServiceRelease = 4
    }

    #endregion

    /// <summary>
    /// The about information about the release.
    /// </summary>
    [XmlRoot("ReleaseInformation")]
    public static class ReleaseInformation
    {
        /// <summary>
        /// Version information. This is a full version.
        /// </summary>
        [XmlElement("Version")]
        public const String Version = "2008.3.1.0709";

        /// <summary>
        /// The Formal release Name, such as Appracadabra.
        /// </summary>
        [XmlElement("Name")]
        public static String Name
        {
            get
            {
                // Feeds Information.Release and Information.ReleaseHeader.
                return "Parana";
            }
        }

        /// <summary>
        /// The Type of Release, such as Prototype.
        /// </summary>
        [XmlElement("ReleaseType")]
        public static ReleaseTypes ReleaseType
        {
            get
            {
                // Release is 3, which under [Flags] is the same bits as Prototype | PreRelease.
                // The switches in Information compare by equality, so they tell the types apart.
                return ReleaseTypes.Release;
            }
        }

        /// <summary>
        /// The formal Release number, such as 2.
        /// </summary>
        [XmlElement("ReleaseNumber")]
        public static Int16 ReleaseNumber
        {
            // Information.TrueVersion reports the assembly version, not the Version constant
            // above.
            get
            {
                return 1;
            }
        }
    }
}
