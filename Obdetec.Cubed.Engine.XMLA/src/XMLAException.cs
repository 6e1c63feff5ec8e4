using System;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Structures.XMLA;
using Obdetec.Cubed.Engine.Persistence;
using Obdetec.Cubed.Utilities.Logging;
using System.Security.Principal;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Engine.Databases;
using Obdetec.Cubed.Engine.Query;

namespace Obdetec.Cubed.Engine.XMLA
{
    /// <summary>
    /// Class for inheriting exceptions from, for usage in the Obdetec.Cubed XMLA handler.
    /// </summary>
    public class XMLAException : Exception 
    {
        #region Fields (3) 

        /// <summary>
        /// The error message
        /// </summary>
        private string message;
        /// <summary>
        /// The stacktrace of where the exception occurred
        /// </summary>
        private string stacktrace;
        /// <summary>
        /// The originally-thrown exception.
        /// </summary>
        private Exception innerexception;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// Initializes a new instance of the <see cref="T:XMLAException"/> class.
        /// </summary>
        /// <param name="OriginalException">The original exception.</param>
        /// <param name="Details">The details.</param>
        /// <param name="ErrorMessage">The error message.</param>
        public XMLAException(string ErrorMessage, Exception OriginalException, string Details)
            : base(ErrorMessage, OriginalException)
        {
            // Details is stored as the stack trace, so StackTrace later reports this
            // caller-supplied text rather than where the exception was thrown.
            innerexception = OriginalException;
            // The base Exception message is set as well; the Message override below returns
            // this value.
            message = ErrorMessage;
            stacktrace = Details;
        }

        #endregion Constructors 

        #region Properties (3) 

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <value>The message.</value>
        public override string Message
        {
            get
            {
                return message;
            }
        }

        /// <summary>
        /// Gets the details supplied as the stack trace when the exception was created.
        /// </summary>
        /// <returns>A string that describes where the exception occurred.
        /// </returns>
        public override string StackTrace
        {
            get
            {
                // Returns the Details string from the constructor, or the runtime trace when none
                // was passed.
                return string.IsNullOrEmpty(stacktrace) ? base.StackTrace : stacktrace;
            }
        }

        /// <summary>
        /// Gets the originally-thrown exception.
        /// </summary>
        /// <returns>The exception that this exception wraps.
        /// </returns>
        public new Exception InnerException
        {
            get {
                // This hides the base InnerException rather than overriding it; the base value
                // holds the same wrapped original.
                return innerexception;
            }
        }
        #endregion Properties 
    }
}
