/*
 * Covers the workflow context classes: how ManagedContext chains added contexts and tracks the
 * current one, how UserID and ClientCulture start as null, keep the last value set and survive
 * Clone, and how WorkflowContextManager keeps its managed context separate for each thread.
 */
using System.Globalization;
using System.Threading;
using VALRELIO.Workflow.Common.Context;
using Xunit;

namespace VALRELIO.Workflow.Common.Tests
{
    public class WorkflowContextTests
    {
        [Fact]
        public void AddedContextsChainOntoTheLastOneAndANestedWorkflowContextOntoItsParent()
        {
            ManagedContext managed = new ManagedContext();
            ActionContext first = new ActionContext();
            ActionContext second = new ActionContext();
            WorkflowContext nested = new WorkflowContext();

            // With nothing added, the managed context is its own current context.
            Assert.Same(managed, managed.CurrentContext);
            managed.AddContext(first);
            managed.AddContext(second);
            // Action contexts chain onto the last added one, but a nested WorkflowContext is
            // parented to the managed context instead.
            managed.AddContext(nested);

            Assert.Same(managed, first.Parent);
            Assert.Same(first, second.Parent);
            Assert.Same(managed, nested.Parent);
            Assert.Same(nested, managed.CurrentContext);
            // Removing the newest context clears its Parent and makes the previous one, second,
            // current again.
            managed.RemoveContext(nested);
            Assert.Null(nested.Parent);
            Assert.Same(second, managed.CurrentContext);
        }

        [Fact]
        public void UserIDAndClientCultureAreKeptByClone()
        {
            ManagedContext managed = new ManagedContext();
            SessionContext session = new SessionContext();
            Assert.Null(managed.UserID);
            Assert.Null(session.UserID);
            Assert.Null(managed.ClientCulture);
            Assert.Null(session.ClientCulture);

            // Each property keeps only the last value set; setting null clears it before 7 is set
            // again, and the clones must return 7 and zh-CN, 8 and en-US.
            managed.UserID = 6;
            managed.UserID = 7;
            managed.ClientCulture = new CultureInfo("en-US");
            managed.ClientCulture = new CultureInfo("zh-CN");
            session.UserID = 8;
            session.ClientCulture = new CultureInfo("zh-CN");
            session.ClientCulture = new CultureInfo("en-US");
            managed.UserID = null;
            Assert.Null(managed.UserID);
            managed.UserID = 7;
            ManagedContext managedClone = managed.Clone();
            SessionContext sessionClone = session.Clone();

            Assert.Equal(7L, managedClone.UserID);
            Assert.Equal("zh-CN", managedClone.ClientCulture.Name);
            Assert.Equal(8L, sessionClone.UserID);
            Assert.Equal("en-US", sessionClone.ClientCulture.Name);
        }

        [Fact]
        public void TheManagedContextIsKeptPerThread()
        {
            ManagedContext managed = new ManagedContext();
            WorkflowContextManager.ManagedContext = managed;
            // Starts as the same context so that a null after the join proves the other thread
            // really read the manager.
            ManagedContext other = managed;

            Thread thread = new Thread(() => other = WorkflowContextManager.ManagedContext);
            thread.Start();
            thread.Join();

            // The new thread never set a managed context, so it sees null, while this thread still
            // sees its own.
            Assert.Null(other);
            Assert.Same(managed, WorkflowContextManager.ManagedContext);
        }
    }
}
