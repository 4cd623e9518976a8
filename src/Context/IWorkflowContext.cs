namespace VALRELIO.Workflow.Common.Context
{
    /// <summary>
    ///   工作流运行上下文
    /// </summary>
    public interface IWorkflowContext : IContext
    {
    }
}
