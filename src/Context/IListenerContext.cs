/*
 * A context that also carries the IAction a listener works with.
 */
using VALRELIO.Workflow.Common.Actions;

namespace VALRELIO.Workflow.Common.Context
{
    public interface IListenerContext : IContext, System.ICloneable
    {
        IAction Action { get; set; }
    }
}
