/*
 * Action-level context contract that adds a readable and writable Accept flag.
 */
namespace VALRELIO.Workflow.Common.Context
{
    /// <summary>
    ///   定义了内部Action的Context，用来在Action间进行数据传递
    /// </summary>
    public interface IActionContext : IContext
    {
        bool Accept { get; set; }
    }
}
