/*
 * Extends IWorkflowContext with a numeric user ID and two client cultures, one for formatting and
 * one for user-interface text.
 */
using System.Globalization;

namespace VALRELIO.Workflow.Common.Context
{
    public interface ISessionContext : IWorkflowContext
    {
        long UserID { get; set; }
        /// <summary>
        /// 客户端当前文化对象
        /// </summary>
        CultureInfo ClientCulture { get; set; }

        /// <summary>
        /// 客户端当前用户界面文化对象
        /// </summary>
        CultureInfo ClientUICulture { get; set; }
    }
}
