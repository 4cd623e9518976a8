using Xunit;

namespace VALRELIO.Workflow.Common.Tests
{
    public class Bag : AttributeObject
    {
    }

    public class AttributeObjectTests
    {
        [Fact]
        public void MergeGivesTheChangeEntriesOfTheKeysItCopiesIn()
        {
            Bag source = new Bag();
            source.SetStringAttribute("k", "1");
            source.SetStringAttribute("k", "2");
            Bag target = new Bag();

            source.Merge(target);

            Assert.Equal("2", target.GetStringAttribute("k"));
            Assert.Equal("1", target.GetOldStringAttribute("k"));
        }

        [Fact]
        public void CloneToReplacesAChangeEntryOfAKeyTheTargetNoLongerHolds()
        {
            Bag source = new Bag();
            source.SetStringAttribute("gone", "a");
            source.SetStringAttribute("gone", null);
            Bag target = new Bag();
            target.SetStringAttribute("gone", "b");
            target.SetStringAttribute("gone", null);

            source.CloneTo(target);

            Assert.Equal("a", target.GetOldStringAttribute("gone"));
        }

        [Fact]
        public void NoChangeIsLoggedForANewKeyWhileChangeLogIsOff()
        {
            Bag bag = new Bag();
            bag.Reset();
            bag.ChangeLog = false;

            bag.SetStringAttribute("n", "v");

            Assert.Equal("v", bag.GetStringAttribute("n"));
            Assert.Empty(bag.ChangedAttributes);
            Assert.False(bag.Changed);
        }
    }
}
