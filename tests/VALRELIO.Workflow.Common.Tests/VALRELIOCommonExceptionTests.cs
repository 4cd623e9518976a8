/*
 * Checks that VALRELIOCommonException builds its message as "COMMON-" plus the code, adds any
 * parameters after a colon separated by ", ", and keeps the inner exception whichever constructor
 * order is used, so the code-only case has no colon.
 */
using System;
using Xunit;

namespace VALRELIO.Workflow.Common.Tests
{
    public class VALRELIOCommonExceptionTests
    {
        [Fact]
        public void TheMessageCarriesThePrefixTheCodeAndTheParametersAndTheInnerExceptionIsKept()
        {
            Exception inner = new InvalidOperationException("inner");

            VALRELIOCommonException withParameters = new VALRELIOCommonException(inner, "000002$BAD_VALUE", "count", 3);
            VALRELIOCommonException withInner = new VALRELIOCommonException("000003$FAILED", inner);

            Assert.Equal("COMMON-000002$BAD_VALUE: count, 3", withParameters.Message);
            Assert.Same(inner, withParameters.InnerException);
            Assert.Equal("COMMON-000003$FAILED", withInner.Message);
            Assert.Same(inner, withInner.InnerException);
        }
    }
}
