/*
 * Base for a workflow action: a subclass supplies the name and the work, and may add listeners, a
 * context and a log name through the protected hooks. The constructor creates the context once,
 * and Accept reads and writes that context's flag. Execute logs a begin entry, runs
 * DoBeforeExecute, DoExecute and DoAfterExecute in that order, and logs an end entry tied to the
 * begin handle.
 */
using System;
using System.Collections.Generic;
using VALRELIO.Workflow.Common.Validators;
using VALRELIO.Workflow.Common.Context;
using VALRELIO.Runtime.Common;
using VALRELIO.Runtime.Common.Logging;

namespace VALRELIO.Workflow.Common.Actions
{
    public abstract class ActionImpl : IAction
    {
        private List<IListener> _listeners;
        protected IActionContext _context;
        /// <summary>
        /// Nothing in this class assigns it; Return exposes whatever a subclass stores here.
        /// </summary>
        protected object _return;

        public ActionImpl()
        {
            // This is a virtual call from the base constructor, so an override runs before the
            // derived constructor body and can rely only on field initializers.
            this._context = this.DoCreateContext();
        }

        #region

        protected abstract string DoGetName();

        /// <summary>
        /// 名字
        /// </summary>
        public string Name
        {
            get
            {
                // Recomputed on every read; executors compare it with each listener's Action to
                // pick listeners.
                return this.DoGetName();
            }
        }

        protected virtual void DoGetListeners(List<IListener> listeners)
        {

        }

        /// <summary>
        /// 事件监听
        /// </summary>
        public List<IListener> Listeners
        {
            get
            {
                // Built on first read and cached; the DoGetListeners hook fills it once, and later
                // changes made to the returned list are kept.
                if (this._listeners == null)
                {
                    this._listeners = new List<IListener>();
                    this.DoGetListeners(this._listeners);
                }
                return this._listeners;
            }
        }

        #endregion

        #region Return

        /// <summary>
        /// 动作反馈
        /// </summary>
        public object Return
        {
            get
            {
                return _return;
            }
        }
        #endregion

        #region Context
        protected virtual IActionContext DoCreateContext()
        {
            ActionContext rs = new ActionContext();
            // Owner links the context back to the action that created it.
            rs.Owner = this;

            return rs;
        }

        /// <summary>
        /// 上下文
        /// </summary>
        public IActionContext Context
        {
            get
            {
                return this._context;
            }
        }
        #endregion Context

        #region Accept
        public bool Accept
        {
            get
            {
                return this.Context.Accept;
            }
            set
            {
                this.Context.Accept = value;
            }
        }
        #endregion Accept

        #region Execute
        /// <summary>
        /// 执行
        /// </summary>
        protected virtual void DoBeforeExecute()
        {
        }

        protected abstract void DoExecute();

        protected virtual void DoAfterExecute()
        {
        }
        #endregion Execute

        private static readonly IGTPLog logger = VALRELIOLogManager.GetLogger<System.Action>();

        /// <summary>
        /// 名字
        /// </summary>
        /// <returns></returns>
        protected virtual string DoGetLogName()
        {
            // With this default, both log lines show an empty second bracket.
            return "";
        }

        public void Execute()
        {
            // The message delegates are handed to the logger instead of being formatted here; the
            // returned handle pairs the end entry with this begin entry.
            long logHandle = logger.BeginWriteTraceLog(LogLevel.Info, ff => ff("工作流内部动作-开始：[{0}],[{1}]", this.Name, this.DoGetLogName()));
            this.DoBeforeExecute();
            this.DoExecute();
            this.DoAfterExecute();
            logger.EndWriteTraceLog(logHandle, LogLevel.Info, ff => ff("工作流内部动作-结束：[{0}],[{1}]", this.Name, this.DoGetLogName()));
        }
    }
}
