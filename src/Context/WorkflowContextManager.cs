/*
 * Static access point for one converter shared by the whole process and for the session and
 * managed contexts of the current thread.
 */
using VALRELIO.Runtime.Common;

namespace VALRELIO.Workflow.Common.Context
{
    /// <summary>
    /// WorkflowContextManager
    /// </summary>
    public class WorkflowContextManager
    {
        /// <summary>
        /// ContextConverter
        /// </summary>
        private static IContextConverter _contextConverter = null;
        /// <summary>
        /// IContextConverter
        /// </summary>
        public static IContextConverter ContextConverter
        {
            // A single value for the process, seen by every thread.
            get { return WorkflowContextManager._contextConverter; }
            set { WorkflowContextManager._contextConverter = value; }
        }

        /// <summary>
        /// 提供给工作流可存取的SessionContext对象
        /// </summary>
        [System.ThreadStatic]
        private static SessionContext _sessionContext;
        /// <summary>
        /// SessionContext, 值可Set/Get
        /// </summary>
        public static SessionContext SessionContext
        {
            // ThreadStatic: each thread has its own value, which is null until it is set on that
            // thread. Work moved to another thread does not carry it along.
            get { return WorkflowContextManager._sessionContext; }
            set { WorkflowContextManager._sessionContext = value; }
        }

        /// <summary>
        /// 托管上下文，存取执行期间共享的数据
        /// </summary>
        [System.ThreadStatic]
        private static ManagedContext _managedContext;
        /// <summary>
        /// ManagedContext, 值可Set/Get
        /// </summary>
        public static ManagedContext ManagedContext
        {
            // Also per thread, and independent of SessionContext.
            get { return WorkflowContextManager._managedContext; }
            set { WorkflowContextManager._managedContext = value; }
        }
    }
}
