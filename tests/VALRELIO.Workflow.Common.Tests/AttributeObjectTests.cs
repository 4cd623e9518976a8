/*
 * Tests AttributeObject through Bag, which declares "F_ID" and "secret" private. Each key's change
 * tracking keeps the first old value until Reset, and Merge and CloneTo carry change entries into
 * their target. The tests also cover typed attributes and complex attributes held as a single
 * "name=value;..." string, truncation of strings, clearing by MinValue, and which keys
 * CopyAttributeTo copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace VALRELIO.Workflow.Common.Tests
{
    public class Bag : AttributeObject
    {
        protected override List<string> DoGetPrivateAttributes()
        {
            // CopyAttributeTo skips these keys when withoutPrivate is true.
            return new List<string> { "F_ID", "secret" };
        }
    }

    public class AttributeObjectTests
    {
        [Fact]
        public void MergeGivesTheChangeEntriesOfTheKeysItCopiesIn()
        {
            Bag source = new Bag();
            source.SetStringAttribute("k", "1");
            source.SetStringAttribute("k", "2");
            source.SetStringAttribute("gone", "x");
            Bag target = new Bag();
            target.SetStringAttribute("gone", "b");
            // The target's "gone" now holds no value, but its change entry keeps the old value
            // "b".
            target.SetStringAttribute("gone", null);

            source.Merge(target);

            // "k" is new to the target, so it takes the source's value "2" together with the
            // source's old value "1".
            Assert.Equal("2", target.GetStringAttribute("k"));
            Assert.Equal("1", target.GetOldStringAttribute("k"));
            Assert.Equal("x", target.GetStringAttribute("gone"));
            // For "gone" the expected old value is the target's own "b", not anything from the
            // source.
            Assert.Equal("b", target.GetOldStringAttribute("gone"));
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

            // Unlike Merge, CloneTo replaces the change entry of a key the target no longer holds,
            // so the old value becomes the source's "a".
            Assert.Equal("a", target.GetOldStringAttribute("gone"));
        }

        [Fact]
        public void NoChangeIsLoggedForANewKeyWhileChangeLogIsOff()
        {
            Bag bag = new Bag();
            bag.Reset();
            bag.ChangeLog = false;

            // After Reset with ChangeLog off, a new key is stored but no change is logged.
            bag.SetStringAttribute("n", "v");

            Assert.Equal("v", bag.GetStringAttribute("n"));
            Assert.Empty(bag.ChangedAttributes);
            Assert.False(bag.Changed);
        }

        [Fact]
        public void TypedAttributesReadBackAndResetEndsTheChanges()
        {
            Bag bag = new Bag();
            bag.SetIntAttribute("count", 3);
            bag.SetBoolAttribute("done", true);
            bag.SetDateTimeAttribute("at", new DateTime(2026, 12, 14));
            bag.SetTimeSpanAttribute("span", TimeSpan.FromMinutes(90));
            bag.SetIntComplexAttribute("options", "size", 4);
            bag.SetBoolComplexAttribute("options", "open", true);
            string id = AttributeObject.GetID();

            Assert.Equal(3, bag.GetIntAttribute("count"));
            Assert.True(bag.GetBoolAttribute("done"));
            Assert.Equal(new DateTime(2026, 12, 14), bag.GetDateTimeAttribute("at"));
            Assert.Equal(TimeSpan.FromMinutes(90), bag.GetTimeSpanAttribute("span"));
            // Both complex attributes on "options" share one string attribute, in insertion order,
            // with the bool written in lowercase.
            Assert.Equal("size=4;open=true", bag.GetStringAttribute("options"));
            Assert.Equal(4, bag.GetIntComplexAttribute("options", "size"));
            Assert.True(bag.GetBoolComplexAttribute("options", "open"));
            // GetID gives a different value on each call.
            Assert.NotEqual(id, AttributeObject.GetID());
            Assert.True(bag.Changed);
            // Reset ends the changes and clears IsNew.
            bag.Reset();
            Assert.False(bag.IsNew);
            Assert.False(bag.Changed);
        }

        [Fact]
        public void OnlyTheFirstOldValueIsKept()
        {
            Bag bag = new Bag();
            bag.SetStringAttribute("k", "1");
            // Reset makes "1" the baseline, so setting "2" and then "3" leaves the old value at
            // "1".
            bag.Reset();

            bag.SetStringAttribute("k", "2");
            bag.SetStringAttribute("k", "3");

            Assert.Equal("3", bag.GetStringAttribute("k"));
            Assert.Equal("1", bag.GetOldStringAttribute("k"));
        }

        [Fact]
        public void ComplexAttributesAreSetReplacedAndRemovedByAnEmptyOrDefaultValue()
        {
            Bag bag = new Bag();
            // When the value equals the default in the fourth argument, nothing is stored and the
            // attribute stays null.
            bag.SetStringComplexAttribute("k", "a", "x", "x");
            Assert.Null(bag.GetStringAttribute("k"));

            bag.SetStringComplexAttribute("k", "a", "1");
            bag.SetStringComplexAttribute("k", "b", "2");
            bag.SetStringComplexAttribute("k", "c", "3");
            Assert.Equal("a=1;b=2;c=3", bag.GetStringAttribute("k"));
            // Replacing a part keeps its position: "a=1;b=2;c=3" becomes "a=1;b=4;c=3".
            bag.SetStringComplexAttribute("k", "b", "4");
            Assert.Equal("a=1;b=4;c=3", bag.GetStringAttribute("k"));
            // An empty value removes "a", and a value equal to the default removes "c", leaving
            // "b=4".
            bag.SetStringComplexAttribute("k", "a", "");
            bag.SetStringComplexAttribute("k", "c", "x", "x");
            Assert.Equal("b=4", bag.GetStringAttribute("k"));
            // A part that is missing gives the default passed in.
            Assert.Equal("none", bag.GetStringComplexAttribute("k", "a", "none"));
        }

        [Fact]
        public void StringsAreTruncatedAtTheSizeGiven()
        {
            Bag bag = new Bag();

            // SetStringAttribute2 cuts to the given size ("abcdef" at 3 gives "abc");
            // SetStringAttribute3 cuts at 120, so 130 characters become 120.
            bag.SetStringAttribute2("short", "abcdef", 3);
            bag.SetStringAttribute3("default", new string('x', 130));
            bag.SetStringAttribute2("fits", "abc", 3);

            Assert.Equal("abc", bag.GetStringAttribute("short"));
            Assert.Equal(120, bag.GetStringAttribute("default").Length);
            Assert.Equal("abc", bag.GetStringAttribute("fits"));
        }

        [Fact]
        public void MinValuesClearTheDateAndTheTimeSpan()
        {
            Bag bag = new Bag();
            bag.SetDateTimeAttribute("at", DateTime.Now);
            bag.SetTimeSpanAttribute("span", TimeSpan.FromHours(1));

            // MinValue removes the key instead of storing it.
            bag.SetDateTimeAttribute("at", DateTime.MinValue);
            bag.SetTimeSpanAttribute("span", TimeSpan.MinValue);

            Assert.False(bag.ContainsKey("at"));
            Assert.False(bag.ContainsKey("span"));
            Assert.Equal(DateTime.MinValue, bag.GetDateTimeAttribute("at"));
            // A missing time span reads back as Zero, not MinValue.
            Assert.Equal(TimeSpan.Zero, bag.GetTimeSpanAttribute("span"));
        }

        /// <summary>
        /// withoutPrivate drops "F_ID" and "secret", and includeID false drops "F_ID" and
        /// "F_PREV_ID". With both true, "F_ID" comes back even though it is private, so the only
        /// key left out is "secret".
        /// </summary>
        [Theory]
        [InlineData(true, false, "name")]
        [InlineData(false, false, "name,secret")]
        [InlineData(true, true, "F_ID,F_PREV_ID,name")]
        public void CopyAttributeToLeavesOutPrivateAttributesAndIDsUnlessAsked(bool withoutPrivate, bool includeID, string copied)
        {
            Bag bag = new Bag();
            bag.SetStringAttribute("F_ID", "1");
            bag.SetStringAttribute("F_PREV_ID", "0");
            bag.SetStringAttribute("name", "n");
            bag.SetStringAttribute("secret", "s");
            Bag target = new Bag();

            bag.CopyAttributeTo(target, withoutPrivate, includeID);

            // An ordinal sort puts the uppercase "F_" keys ahead of the lowercase ones.
            Assert.Equal(copied, string.Join(",", target.Attributes.Keys.OrderBy(k => k, StringComparer.Ordinal)));
        }
    }
}
