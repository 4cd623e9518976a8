using VALRELIO.Workflow.Common.Actions;

namespace VALRELIO.Workflow.Common.Context
{
    /// <summary>
    /// ActionExecutorContext
    /// </summary>
    public interface IActionExecutorContext : IContext
    {
        /// <summary>
        /// 添加一个Action
        /// </summary>
        /// <param name="action"></param>
        void AddAction(IAction action);

        /// <summary>
        /// 移除一个Action
        /// </summary>
        /// <param name="action"></param>
        void RemoveAction(IAction action);

        /// <summary>
        /// 获得最后一个Action
        /// </summary>
        IAction LastAction
        {
            // Null when no action has been added.
            get;
        }

        /// <summary>
        /// 从当前上下文中获取指定key的对象，如果获取不到，则从父级Action的上下文中继续获取。<br/>
        /// 如果Action列表中无此key，则返回null
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <param name="context">context为空取LastAction.Context</param>
        /// <returns></returns>
        T TryGetTInContexts<T>(string key, IContext context= null);

        /// <summary>
        /// 从当前上下文中获取指定key的对象，如果获取不到，则从父级Action的上下文中继续获取。<br/>
        /// 如果Action列表中无此key，则抛出异常
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <param name="context">context为空取LastAction.Context</param>
        /// <returns></returns>
        T GetTInContexts<T>(string key, IContext context= null);

        /// <summary>
        /// 从当前上下文中获取指定key的对象，如果获取不到，则从父级Action的上下文中继续获取。<br/>
        /// 如果Action列表中取不到key的值，则返回defaultValue
        /// </summary>
        /// <param name="key"></param>
        /// <param name="context">context为空取LastAction.Context</param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        string GetStringInContexts(string key, IContext context = null, string defaultValue= "");

        /// <summary>
        /// 从当前上下文中获取指定key的对象，如果获取不到，则从父级Action的上下文中继续获取。<br/>
        /// 如果Action列表中取不到key的值，则返回defaultValue
        /// </summary>
        /// <param name="key"></param>
        /// <param name="context">context为空取LastAction.Context</param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        bool GetBoolInContexts(string key, IContext context = null, bool defaultValue = false);
    }
}
