/*
 * Keeps workflow actions in the order they were added and links their contexts into a chain. The
 * first action's context has this executor context as Parent, and each later one has the previous
 * action's context. Lookups start at the last action's context, or at a context passed in, and
 * follow Parent links back through earlier actions to this context and beyond. Removing an action
 * splices the chain so that the action after it skips over it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using VALRELIO.Workflow.Common.Actions;

namespace VALRELIO.Workflow.Common.Context
{
    /// <summary>
    ///   Action执行器的上下文，按执行顺序记录Action并串联各Action的上下文
    /// </summary>
    [Serializable]
    public class ActionExecutorContext : ContextImpl, IActionExecutorContext
    {
        /// <summary>
        /// The order matters: LastAction is the tail of this list, and AddAction links each new
        /// action to that tail.
        /// </summary>
        private List<IAction> _actionList = new List<IAction>();

        /// <summary>
        /// Used by InternalClone. Only the data dictionary is copied, so the clone gets an empty
        /// action list from the field initializer and no Parent.
        /// </summary>
        private ActionExecutorContext(ActionExecutorContext ctx) : base(ctx)
        {
        }

        public ActionExecutorContext()
        {
        }

        /// <summary>
        /// GetObjectData writes only the data dictionary, so a deserialized instance also starts
        /// with an empty action list.
        /// </summary>
        protected ActionExecutorContext(SerializationInfo info, StreamingContext ctx)
            : base(info, ctx)
        {
        }

        protected override ContextImpl InternalClone()
        {
            return new ActionExecutorContext(this);
        }

        /// <summary>
        /// Example: adding A and then B gives A.Context.Parent == this and B.Context.Parent ==
        /// A.Context. The action's Context must not be null.
        /// </summary>
        public void AddAction(IAction action)
        {
            IAction last = LastAction;
            if (last == null)
            {
                _actionList.Add(action);
                action.Context.Parent = this;
                return;
            }
            action.Context.Parent = last.Context;
            _actionList.Add(action);
        }

        public IAction LastAction
        {
            get
            {
                if (_actionList.Count == 0) return null;
                return _actionList[_actionList.Count - 1];
            }
        }

        /// <summary>
        /// The removed action is detached, and the action after it is chained to its parent.
        /// </summary>
        public void RemoveAction(IAction action)
        {
            int index = _actionList.IndexOf(action);
            // Example: for [A, B, C], removing B sets C.Context.Parent to B's old parent,
            // A.Context. Removing the last action needs no relinking. An action that is not in the
            // list still has its Parent cleared.
            if (index >= 0 && index < _actionList.Count - 1) _actionList[index + 1].Context.Parent = action.Context.Parent;
            action.Context.Parent = null;
            _actionList.Remove(action);
        }

        public T TryGetTInContexts<T>(string key, IContext context = null)
        {
            IContext ctx = context;
            if (ctx == null)
            {
                // With no context given and no actions recorded, this executor context is searched.
                ctx = LastAction == null ? this : LastAction.Context;
            }
            // Parents are always searched here, so a key missing from the starting context is
            // taken from the nearest earlier context that holds it.
            object obj = ctx.TryGet(key, true);
            if (obj == null) return default(T);
            // A stored value of another type throws InvalidCastException. A missing key or a
            // stored null gives default(T), for example 0 for int.
            return (T) obj;
        }

        public T GetTInContexts<T>(string key, IContext context = null)
        {
            object obj = TryGetTInContexts<object>(key, context);
            // Both a missing key and a stored null end up here and throw, with the key as the
            // parameter.
            if (obj == null) throw new VALRELIOCommonException(CommonErrorCode.NOT_FOUND_KEY_IN_CONTEXT, key);
            return (T) obj;
        }

        public string GetStringInContexts(string key, IContext context = null, string defaultValue = "")
        {
            string obj = TryGetTInContexts<string>(key, context);
            if (obj == null) return defaultValue;
            return obj;
        }

        public bool GetBoolInContexts(string key, IContext context = null, bool defaultValue = false)
        {
            object obj = TryGetTInContexts<object>(key, context);
            if (obj == null) return defaultValue;
            // This cast unboxes, so a non-bool value stored under the key throws.
            return (bool) obj;
        }
    }
}
