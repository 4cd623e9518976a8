/*
 * Tests ActionExecutorContext, which keeps its own values along with the actions added to it.
 * Lookups that start from the last added action walk back through earlier actions to the
 * executor's own values. A missing key gives the caller's default, or for GetTInContexts a
 * VALRELIOCommonException.
 */
using VALRELIO.Workflow.Common.Context;
using Xunit;

namespace VALRELIO.Workflow.Common.Tests
{
    public class ActionExecutorContextTests
    {
        [Fact]
        public void GetTInContextsThrowsForAMissingValueTypeKey()
        {
            ActionExecutorContext executor = new ActionExecutorContext();
            executor.Set("count", 3);
            executor.AddAction(new TestAction("Run"));

            Assert.Equal(3, executor.GetTInContexts<int>("count"));
            VALRELIOCommonException e = Assert.Throws<VALRELIOCommonException>(() => executor.GetTInContexts<int>("missing"));
            // Contains is used rather than Equal because the full message also carries the
            // exception's prefix ("COMMON-" in ContextImplTests); the test checks only the code
            // and the key.
            Assert.Contains("000001$NOT_FOUND_KEY_IN_CONTEXT: missing", e.Message);
        }

        [Fact]
        public void ALookupFromTheLastActionReachesEarlierActionsAndTheExecutorContext()
        {
            ActionExecutorContext executor = new ActionExecutorContext();
            executor.Set("tenant", "t1");
            TestAction first = new TestAction("First");
            first.Context.Set("document", "report.doc");
            TestAction second = new TestAction("Second");

            executor.AddAction(first);
            executor.AddAction(second);

            // LastAction is the most recently added action.
            Assert.Same(second, executor.LastAction);
            // "document" exists only in the first action's context, yet a lookup from the last
            // action still finds it.
            Assert.Equal("report.doc", executor.GetStringInContexts("document"));
            Assert.Equal("t1", executor.GetTInContexts<string>("tenant"));
            // With the executor passed as the second argument, the lookup does not reach the
            // action that holds "document", so the empty default comes back.
            Assert.Equal("", executor.GetStringInContexts("document", executor));
        }

        [Fact]
        public void RemoveActionDetachesOnlyThatAction()
        {
            ActionExecutorContext executor = new ActionExecutorContext();
            TestAction first = new TestAction("First");
            TestAction second = new TestAction("Second");
            executor.AddAction(first);
            executor.AddAction(second);

            // Removing the last action clears its Parent and makes the previous action LastAction
            // again, while the first action stays chained to the executor.
            executor.RemoveAction(second);

            Assert.Null(second.Context.Parent);
            Assert.Same(executor, first.Context.Parent);
            Assert.Same(first, executor.LastAction);
        }

        [Fact]
        public void MissingKeysGiveTheDefaultsAlsoWithNoActions()
        {
            ActionExecutorContext executor = new ActionExecutorContext();
            executor.Set("flag", false);

            // With no actions added, lookups still read the executor's own values: the stored
            // false beats the default true, and a missing key gives "none".
            Assert.Equal("none", executor.GetStringInContexts("document", null, "none"));
            Assert.False(executor.GetBoolInContexts("flag", null, true));
            executor.AddAction(new TestAction("Run"));
            // Once an action is added, a missing key gives the default "" and the stored false
            // still wins over the default true.
            Assert.Equal("", executor.GetStringInContexts("document"));
            Assert.True(executor.GetBoolInContexts("missing", null, true));
            Assert.False(executor.GetBoolInContexts("flag", null, true));
        }
    }
}
