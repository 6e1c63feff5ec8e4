using System;

namespace Obdetec.Cubed.Engine.Persistence {
    /// <summary>
    /// This class defines exception thrown when an error occurs accessing an individual storage sub-system.
    /// </summary>
    public class StorageAccessException : Exception {
        /// <summary>
        /// Holds message
        /// </summary>
        string message;
        /// <summary>
        /// Holds stack trace.
        /// </summary>
        string stacktrace;
        /// <summary>
        /// Holds inner exception.
        /// </summary>
        Exception innerexception;

        public StorageAccessException(string ErrorMessage) : this(ErrorMessage, null, string.Empty) { }

        public StorageAccessException(string ErrorMessage, Exception OriginalException) : this(ErrorMessage, OriginalException, string.Empty) { }

        /// <summary>
        /// Initializes a new instance of the StorageAccessException class.
        /// </summary>
        /// <param name="ErrorMessage">Error message.</param>
        /// <param name="OriginalException">Original Exception.</param>
        /// <param name="Details">Additional Details.</param>
        public StorageAccessException(string ErrorMessage,Exception OriginalException,string Details) : base(ErrorMessage, OriginalException) {
            // Details are stored as the stack trace, so StackTrace returns whatever text the
            // caller passes, or the runtime trace when it passes an empty string.
            innerexception = OriginalException;
            message = ErrorMessage;
            stacktrace = Details;
        }

        /// <summary>
        /// Gets the error message.
        /// </summary>
        /// <value>The message.</value>
        public override string Message {
            get {
                return message;
            }
        }

        /// <summary>
        /// Gets the stack trace for the error.
        /// </summary>
        /// <value>The stack trace.</value>
        public override string StackTrace {
            get {
                return string.IsNullOrEmpty(stacktrace) ? base.StackTrace : stacktrace;
            }
        }

        /// <summary>
        /// Gets the inner exception.
        /// </summary>
        /// <value>The inner exception.</value>
        public new Exception InnerException {
            get {
                return innerexception;
            }
        }
    }
}
