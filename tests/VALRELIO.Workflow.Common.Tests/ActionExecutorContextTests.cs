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
            Assert.Contains("000001$NOT_FOUND_KEY_IN_CONTEXT: missing", e.Message);
        }
    }
}
