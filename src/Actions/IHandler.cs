namespace VALRELIO.Workflow.Common.Actions
{
    /// <summary>
    /// 监听处理器，监听器的处理器必须继承此接口
    /// </summary>
    public interface IHandler
    {
    }
}
