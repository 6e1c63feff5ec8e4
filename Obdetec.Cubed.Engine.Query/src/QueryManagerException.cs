using System;

namespace Obdetec.Cubed.Engine.Query
{
    public class QueryManagerException: System.Exception
    {
        private string message = "";
        private string stacktrace = "";
        private Exception innerexception;

        public QueryManagerException(string ErrorMessage, Exception OriginalException, string  Details)
            : base(ErrorMessage, OriginalException)
        {
            this.innerexception = OriginalException;
            this.message = ErrorMessage;
            this.stacktrace = Details;
        }
        public override string Message
        {
            get
            {
                return message;
            }
        }
        /// <summary>
        /// Returns the caller-supplied Details text, or the runtime's trace when it is empty.
        /// </summary>
        public override string StackTrace
        {
            get
            {
                return string.IsNullOrEmpty(stacktrace) ? base.StackTrace : stacktrace;
            }
        }
        /// <summary>
        /// Hides rather than overrides the base property: code holding this as System.Exception
        /// reads the base InnerException, which the base constructor also receives.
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
