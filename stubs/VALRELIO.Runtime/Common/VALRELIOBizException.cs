// Stands in for the VALRELIO runtime: the base of the product's business exceptions.
using System;

namespace VALRELIO.Runtime.Common
{
    /// <summary>
    /// A business exception known by an error code and its parameters. The message is the code's
    /// prefix, the code and the parameters.
    /// </summary>
    public abstract class VALRELIOBizException : Exception
    {
        private readonly string _errorCode;
        private readonly object[] _parameters;

        protected VALRELIOBizException(string errorCode, object[] parameters)
            : this(null, errorCode, parameters)
        {
        }

        protected VALRELIOBizException(Exception innerException, string errorCode, object[] parameters)
            : base(errorCode, innerException)
        {
            _errorCode = errorCode;
            _parameters = parameters;
        }

        public string AssemblyName { get; set; }

        public string ResourceName { get; set; }

        protected virtual string ErrorCodePrefix
        {
            get { return ""; }
        }

        public override string Message
        {
            get
            {
                string rs = ErrorCodePrefix + "-" + _errorCode;
                if (_parameters == null || _parameters.Length == 0) return rs;
                return rs + ": " + string.Join(", ", _parameters);
            }
        }
    }
}
