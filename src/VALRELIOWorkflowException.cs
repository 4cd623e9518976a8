/*
 * Defines the exception types for the workflow module. An abstract base points message lookup at
 * the "Exception" resource of the VALRELIO.Workflow assembly. VALRELIOCommonException, which the
 * contexts throw for missing keys, reports the "COMMON" error-code prefix.
 */
#region

using System;
using VALRELIO.Runtime.Common;

#endregion

namespace VALRELIO.Workflow.Common
{
    /// <summary>
    ///   VALRELIOWorkflow模块的异常
    /// </summary>
    public abstract class VALRELIOWorkflowException : VALRELIOBizException
    {
        /// <summary>
        /// Every workflow exception looks up its message in the "Exception" resource of the
        /// VALRELIO.Workflow assembly. The base class sets these after its own constructor runs.
        /// </summary>
        protected VALRELIOWorkflowException(string errorCode, object[] parameters)
            : base(errorCode, parameters)
        {
            AssemblyName = "VALRELIO.Workflow";
            ResourceName = "Exception";
        }

        protected VALRELIOWorkflowException(Exception innerException, string errorCode, object[] parameters)
            : base(innerException, errorCode, parameters)
        {
            AssemblyName = "VALRELIO.Workflow";
            ResourceName = "Exception";
        }
    }

    /// <summary>
    ///   框架common的异常
    /// </summary>
    public class VALRELIOCommonException : VALRELIOWorkflowException
    {
        private const string PREFIX = "COMMON";

        /// <summary>
        /// A call with only an error code binds to this constructor rather than the params one,
        /// because C# prefers the non-expanded form. It passes null parameters.
        /// </summary>
        public VALRELIOCommonException(string errorCode) : base(errorCode, null)
        {
        }

        public VALRELIOCommonException(string errorCode, params object[] parameters)
            : base(errorCode, parameters)
        {
        }

        /// <summary>
        /// The argument order differs from the last constructor: error code first, inner exception
        /// second, and no parameters.
        /// </summary>
        public VALRELIOCommonException(string errorCode, Exception innerException)
            : base(innerException, errorCode, null)
        {
        }

        public VALRELIOCommonException(Exception innerException, string errorCode, params object[] parameters)
            : base(innerException, errorCode, parameters)
        {
        }

        /// <summary>
        /// Supplies "COMMON" to the base class as this type's error-code prefix.
        /// </summary>
        protected override string ErrorCodePrefix
        {
            get { return PREFIX; }
        }
    }
}
