/*
 * Extends IWorkflowContext with a numeric user ID and client culture data, both the current
 * culture and the array of cultures the client supports.
 */
using System.Globalization;

namespace VALRELIO.Workflow.Common.Context
{
    public interface IManagedContext : IWorkflowContext
    {
        long UserID { get; set; }

        /// <summary>
        /// 客户端当前文化对象
        /// </summary>
        CultureInfo ClientCultureInfo { get; set; }

        /// <summary>
        /// 客户端支持的文化对象
        /// </summary>
        CultureInfo[] ClientCultureInfoList { get; set; }
    }
}
