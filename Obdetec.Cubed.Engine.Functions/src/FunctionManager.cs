namespace Obdetec.Cubed.Engine.Functions
{
	using System;
	using System.Collections.Generic;
	using Obdetec.Cubed.AddIns;
	using Obdetec.Cubed.Structures;
	
	/// <summary>
	/// Locates and initialises a function add-in
	/// </summary>
	public class FunctionManager
	{
        private CubedFunctionDescription calculator;

        /// <summary>
        /// Initialisation by function description
        /// </summary>
        /// <param name="evaluator">The function description</param>
        public FunctionManager(Obdetec.Cubed.Structures.Function evaluator)
        {
            // Only the add-in's own identifier is checked here, so the stored version never picks
            // between installed add-ins; it is only reported in the error and passed to
            // initialisation.
            if (AddInManager.Functions.Contains(evaluator.FunctionID))
            {
                Calculator = AddInManager.Functions[evaluator.FunctionID];
            }
            else
            {
                // The error is raised before either instance is initialised, so a missing add-in
                // leaves nothing partly set up.
                string message = "Requested function evaluator does not exist in the Add Ins collection";
                string details = "Requested Evaluator ID: " + evaluator.FunctionID + "; Version: " + evaluator.FunctionVersion.ToString();
                throw new FunctionManagerException(message, null, details);
            }
            // Both instances get the same configuration and version; the add-in's function and its
            // configuration object must agree, so neither call can be skipped.
            Calculator.FunctionInstance.InitialiseProperties(evaluator.FunctionConfiguration, evaluator.FunctionVersion);
            Calculator.ConfigurationInstance.InitialiseProperties(evaluator.FunctionConfiguration, evaluator.FunctionVersion);
            // The add-in instance is shared, so the parameters of an earlier use are cleared.
            Calculator.FunctionInstance.Parameters = new GenericKeyCollection<string, CubedFunctionParameter>();
        }

		/// <summary>
		/// Initialisation by name from the server settings
		/// </summary>
		/// <param name="functionname">alias of the function in the server settings</param>
		/// <param name="settings">The server settings holding the configured functions</param>
		public FunctionManager(string functionname, Obdetec.Cubed.Structures.ServerSettings settings)
        {
			bool foundit = false;

            // Only the alias is checked, not the add-in it names, so an alias pointing at an
            // uninstalled function fails on the add-in lookup, not with the error below.
            if (settings.Functions.Contains(functionname))
            {
                Calculator = AddInManager.Functions[settings.Functions[functionname].FunctionID];
                Calculator.FunctionInstance.InitialiseProperties(settings.Functions[functionname].FunctionConfiguration, settings.Functions[functionname].FunctionVersion);
                Calculator.ConfigurationInstance.InitialiseProperties(settings.Functions[functionname].FunctionConfiguration, settings.Functions[functionname].FunctionVersion);
                Calculator.FunctionInstance.Parameters = new GenericKeyCollection<string, CubedFunctionParameter>();
                foundit = true;
            }
            
			// foundit is set only after both initialisations return, so any failure within them
			// propagates instead of reaching this check.
			if (!foundit)
			{
				throw new FunctionManagerException("Requested function " + functionname + " doesn't exist in the Add Ins collection", null, "Function Alias: " + functionname);
			}
		}
        /// <summary>
        /// The Add In located based on the information provided when creating the Function Manager.
        /// </summary>
        public CubedFunctionDescription Calculator
        {
            set { calculator = value; }
            get { return calculator; }
        }
	}
    /// <summary>
	/// Exception for Function Managers Class
	/// </summary>
	public class FunctionManagerException : System.Exception
	{
		/// <summary>
		/// Error Message.
		/// </summary>
		private System.String message;

		/// <summary>
		/// Stack Trace of Exception.
		/// </summary>
		private System.String stacktrace;

        /// <summary>
        /// Original Exception
        /// </summary>
        private System.Exception innerexception;

		/// <summary>
		/// Constructor for Function Managers Exception
		/// </summary>
		/// <param name="ErrorMessage">Your Error Message</param>
		/// <param name="OriginalException">The original exception (optional)</param>
        /// <param name="Details">Any other information you think is pertinent in diagnosing the error</param>
		public FunctionManagerException(string ErrorMessage, Exception OriginalException, string Details)
			: base(ErrorMessage, OriginalException)
		{
            innerexception = OriginalException;
			message = ErrorMessage;
            // Details go into the stack trace field, so StackTrace returns this diagnostic text
            // instead of the real call stack.
            stacktrace = Details;
		}

		/// <summary>
		/// The Message of this Exception
		/// </summary>
		public override String Message
		{
			get
			{
				return this.message;
			}
		}

		/// <summary>
		/// The Stack Trace of this Exception
		/// </summary>
		public override String StackTrace
		{
			get
			{
				return string.IsNullOrEmpty(this.stacktrace) ? base.StackTrace : this.stacktrace;
			}
		}
        /// <summary>
        /// This Exception's inner exception
        /// </summary>
        public new Exception InnerException
        {
            get
            {
                return this.innerexception;
            }
        }
	}
}
