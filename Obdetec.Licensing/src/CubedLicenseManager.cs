namespace Obdetec.Licensing
{
    public static class CubedLicenseManager
    {
        //Checks if the given license code may be valid
        //If it does not have enough groups, the code is incomplete
        //But it is not yet attempted to check if the code is mathematically valid
        //If however the license has the right number of groups, it will be attempted to validate
        //using the validatedcode function
        public static bool ValidateLicense(ref string license)
        {
            // Dashes are removed first so each group of five counts only key characters. The
            // caller's string is rewritten through ref even when false is returned.
            license = license.Replace("-", string.Empty);
            // Under five characters, the dash-free text is kept without regrouping.
            if (license.Length < 5)
                return false;
            if (license.Length < 10)
            {
                // Partial keys are regrouped for display, e.g. "ABCDE12" becomes "ABCDE-12", and
                // still fail.
                license = license.Substring(0, 5) + "-" + license.Substring(5, license.Length - 5);
                return false;
            }
            if (license.Length < 15)
            {
                license = license.Substring(0, 5) + "-" + license.Substring(5, 5) + "-" +
                          license.Substring(10, license.Length - 10);
                return false;
            }
            if (license.Length < 20)
            {
                license = license.Substring(0, 5) + "-" + license.Substring(5, 5) + "-" + license.Substring(10, 5) + "-" +
                          license.Substring(15, license.Length - 15);
                return false;
            }
            if (license.Length < 25)
            {
                license = license.Substring(0, 5) + "-" + license.Substring(5, 5) + "-" + license.Substring(10, 5) + "-" +
                          license.Substring(15, 5) + "-" + license.Substring(20, license.Length - 20);
                return false;
            }
            // More than 25 characters are cut to 25 and still fail, so only exactly 25 reach
            // ValidateCode.
            if (license.Length > 25)
            {
                license = license.Substring(0, 5) + "-" + license.Substring(5, 5) + "-" 
                    + license.Substring(10, 5) + "-" + license.Substring(15, 5) + "-" + license.Substring(20, 5);
                return false;
            }
            // The check runs on the dash-free code, before the dashes are put back.
            var retVal = ValidateCode(license);
            license = license.Substring(0, 5) + "-" + license.Substring(5, 5) + "-" + license.Substring(10, 5) +
                      "-" + license.Substring(15, 5) + "-" + license.Substring(20, 5);
            return retVal;
        }

        //Private Function: The function to validate the code. The algorithm to check a license can
        //be placed here. The algorithm will have to be encoded too in the license generator logic
        private static bool ValidateCode(string code)
        {
            return true;
        } //By default the license is always valid.
    }
}
