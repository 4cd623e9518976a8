/*
 * Runs an action wrapped in listener calls. Execute registers the action's context with the
 * managed workflow context and then runs the before-listeners. Only if the context still accepts
 * does it run the action itself and then the after-listeners. Finally it unregisters the context,
 * even when a step throws. Listeners come from the action's own list and from a static list built
 * once from the workflow configuration, both filtered by action name and a "before" or "after"
 * tag.
 */
using System;
using System.Collections.Generic;
using VALRELIO.Workflow.Common;
using VALRELIO.Runtime.Common;
using VALRELIO.Workflow.Common.Config;
using VALRELIO.Workflow.Common.Context;

namespace VALRELIO.Workflow.Common.Actions
{
    public abstract class ActionExecutorImpl : IActionExecutor
    {
        /// <summary>
        /// Shared by every executor instance and filled only by the static constructor, once per
        /// application domain.
        /// </summary>
        private static List<IListener> ConfigListeners;

        static ActionExecutorImpl()
        {
            ConfigListeners = new List<IListener>();

            // Instance() can hand back an empty configuration whose Listeners is null; in that
            // case no configured listeners exist.
            ListenerConfig[] listeners = WorkflowConfig.Instance().Listeners;
            if (listeners != null)
            {
                foreach (ListenerConfig cfg in listeners)
                {
                    // Each configured entry becomes a Listener holding one TypeHandler per
                    // configured handler class.
                    Listener l = new Listener();
                    l.LoadFromConfig(cfg);
                    ConfigListeners.Add(l);
                }
            }
        }

        /// <summary>
        /// 获取事件列表
        /// </summary>
        /// <param name="action">动作</param>
        /// <param name="when">触发时间点</param>
        /// <returns></returns>
        public virtual List<IListener> GetListenerList(IAction action, string when)
        {
            // A listener matches only if its Action equals the action's name and its When equals
            // the given tag, both exactly and case-sensitively. The action's own listeners come
            // first, then the configured ones. Each listener needs a non-null Action, since Equals
            // is called on it.
            List<IListener> rs = new List<IListener>();

            List<IListener> listeners = action.Listeners;
            for (int i = 0; i < listeners.Count; i++)
            {
                IListener listener = listeners[i];
                if (listener.Action.Equals(action.Name) && when.Equals(listener.When))
                {
                    rs.Add(listener);
                }
            }

            for (int i = 0; i < ConfigListeners.Count; i++)
            {
                IListener listener = ConfigListeners[i];
                if (listener.Action.Equals(action.Name) && when.Equals(listener.When))
                {
                    rs.Add(listener);
                }
            }

            return rs;
        }

        #region Listener

        /// <summary>
        /// 创建监听器执行器
        /// </summary>
        /// <returns></returns>
        protected virtual IListenerExecutor DoCreateListenerExecutor()
        {
            return new ListenerExecutor();
        }

        protected virtual void DoBeforeExecute(IAction action)
        {
            // A fresh executor is made for each phase and bound to the action, so handlers work on
            // the action's own context.
            IListenerExecutor executor = this.DoCreateListenerExecutor();
            executor.Action = action;

            List<IListener> listeners = this.GetListenerList(action, "before");
            executor.Execute(listeners);
        }
        #endregion Listener

        #region Execute
        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="action">动作</param>
        protected virtual void DoExecute(IAction action)
        {
            action.Execute();
        }
        #endregion Execute

        protected virtual void DoAfterExecute(IAction action)
        {
            List<IListener> listeners = this.GetListenerList(action, "after");
            IListenerExecutor executor = this.DoCreateListenerExecutor();
            executor.Action = action;
            executor.Execute(listeners);
        }

        protected virtual void DoInternalExecute(IAction action)
        {
            this.DoBeforeExecute(action);
            // Before-listeners can stop the action here: when Accept is false afterwards, neither
            // DoExecute nor the after-listeners run.
            if (action.Context.Accept)
            {
                this.DoExecute(action);
                this.DoAfterExecute(action);
            }
        }

        public void Execute(IAction action)
        {
            // The finally block removes the context even if a listener or the action throws, so a
            // failed run leaves no registered context behind.
            WorkflowContextManager.ManagedContext.AddContext(action.Context);
            try
            {
                this.DoInternalExecute(action);
            }
            finally
            {
                WorkflowContextManager.ManagedContext.RemoveContext(action.Context);
            }
        }

        protected virtual IActionExecutorContext DoCreateContext()
        {
            return new ActionExecutorContext();
        }
    }
}
