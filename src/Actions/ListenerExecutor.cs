/*
 * Runs the handlers of a list of listeners, in order, for one action. Before each listener and
 * before each handler it reads the accept flag from the context. A handler that sets accept to
 * false therefore stops the remaining handlers and listeners. Each handler gets a new executor,
 * built by reflection for a TypeHandler or by an overridable hook otherwise, and pointed back at
 * this object for its context.
 */
using System;
using System.Collections.Generic;
using VALRELIO.Workflow.Common.Context;
using VALRELIO.Runtime.Common;

namespace VALRELIO.Workflow.Common.Actions
{
    public class ListenerExecutor : IListenerExecutor
    {
        #region Action
        private IAction _action;
        private IContext _context;

        /// <summary>
        /// 动作
        /// </summary>
        public IAction Action
        {
            get
            {
                return _action;
            }
            set 
            {
                _action = value;
            }
        }

        /// <summary>
        /// 上下文
        /// </summary>
        public IContext Context
        {
            get
            {
                // Without an action, the separately assigned context is used; once an action is
                // set, its context wins and the assigned one is ignored.
                if (this._action == null)
                {
                    return this._context;
                }
                return this._action.Context;
            }
            set
            {
                this._context = value;
            }
        }
        
        /// <summary>
        /// 是否执行
        /// </summary>
        public bool Accept
        {
            get
            {
                if (this.Context == null)
                {
                    // No context means nothing can veto, so handlers run.
                    return true;
                }
                //获取Accept
                return this.Context.GetBool("accept", true, false);
            }
        }

        /// <summary>
        /// 创建处理器执行器
        /// </summary>
        /// <returns></returns>
        protected virtual IHandlerExecutor DoCreateHandlerExecutor(IHandler handler)
        {
            // The base has no executor for other handler kinds, and DoExecute uses the result
            // without a null check. Supporting another handler kind needs an override here.
            return null;
        }

        private IHandlerExecutor CreateHandlerExecutor(IHandler handler)
        {
            if (handler is TypeHandler)
            {
                TypeHandler th = (TypeHandler)handler;
                // The class name must resolve to a type with a public parameterless constructor
                // that implements IHandlerExecutor, or creation or the cast fails.
                Type type = RuntimeResolver.ResolveRuntimeType(th.Class, true);
                return (IHandlerExecutor)Activator.CreateInstance(type);
            }
            else
            {
                return this.DoCreateHandlerExecutor(handler);
            }
        }

        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="listener">监听器</param>
        protected virtual void DoExecute(IListener listener)
        {
            for (int i = 0; i < listener.Handlers.Count; i++)
            {
                if (this.Accept)
                {
                    IHandler handler = listener.Handlers[i];
                    IHandlerExecutor he = this.CreateHandlerExecutor(handler);
                    // Set before Execute so the handler's Context and GetT can reach this
                    // executor's context.
                    he.ListenerExecutor = this;
                    he.Execute(handler);
                }
            }
        }

        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="listeners">监听器列表</param>
        public void Execute(List<IListener> listeners)
        {
            for (int i = 0; i < listeners.Count; i++)
            {
                if (this.Accept)
                {
                    IListener listener = listeners[i];
                    this.DoExecute(listener);
                }
            }
        }
        #endregion Action
    }
}
