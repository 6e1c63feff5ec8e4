/*
 * Averages a measure over cube members named in this add-in's parameters, after checking that the
 * calling user may see every dimension and member involved. WriteConfiguration parses the
 * configuration string into a member cap held in the properties object, which each constructor
 * creates. Evaluate vets the caller's selected members, then resolves each dimension.member
 * parameter into cube members. It pins each remaining dimension that has members to its first
 * member and reads one value per resolved member from the data matrix. The result is the mean of
 * those values, or zero when nothing qualifies.
 */
using System;
using System.Collections.Generic;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Structures;
using System.Xml.Serialization;


namespace Obdetec.Cubed.AddIns.Functions
{
    /// <summary>
    /// Returns the average of all members specified.
    /// </summary>
    [XmlRoot("Average")]
    public class Average : CubedFunction
    {
        /// <summary>
        /// Holds MaxMembers, the cap Evaluate reads; the Properties setter can replace the whole
        /// object.
        /// </summary>
        AverageProperties _properties;

        /// <summary>
        /// Constructor method 
        /// </summary>
        public Average()
        {
            _properties = new AverageProperties();
            // Starts from an empty configuration at version 1.0, the same value CurrentVersion
            // reports.
            this.InitialiseProperties(string.Empty,1.0);
            // With an empty parameter collection Evaluate resolves no members and so returns zero,
            // unless a security check throws first.
            this.Parameters = new GenericKeyCollection<string, CubedFunctionParameter>();
        }

        /// <summary>
        /// Constructor method 
        /// </summary>
        /// <param name="configurationxml">The configuration string.</param>
        /// <param name="configurationversion">The configuration version number.</param>
        /// <param name="parameters">The collection of addin parameters.</param>
        public Average(string configurationxml, double configurationversion, GenericKeyCollection<string, CubedFunctionParameter> parameters)
        {
            _properties = new AverageProperties();
            this.InitialiseProperties(configurationxml, configurationversion);
            this.Parameters = parameters;
        }

        /// <summary>
        /// The addIns ID.
        /// </summary>
        [XmlElement("ID")]
        public override Guid ID
        {
            // A new Guid is built on each read, but from the same fixed text, so every instance
            // reports the same ID.
            get { return new System.Guid("3a4e803e-6b60-4e17-a784-7a9451a9d758"); }
        }

        /// <summary>
        /// The function name.
        /// </summary>
        [XmlElement("Name")]
        public override string Name
        {
            get { return "Average"; }
        }

        /// <summary>
        /// The function description.
        /// </summary>
        [XmlElement("Description")]
        public override string Description
        {
            get { return "Returns the average of all members specified."; }
        }

        /// <summary>
        /// The version number of the function.
        /// </summary>
        [XmlElement("CurrentVersion")]
        public override Double CurrentVersion
        {
            get { return 1.0; }
        }

        /// <summary>
        /// The configuration control.
        /// </summary>
        [XmlElement("ConfigurationControl")]
        public override CubedFunctionConfiguration ConfigurationControl
        {
            // Each read creates a fresh configuration control instance rather than returning a
            // shared one.
            get { return new AverageConfiguration(); }
        }

        /// <summary>
        /// The addin's configuration properties
        /// </summary>
        public AverageProperties Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }

        /// <summary>
        /// Assigns the configuration string directly to addin configuration properties.
        /// </summary>
        /// <param name="configurationstring">The configuration string.</param>
        /// <returns>Returns true if successful</returns>
        public override bool WriteConfiguration(string configurationstring)
        {
            // An empty string is rejected with false; any non-empty string is accepted.
            if (configurationstring.Length > 0)
            {
                // the current configuration is a max 
                Int32 maxmembers = 0;
                // For example "5" sets a cap of five members, while "abc" leaves the previous cap
                // in place yet the method still returns true.
                if (Int32.TryParse(configurationstring, out maxmembers))
                {
                    _properties.MaxMembers = maxmembers;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Updates the configuration string.
        /// </summary>
        /// <param name="currentconfiguration">The current configuration string.</param>
        /// <param name="configurationversion">The configuration version number.</param>
        /// <returns>Returns configuration string v.1.0</returns>
        public override string UpdateConfiguration(string currentconfiguration, Double configurationversion)
        {
            // Any stored configuration is returned unchanged, whatever version number is passed.
            return currentconfiguration;
        }

        /// <summary>
        /// Evaluates the function.
        /// </summary>
        /// <returns></returns>
        public override object Evaluate(Cube cube, DataMatrix data, List<Member> selectedmembers, Measure selectedmeasure, string username)
        {
            //Check for dimensions security
            foreach (Member m in selectedmembers)
            {
                // Each member the caller selected must pass two checks: access to its dimension
                // through roles, and the member's own denied roles.
                bool permitted = false;

                // A user passes when named in any enabled role of the dimension, matched without regard to
                // case.
                permitted = cube.Dimensions[m.Dimension].Roles.List.Exists(
                    delegate(Role thisrole)
                    {
                        return thisrole.Enabled && thisrole.Members.Exists(
                            delegate(string testmember)
                            {
                                return testmember.ToUpper() == username.ToUpper();
                            }
                            );
                    });

                // A dimension with no roles is open to everyone. This overrides the Exists result,
                // which is false for an empty role list.
                if (cube.Dimensions[m.Dimension].Roles.Count < 1)
                {
                    permitted = true;
                }

                if (!permitted)
                {
                    // One refused dimension aborts the whole evaluation, so no partial average is
                    // ever returned.
                    throw new AddInSecurityException("Security Violation: User " +
                        username + " is not permitted access to the dimension (" +
                        cube.Dimensions[m.Dimension].Name +
                        "). This function cannot be evaluated.", null, string.Empty);
                }
                
                //Security on created member
                foreach(Role deniedrole in m.DeniedRoles)
                {
                    // Disabled denied roles are ignored. An enabled one naming the user, in any
                    // letter case, blocks the member.
                    if(deniedrole.Enabled)
                    {
                        foreach (string deniedmember in deniedrole.Members)
                        {
                            if (deniedmember.ToUpper().Equals(username.ToUpper()))
                            {
                                throw new AddInSecurityException("Security Violation: User " + username + " is not permitted access to the member (" +
                                    m.Name + "). This function cannot be evaluated.", null, string.Empty);
                            }
                        }
                    }
                }
            }

            // Members resolved from the parameters, in parameter order; each contributes one value
            // to the mean.
            List<Member> averaged = new List<Member>();

            //Get members to be averaged
            int membersadded = 0;

            // gets the values of parameters in the parameters collection
            foreach (CubedFunctionParameter parameter in this.Parameters)
            {
                // A cap of zero or less means no limit. With a cap of 2, the loop stops at the
                // first parameter reached after two members were added.
                if (membersadded >= _properties.MaxMembers && _properties.MaxMembers > 0)
                {
                    break;
                }

                object arrayelement;
                parameter.GetParameterValue(out arrayelement);
                // Parameter values are read as strings; null or empty values are skipped below.
                string arrayvalue = (string)arrayelement;

                if (arrayvalue != null && arrayvalue != string.Empty)
                {
                    // Text such as "Region.Europe.France" splits into three parts. The first names
                    // the dimension and the last the member, so middle parts are ignored.
                    string[] member = arrayvalue.Split(new char[] { '.' });

                    // Without at least one dot there is no separate dimension part, and the
                    // parameter is skipped.
                    if (member.Length > 1)
                    {
                        string dimensionname = member[0];
                        string membername = member[member.Length - 1];

                        if (dimensionname != string.Empty && membername != string.Empty)
                        {
                            foreach (Dimension dimension in cube.Dimensions)
                            {
                                // Names are matched case-insensitively, so "region" finds a
                                // dimension called Region.
                                if (dimension.Name.ToUpper().Equals(dimensionname.ToUpper()))
                                {
                                    // The parameter's dimension goes through the same role check
                                    // as the selected members' dimensions; with no roles defined
                                    // it is open.
                                    bool permitteddim = false;

                                    permitteddim = dimension.Roles.List.Exists(
                                        delegate(Role thisrole)
                                        {
                                            return thisrole.Enabled && thisrole.Members.Exists(
                                                delegate(string testmember)
                                                {
                                                    return testmember.ToUpper() == username.ToUpper();
                                                }
                                                );
                                        });

                                    if (dimension.Roles.Count < 1)
                                    {
                                        permitteddim = true;
                                    }

                                    if (!permitteddim)
                                    {
                                        throw new AddInSecurityException("Security Violation: User " +
                                                username + " is not permitted access to the dimension (" +
                                                dimension.Name +
                                                "). This function cannot be evaluated.", null, string.Empty);
                                    }


                                    // Every member of the dimension whose name matches is added,
                                    // each after its own denied-role check.
                                    foreach (Member member2 in dimension.Members)
                                    {
                                        if (member2.Name.ToUpper().Equals(membername.ToUpper()))
                                        {
                                            foreach(Role deniedrole in member2.DeniedRoles)
                                            {
                                                if(deniedrole.Enabled)
                                                {
                                                    foreach (string deniedmember in deniedrole.Members)
                                                    {
                                                        if (deniedmember.ToUpper().Equals(username.ToUpper()))
                                                        {
                                                            throw new AddInSecurityException("Security Violation: User " + username + " is not permitted access to the member (" +
                                                                member2.Name + "). This function cannot be evaluated.", null, string.Empty);
                                                        }
                                                    }
                                                }
                                            }

                                            // Counting here feeds the cap check at the top of the
                                            // parameter loop.
                                            averaged.Add(member2);
                                            membersadded++;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //Need to make up the rest of the dimensions as first specified

            if (averaged.Count > 0 && selectedmeasure != null && selectedmembers.Count > 0)
            {
                // Dimensions already fixed are the first averaged member's dimension and those of
                // the caller's selection. Member.Dimension holds a Guid, compared with each
                // dimension's ID below.
                List<Guid> equaldimensions = new List<Guid>();
                equaldimensions.Add(averaged[0].Dimension);

                foreach (Member selectedmember in selectedmembers)
                {
                    equaldimensions.Add(selectedmember.Dimension);
                }

                foreach (Dimension dim in cube.Dimensions)
                {
                    // Each dimension not yet fixed must pass the role check before it is filled
                    // in.
                    if (!equaldimensions.Contains(dim.ID))
                    {
                        bool permitteddim = false;

                        permitteddim = dim.Roles.List.Exists(
                            delegate(Role thisrole)
                            {
                                return thisrole.Enabled && thisrole.Members.Exists(
                                    delegate(string testmember)
                                    {
                                        return testmember.ToUpper() == username.ToUpper();
                                    }
                                    );
                            });

                        if (dim.Roles.Count < 1)
                        {
                            permitteddim = true;
                        }

                        if (!permitteddim)
                        {
                            throw new AddInSecurityException("Security Violation: User " +
                                    username + " is not permitted access to the dimension (" +
                                    dim.Name +
                                    "). This function cannot be evaluated.", null, string.Empty);
                        }


                        // A dimension with no members is left out of the coordinate rather than
                        // filled.
                        if (dim.Members.Count > 0)
                        {
                            //Security on first member
                            foreach (Role deniedrole in dim.Members[0].DeniedRoles)
                            {
                                if (deniedrole.Enabled)
                                {
                                    foreach (string deniedmember in deniedrole.Members)
                                    {
                                        if (deniedmember.ToUpper().Equals(username.ToUpper()))
                                        {
                                            throw new AddInSecurityException("Security Violation: User " + username + " is not permitted access to the member (" +
                                                dim.Members[0].Name + "). This function cannot be evaluated.", null, string.Empty);
                                        }
                                    }
                                }
                            }

                            // This appends to the caller's own list, so the caller sees the added
                            // members after Evaluate returns.
                            selectedmembers.Add(dim.Members[0]);
                        }
                    }
                }

                //Sum
                Double total = 0;
                foreach (Member topaverage in averaged)
                {
                    // A fresh copy per member keeps the shared selection unchanged. Each lookup
                    // pairs the base coordinate with exactly one averaged member.
                    List<Member> tempmembers = new List<Member>(selectedmembers);
                    tempmembers.Add(topaverage);

                    // One value is read per averaged member for the single selected measure, and
                    // the values are summed.
                    total += data.GetValue(tempmembers, selectedmeasure);
                }

                // The guard above ensures the count is at least one, so this never divides by
                // zero. For example, values 10 and 20 give a total of 30 and a result of 15.
                return total / averaged.Count;
            }
            else return 0;
        }
    }
}
