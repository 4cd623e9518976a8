/*
 * A context that also holds the IAction it belongs to. A clone copies only the data dictionary and
 * leaves Action and Parent unset. The class is not marked Serializable.
 */
#region

using VALRELIO.Workflow.Common.Actions;

#endregion

namespace VALRELIO.Workflow.Common.Context
{
    /// <summary>
    ///   基于事件的监听上下文，每个事件进入的时候创建的监听上下文
    /// </summary>
    public class ListenerContext : ContextImpl, IListenerContext
    {
        private IAction _action;

        private ListenerContext(ListenerContext ctx) : base(ctx)
        {
        }

        public ListenerContext()
        {
        }

        protected override ContextImpl InternalClone()
        {
            return new ListenerContext(this);
        }

        public IAction Action
        {
            get { return _action; }
            set { _action = value; }
        }
    }
}
