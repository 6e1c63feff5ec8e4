using System;

namespace Obdetec.Cubed.Utilities
{
    /// <summary>
    /// An exception thrown when there is a problem attempting to send an e-mail.
    /// </summary>
    public class EmailSendException : System.Exception
    {
        #region Private Members

        /// <summary>
        /// These fields hold the constructor's values so that Message and StackTrace can return
        /// them instead of the base exception's own state.
        /// </summary>
        private String message;
        private String stacktrace;
        private System.Exception innerexception;

        #endregion

        #region Inherited Properties

        /// <summary>
        /// The message that describes the error. Overrides messages on System.Exception.
        /// </summary>
        public override string Message
        {
            get
            {
                // Returns the constructor's message verbatim; the base Exception message is not
                // consulted.
                return this.message;
            }
        }

        /// <summary>
        /// Gets the stack trace of the error. Overrides stack trace on System.Exception.
        /// </summary>
        /// <value>The stack trace.</value>
        public override string StackTrace
        {
            get
            {
                // Details replaces the runtime stack trace whenever it is non-empty. The real
                // trace shows only when Details is null or empty.
                return string.IsNullOrEmpty(this.stacktrace) ? base.StackTrace : this.stacktrace;
            }
        }

        #endregion

        #region Own Properties

        /// <summary>
        /// Gets the inner exception. Overrides inner exception on System.Exception
        /// </summary>
        /// <value>The inner exception.</value>
        public System.Exception InnerException
        {
            // This hides Exception.InnerException rather than overriding it. Both return the same
            // object, because the constructor also passes OriginalException to the base.
            get
            {
                return this.innerexception;
            }
        }

        #endregion

        #region Contructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EmailSendException"/> class.
        /// </summary>
        /// <param name="ErrorMessage">The error message.</param>
        /// <param name="OriginalException">The original exception.</param>
        /// <param name="Details">The details.</param>
        public EmailSendException(String ErrorMessage, Exception OriginalException, String Details)
            : base(ErrorMessage, OriginalException)
        {
            this.innerexception = OriginalException;
            this.message = ErrorMessage;
            this.stacktrace = Details;
        }

        #endregion
    }
}
