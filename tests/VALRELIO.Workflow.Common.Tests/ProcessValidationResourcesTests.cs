/*
 * Checks that the validation resource classes read their strings from the bundles. A name lookup
 * turns the dots of a key into underscores, and an unknown name gives null.
 */
using VALRELIO.Workflow.Common.Resources;
using Xunit;

namespace VALRELIO.Workflow.Common.Tests
{
    public class ProcessValidationResourcesTests
    {
        [Fact]
        public void ATemplateIsReadFromTheValidationBundle()
        {
            Assert.Equal("属性的值不能重复。", ProcessValidationResources.ProcessPropertyRepeatDefaultMessageTemplate);
        }

        [Fact]
        public void GetNameResourcesTurnsDotsIntoUnderscoresAndGivesNullForAnUnknownName()
        {
            Assert.Equal("Total", ProcessValidationNameResources.GetNameResources("VALRELIO.Workflow.Key.total"));
            Assert.Null(ProcessValidationNameResources.GetNameResources("VALRELIO.Workflow.Key.unknown"));
        }
    }
}
