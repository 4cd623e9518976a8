/*
 * Base for code run by a listener handler. The listener executor sets ListenerExecutor and then
 * calls Execute, which stores the handler and runs the subclass's DoExecute. Context and GetT read
 * through the listener executor, so that property must be set before either is used.
 */
using VALRELIO.Workflow.Common.Context;

namespace VALRELIO.Workflow.Common.Actions
{
    public abstract class HandlerExecutor : IHandlerExecutor
    {
        /// <summary>
        /// 监听执行器
        /// </summary>
        protected IListenerExecutor _listenerExecutor;

        protected IHandler _handler;

        public IListenerExecutor ListenerExecutor
        {
            get
            {
                return this._listenerExecutor;
            }
            set
            {
                this._listenerExecutor = value;
            }
        }

        public IContext Context
        {
            get
            {
                return this._listenerExecutor.Context;
            }
        }

        protected T GetT<T>(string key)
        {
            return this.Context.GetT<T>(key, true);
        }

        public void Execute(IHandler handler)
        {
            this._handler = handler;
            this.DoExecute();
        }

        protected abstract void DoExecute();
    }
}
