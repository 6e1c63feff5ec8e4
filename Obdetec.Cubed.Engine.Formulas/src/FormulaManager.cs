using System;
using System.Collections.Generic;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Utilities.Logging;
using Obdetec.Cubed.Engine.Persistence;

namespace Obdetec.Cubed.Engine.Formulas
{
    /// <summary>
    /// An exception class which wraps details of a formula manager exception
    /// </summary>
    public class FormulaManagerException : Exception
    {
        private string message;
        private string stacktrace;
        private Exception innerexception;

    /// <summary>
    /// Construct a new formula manager exception class
    /// </summary>
    /// <param name="ErrorMessage">The error message to display</param>
    /// <param name="OriginalException">The original exception that caused this exception - this parameter may be null</param>
    /// <param name="Details">The details to be returned to the StackTrace property</param>
    public FormulaManagerException(string ErrorMessage, Exception OriginalException, string Details)
        : base(ErrorMessage, OriginalException)
    {
        innerexception = OriginalException;
        message = ErrorMessage;
        stacktrace = Details;
    }

    /// <summary>
    /// Override the message property to return the original message
    /// </summary>
    public override string Message
    {
        // This returns the error message supplied at construction.
        get { return message; }
    }

    /// <summary>
    /// Override the stack trace property to return the original stack trace
    /// </summary>
    public override string StackTrace
    {
        // This returns the details supplied at construction, when there are any, not the frames
        // where the exception was thrown.
        get { return string.IsNullOrEmpty(stacktrace) ? base.StackTrace : stacktrace; }
    }

    /// <summary>
    /// Override the inner exception property to return an empty exception class rather thn null
    /// </summary>
    public Exception InnerException
    {
        get { return new Exception(); }
    }

    }

    /// <summary>
    /// The formula manager class is responsible for managing and controlling
    /// calls to all formulae within the system. This isolates them so that
    /// a malignant formula does not cause great pain to the rest of the system
    /// </summary>
    public class FormulaManager
    {
        private CubedFormulaDescription _calculator;

        /// <summary>
        /// Construct a new instance of the cube formula manager class
        /// </summary>
        /// <param name="evaluator">The evaluator to wrap with this manager</param>
        public FormulaManager(FormulaEvaluator evaluator)
        {
            // The lookup uses only the evaluator ID; the version does not select an add-in and is
            // only reported in the error details or passed to initialisation.
            if (AddInManager.Formulas.Contains(evaluator.EvaluatorID))
                _calculator = AddInManager.Formulas[evaluator.EvaluatorID];
            else
            {
                string errormessage = "Requested formula evaluator does not exist in the Add Ins collection";
                string details = "Requested Evaluator ID: " +
                                 evaluator.EvaluatorID.ToString() +
                                 "; Version: " +
                                 evaluator.EvaluatorVersion.ToString();
                // No original exception exists here; the ID and version travel in the details
                // text, which callers see through StackTrace.
                throw new FormulaManagerException(errormessage, null, details);
            }

            // initialises the formula now we have resolved our pointer to our evaluator
            _calculator.FormulaInstance.InitialiseProperties(evaluator.EvaluatorConfiguration, evaluator.EvaluatorVersion);
            // Both the formula and its configuration object receive the same configuration and
            // version, so the two stay consistent.
            _calculator.ConfigurationInstance.InitialiseProperties(evaluator.EvaluatorConfiguration, evaluator.EvaluatorVersion);
        }

        /// <summary>
        /// The internal calculator wrapped in the formula manager
        /// </summary>
        public CubedFormulaDescription Calculator
        {
            get { return _calculator; }
            // Assigning a new calculator does not run the initialisation the constructor performs.
            set { _calculator = value; }
        }

        /// <summary>
        /// Evaluate the calculated measure within the cube
        /// </summary>
        /// <returns>The value of the calculated measure intersection</returns>
        public double CalculateMeasure(Cube cube,
                                       Measure calculatedmeasure,
                                       Dictionary<string, double> valuescollection)
        {
            try
            {
                // Any exception from the add-in, including one caused by a null argument, is
                // caught below rather than reaching the caller.
                return _calculator.FormulaInstance.EvaluateMeasure(cube, calculatedmeasure, valuescollection);
            }
            catch (Exception exc)
            {
                // A logger is built from the current settings on every failure, so only the error
                // path pays this cost.
                LoggingManager logger = new LoggingManager(SettingsManager.Settings);
                logger.Write(exc, LoggingTypes.MajorError);
                // A failing formula yields zero, so callers cannot tell a failure from a genuine
                // zero result without checking the log.
                return 0;
            }
        }

        /// <summary>
        /// Evaluate the calculated members in a cube across their consolidations
        /// </summary>
        /// <returns>The value of the calculated measure intersection</returns>
        public double CalculateMember(Cube cube, 
                                      Member calculatedmember,
                                      Dictionary<string, double> valuescollection)
        {
            try
            {
                return _calculator.FormulaInstance.EvaluateMember(cube,
                                                                  calculatedmember,
                                                                  valuescollection);
            }
            catch (Exception exc)
            {
                LoggingManager logger = new LoggingManager(SettingsManager.Settings);
                logger.Write(exc, LoggingTypes.MajorError);
                // Same rule as for measures: the failure is logged as critical and zero stands in
                // for the member value.
                return 0;
            }
        }
    }
}
