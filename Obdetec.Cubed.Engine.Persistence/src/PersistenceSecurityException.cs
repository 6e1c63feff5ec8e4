using System;

namespace Obdetec.Cubed.Engine.Persistence
{
    public class PersistenceSecurityException : Exception
    {
        private string message;
        private string stacktrace;
        private Exception innerexception;
        public PersistenceSecurityException(string ErrorMessage, Exception OriginalException, string Details)
            : base(ErrorMessage, OriginalException)
        {
            this.innerexception = OriginalException;
            this.message = ErrorMessage;
            this.stacktrace = Details;
        }

        /// <summary>
        /// Returns the constructor's ErrorMessage, which may be null.
        /// </summary>
        public override string Message
        {
            get
            {
                return this.message;
            }
        }

        /// <summary>
        /// Returns the caller-supplied Details text, when one was given, rather than the runtime's
        /// captured trace, so any logging that reads StackTrace shows these details.
        /// </summary>
        public override string StackTrace
        {
            get
            {
                return string.IsNullOrEmpty(this.stacktrace) ? base.StackTrace : this.stacktrace;
            }
        }

        public Exception InnerException
        {
            get
            {
                return this.innerexception;
            }
        }
    }
}
