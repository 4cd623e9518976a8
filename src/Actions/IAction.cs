/*
 * Declares the contracts for workflow actions and their listeners. An action exposes a name, its
 * listeners, its own IActionContext, an Accept flag, a Return value and Execute. IActionExecutor
 * runs an action, and IListenerExecutor runs a list of listeners for the Action and Context
 * assigned to it. IHandlerExecutor runs one IHandler and holds an IListenerExecutor. An IListener
 * pairs an Action string and a When string with its handlers.
 */
using System;
using System.Collections.Generic;
using VALRELIO.Workflow.Common.Context;

namespace VALRELIO.Workflow.Common.Actions
{
    /// <summary>
    /// <![CDATA[原子操作基本接口定义]]>
    /// </summary>
    public interface IAction
    {
        string Name
        {
            get;
        }

        List<IListener> Listeners
        {
            get;
        }

        IActionContext Context
        {
            get;
        }

        /// <summary>
        /// Accept is the only member of IAction with a setter.
        /// </summary>
        bool Accept
        {
            get;
            set;
        }

        Object Return
        {
            get;
        }

        void Execute();
    }

    /// <summary>
    /// Action执行器
    /// </summary>
    public interface IActionExecutor
    {
        void Execute(IAction action);
    }

    /// <summary>
    /// 监听器的动作执行器，必须继承此接口
    /// </summary>
    public interface IListenerExecutor
    {
        /// <summary>
        /// Both properties are settable, so one executor can be pointed at another action and
        /// context before Execute is called.
        /// </summary>
        IAction Action { set; get; }
        IContext Context { get; set; }
        void Execute(List<IListener> listeners);
    }

    /// <summary>
    /// Handler执行器
    /// </summary>
    public interface IHandlerExecutor
    {
        /// <summary>
        /// ListenerExecutor
        /// </summary>
        IListenerExecutor ListenerExecutor { set; get; }

        /// <summary>
        /// Context
        /// </summary>
        IContext Context { get; }

        /// <summary>
        /// 执行Handler
        /// </summary>
        /// <param name="handler"></param>
        void Execute(IHandler handler);
    }

    /// <summary>
    /// 监听器列表对象必须继承此接口
    /// </summary>
    public interface IListener
    {
        string Action { get; set; }
        string When { get; set; }
        List<IHandler> Handlers { get; }
    }
}
