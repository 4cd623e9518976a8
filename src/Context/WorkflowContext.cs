/*
 * A workflow-level context that keeps a stack-like list of temporary child contexts and chains
 * them together. Each added context gets the previously added one as Parent, and the first one
 * gets this workflow context. CurrentContext returns the newest context, or the workflow context
 * itself when none has been added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace VALRELIO.Workflow.Common.Context
{
    /// <summary>
    ///   工作流运行上下文
    /// </summary>
    [Serializable]
    public class WorkflowContext : ContextImpl, IWorkflowContext
    {
        protected WorkflowContext(WorkflowContext ctx) : base(ctx)
        {
        }

        protected WorkflowContext(SerializationInfo info, StreamingContext ctx)
            : base(info, ctx)
        {
        }

        protected override ContextImpl InternalClone()
        {
            return new WorkflowContext(this);
        }

        public WorkflowContext()
        {
        }

        /// <summary>
        ///   记录临时的IContext列表
        /// </summary>
        private List<IContext> _contextList;

        /// <summary>
        ///   临时的IContext列表
        /// </summary>
        protected List<IContext> ContextList
        {
            // The list is created on first use. Clones and deserialized instances start without
            // it, because only the data dictionary is copied or serialized.
            get
            {
                if (_contextList == null)
                    _contextList = new List<IContext>();
                return _contextList;
            }
        }

        public void AddContext(IContext context)
        {
            // A nested WorkflowContext always hangs directly off this one. It is still appended,
            // though, and so becomes the Parent of the next context added.
            if (context is WorkflowContext)
            {
                context.Parent = this;    
            }else if (ContextList.Count == 0)
            {
                context.Parent = this;
            }
            else
            {
                context.Parent = ContextList.Last();    
            }
            ContextList.Add(context);
        }

        public void RemoveContext(IContext context)
        {
            // Later contexts are not relinked, so a context added after the removed one still has
            // it as Parent.
            ContextList.Remove(context);
            context.Parent = null;
        }

        public IContext CurrentContext
        {
            get
            {
                if (ContextList.Count == 0)
                    return this;
                return ContextList.Last();
            }
        }
    }
}
