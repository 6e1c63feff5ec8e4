namespace Obdetec.Cubed.AddIns.Functions
{
	using System;
	using System.Collections.Generic;
	using System.Xml;
	using System.Xml.Serialization;
	using Obdetec.Cubed.Structures;
	
	/// <summary>
	/// Returns the maximum value of all members specified.
	/// </summary>
	[XmlRootAttribute("Maximum")]
	public class Maximum : CubedFunction
	{
		/// <summary>
		/// Member variables
		/// </summary>
		private MaximumProperties _properties;
		
		/// <summary>
		/// Initializes a new instance of the Maximum class.
		/// </summary>
		public Maximum() : base() 
		{
			// The properties object is created before InitialiseProperties runs, so any
			// configuration it loads has somewhere to be stored.
			_properties = new MaximumProperties();
			InitialiseProperties(string.Empty, CurrentVersion);
			Parameters = new GenericKeyCollection<string, CubedFunctionParameter>();
		}
		
		/// <summary>
		/// Rebuilds a saved function from its configuration XML, the version that XML was written
		/// with, and its parameters. The parameter collection is kept as passed, not copied.
		/// </summary>
		public Maximum(string configurationxml, double configurationversion, GenericKeyCollection<string, CubedFunctionParameter> parameters) : base()
		{
			_properties = new MaximumProperties();
			InitialiseProperties(configurationxml, configurationversion);
			Parameters = parameters;
		}
		
		#region Properties
		
		/// <summary>
		/// Gets the unique ID for this Function
		/// </summary>
		[XmlElement("ID")]
		public override Guid ID
		{
			// This ID is returned fixed on every call. Changing it breaks the link to any function
			// saved under the old value.
			get { return new Guid("eb4a4ac7-6b2c-42e0-bc6f-2a6ad50b4615"); }
		}
		
		/// <summary>
		/// Gets the Name of this Function
		/// </summary>
		[XmlElement("Name")]
		public override string Name
		{
			get { return "Maximum"; }
		}
		
		/// <summary>
		/// Gets the Description of this Function
		/// </summary>
		[XmlElement("Description")]
		public override string Description
		{
			get { return "Returns the maximum value of all members specified."; }
		}
		
		/// <summary>
		/// Gets the Current Version of this Function
		/// </summary>
		[XmlElement("CurrentVersion")]
		public override double CurrentVersion
		{
			get { return 1.0; }
		}
		
		/// <summary>
		/// Gets the Configuration Control for this Function
		/// </summary>
		[XmlElement("ConfigurationControl")]
		public override CubedFunctionConfiguration ConfigurationControl 
		{
			get { return new MaximumConfiguration(); }
		}
		
		/// <summary>
		/// Gets or sets the Properties for this Function
		/// </summary>
		public MaximumProperties Properties
		{
			get { return _properties; }
			set { _properties = value; }
		}
		
		#endregion
		
		#region Public Functions
		
		/// <summary>
		/// Writes the provided configuration control
		/// </summary>
		/// <param name="configurationstring">A string containing the configuration</param>
		/// <returns>A boolean indicating the result of the operation</returns>
		public override bool WriteConfiguration(string configurationstring)
		{
			// An empty string returns false and leaves MaxMembers as it was. A non-empty string
			// that is not an integer still returns true, and the limit stays unchanged.
			if(configurationstring.Length > 0)
			{
				int maxusers = 0;
				if(int.TryParse(configurationstring, out maxusers))
				{
					_properties.MaxMembers = maxusers;
				}
				return true;
			}
				
			return false;
		}
		
		/// <summary>
		/// Updates the configuration based on the current version of the configuration
		/// </summary>
		/// <param name="currentconfiguration">A string containing the current configuration</param>
		/// <param name="configurationversion">A double containing the current version of the configuration</param>
		/// <returns>A string containing the updated configuration</returns>
		public override string UpdateConfiguration(string currentconfiguration, double configurationversion)
		{
			return currentconfiguration;
		}
		
		/// <summary>
		/// Evaluates the function and returns the result
		/// </summary>
		/// <param name="cube">A Cube containing all the dimensions in this cube</param>
		/// <param name="data">A DataMatrix containing all the values for all the cells in the active cube</param>
		/// <param name="selectedmembers">A list of Members to evaluate the formula for</param>
		/// <param name="selectedmeasure">A Measure to evaluate the formula for</param>
		/// <param name="username">A string containing the current user</param>
		public override object Evaluate(Cube cube, DataMatrix data, List<Member> selectedmembers, Measure selectedmeasure, string username)
		{
			// Each context member is checked first: the user must be listed in one of its
			// dimension's enabled roles, unless that dimension has no roles. After that, no enabled denied
			// role on the member may list the user. Names are compared without regard to case.
			foreach(Member member in selectedmembers)
			{
				List<Role> roles = cube.Dimensions[member.Dimension].Roles.List;

				var accessCheck = roles.Exists(thisrole => thisrole.Enabled && thisrole.Members.Exists(testmember => testmember.ToUpper() == username.ToUpper()));

				if (cube.Dimensions[member.Dimension].Roles.Count < 1)
				{
					accessCheck = true;
				}

				if(!accessCheck)
				{
					throw new AddInSecurityException("Security Violation: User " + username + " is not permitted access to the dimension (" + cube.Dimensions[member.Dimension].Name + "). This function cannot be evaluated.", null, string.Empty);
				}

				// Check denied roles
				foreach(Role deniedrole in member.DeniedRoles)
				{
					if(deniedrole.Enabled)
					{
						foreach(string user in deniedrole.Members)
						{
							if(user.ToUpper().Equals(username.ToUpper()))
							{
								throw new AddInSecurityException("Security Violation: User " + username + " is not permitted access to the member (" + member.Name + "). This function cannot be evaluated.", null, string.Empty);
							}
						}	
					}
				}
			}
	
			List<Member> selected = new List<Member>();	
				
				
			int count = 0;
			foreach(CubedFunctionParameter parameter in Parameters)
			{
				// A MaxMembers of zero or less means no limit. Count goes up once for each
				// matching member, not for each parameter, so one parameter that matches several
				// members can take the count past the limit.
				if(count >= _properties.MaxMembers && _properties.MaxMembers > 0)
				{
					break;
				}
				else
				{
					object tempobject;
					parameter.GetParameterValue(out tempobject);
					
					// The cast throws if a parameter value is not a string.
					string membername = (string)tempobject;
					
					if(membername != null && membername != string.Empty)
					{
						// The dimension is the text before the first dot and the member is the
						// text after the last dot. For example, "Time.2020.Q1" gives dimension
						// "Time" and member "Q1". A name with no dot is skipped.
						string[] membersplit = membername.Split('.');
						if(membersplit.Length > 1)
						{
							string dimension = membersplit[0];
							string member = membersplit[membersplit.Length - 1];
							
							if(dimension != string.Empty && member != string.Empty)
							{
								foreach(Dimension thisdimension in cube.Dimensions)
								{
									if(thisdimension.Name.ToUpper().Equals(dimension.ToUpper()))
									{
										List<Role> roles = thisdimension.Roles.List;

										var accessCheck2 = roles.Exists(thisrole => thisrole.Enabled && thisrole.Members.Exists(testmember => testmember.ToUpper() == username.ToUpper()));

										if (thisdimension.Roles.Count < 1)
										{
											accessCheck2 = true;
										}
												
										if(!accessCheck2)
										{
											throw new AddInSecurityException("Security Violation: User " + username + " is not permitted access to the dimension (" + thisdimension.Name + "). This function cannot be evaluated.", null, string.Empty);
										}
										
										// Find Members
										foreach(Member thismember in thisdimension.Members)
										{
											// Every member whose name matches is added, so names
											// that repeat within a dimension all count.
											if(thismember.Name.ToUpper().Equals(member.ToUpper()))
											{
												// Check denied roles
												foreach(Role deniedrole in thismember.DeniedRoles)
												{
													if(deniedrole.Enabled)
													{
														foreach(string user in deniedrole.Members)
														{
															if(user.ToUpper().Equals(username.ToUpper()))
															{
																throw new AddInSecurityException("Security Violation: User " + username + " is not permitted access to the member (" + thismember.Name + "). This function cannot be evaluated.", null, string.Empty);
															}
														}	
													}
												}
												
												selected.Add(thismember);
												count++;
											}
										}
									}
								}	
							}
						}
					}
				}
			}
			
			// Measure
			if(selected.Count > 0 && selectedmeasure != null && selectedmembers.Count > 0)
			{
				List<Guid> dimensions = new List<Guid>();
				// Only the first resolved member's dimension is excluded from defaults. Parameters
				// from other dimensions still receive a default member there.
				dimensions.Add(selected[0].Dimension);
				
				foreach(Member member in selectedmembers)
				{
					dimensions.Add(member.Dimension);
				}
				
				// Add default selection on dimensions
				foreach(Dimension dimension in cube.Dimensions)
				{
					if(!dimensions.Contains(dimension.ID))
					{
						
						List<Role> roles = dimension.Roles.List;

						var accessCheck3 = roles.Exists(thisrole => thisrole.Enabled && thisrole.Members.Exists(testmember => testmember.ToUpper() == username.ToUpper()));

						if (dimension.Roles.Count < 1)
						{
							accessCheck3 = true;
						}
						
						if(!accessCheck3)
						{
							throw new AddInSecurityException("Security Violation: User " + username + " is not permitted access to the dimension (" + dimension.Name + "). This function cannot be evaluated.", null, string.Empty);	
						}
						
						if(dimension.Members.Count > 0)
						{
							// Check denied roles
							foreach(Role deniedrole in dimension.Members[0].DeniedRoles)
							{
								if(deniedrole.Enabled)
								{
									foreach(string user in deniedrole.Members)
									{
										if(user.ToUpper().Equals(username.ToUpper()))
										{
											throw new AddInSecurityException("Security Violation: User " + username + " is not permitted access to the member (" + dimension.Members[0].Name + "). This function cannot be evaluated.", null, string.Empty);
										}
									}	
								}
							}
							
							// This adds to the caller's list, so the caller sees the extra members
							// after the call returns.
							selectedmembers.Add(dimension.Members[0]);
						}
					}
				}
				
				double result = 0;
				bool first = true;
		
				foreach(Member thismember in selected)
				{
					// A fresh copy is made for each member so that one member's coordinates do not
					// carry over into the next lookup.
					List<Member> selectedmems = new List<Member>(selectedmembers);
					selectedmems.Add(thismember);
					
					double value = data.GetValue(selectedmems, selectedmeasure);
				
					// The first value seeds the result, so all-negative values do not end up
					// compared against the starting 0. For example, values -5, -3 and -8 give -3.
					if(first || value > result)
					{
						result = value;
						first = false;
					}
				}
				
				return result;
			}
			
			return 0;
		}
		
		#endregion
	}
}
