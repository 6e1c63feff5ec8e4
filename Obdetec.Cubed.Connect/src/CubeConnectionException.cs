using System;

namespace Obdetec.Cubed.Connect
{
    /// <summary>
    /// Exception that carries its own message, detail text and inner exception in fields. The base
    /// Exception is also given the message and inner exception by this constructor.
    /// </summary>
    public class CubeConnectionException:Exception
    {
        string message;
        string stacktrace;
        Exception innerexception;

        public CubeConnectionException(string ErrorMessage) : this(ErrorMessage, null, string.Empty) { }


        public CubeConnectionException(string ErrorMessage, Exception OriginalException) : this(ErrorMessage, OriginalException, string.Empty) { }


        public CubeConnectionException(string ErrorMessage, Exception OriginalException, string Details)
            : base(ErrorMessage, OriginalException)
        {
            innerexception = OriginalException;
            message = ErrorMessage;
            stacktrace = Details;
        }

        public override string Message
        {
            get
            {
                return message;
            }
        }

        /// <summary>
        /// Returns the Details argument when one was given, otherwise the runtime trace. All throws
        /// shown pass string.Empty.
        /// </summary>
        public override string StackTrace
        {
            get
            {
                return string.IsNullOrEmpty(stacktrace) ? base.StackTrace : stacktrace;
            }
        }

        /// <summary>
        /// Declared with new, so it hides the base property. Code that holds this object as a plain
        /// Exception reads the base InnerException, not this field.
        /// </summary>
        public new Exception InnerException
        {
            get
            {
                return innerexception;
            }
        }
    }
}
