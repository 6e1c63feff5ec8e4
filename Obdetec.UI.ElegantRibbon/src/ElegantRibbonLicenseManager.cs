/*
 * Sets the ribbon licence key only when the given type's full name matches one of a fixed set of
 * class names, ignoring case.
 */
using System;
using System.Collections.Generic;

namespace Obdetec.UI.ElegantRibbon
{
    public static class ElegantRibbonLicenseManager
    {
        public static void RegisterRibbon(Type classtype)
        {
            // Both names are uppercased before comparing, so "obdetec.ax.studio.mainform" still
            // matches; an unmatched type leaves the key unchanged.
            if (SupportedClasses.Exists(delegate (string thisclass) { return thisclass.ToUpper() == classtype.ToString().ToUpper(); }))
            {
                Elegant.Ui.RibbonLicenser.LicenseKey = "<ELEGANT-UI-LICENSE-KEY>";
            }
        }

        /// <summary>
        /// A new list is built on every read, so each registration check gets its own copy.
        /// </summary>
        private static List<string> SupportedClasses
        {
            get
            {
                return new List<string>()
                    {
                        "Obdetec.AX.Studio.MainForm",
                        "Obdetec.Cubed.Designer.CubedDesigner",
                        "Obdetec.Cubed.Install.InstallForm"
                    };
            }
        }
    }
}
