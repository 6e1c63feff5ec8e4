/*
 * Sets the Elegant UI ribbon license key, but only for types whose full name is in a fixed list.
 */
using System.Collections.Generic;
using System;

namespace Obdetec.Licensing
{
    public static class ElegantRibbonLicenseManager
    {
        public static void RegisterRibbon(Type classtype)
        {
            // Both sides are upper-cased, so the match ignores case; Type.ToString gives the
            // namespace-qualified name.
            if (SupportedClasses.Exists((thisclass => (thisclass.ToUpper() == classtype.ToString().ToUpper()))))
            {
                Elegant.Ui.RibbonLicenser.LicenseKey = "YOUR-ELEGANT-UI-LICENSE-KEY";
            }
        }

        private static List<string> SupportedClasses
        {
            // A new list is built on every read.
            get { return new List<string>
                        {
                            "Obdetec.AX.Studio.MainForm",
                            "Obdetec.Cubed.Designer.CubedDesigner",
                            "Obdetec.Cubed.Install.InstallForm"
                        };}
        }
    }
}
