/*
 * Tests ContextImpl through its concrete contexts. It covers typed getters with defaults and an
 * optional walk to the Parent, and the exception for a missing key. It also covers Add, Set and
 * Remove, copying data out with GetData and in with MergeData, Clone, and a DataContractSerializer
 * round trip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using VALRELIO.Workflow.Common.Context;
using Xunit;

namespace VALRELIO.Workflow.Common.Tests
{
    public class ContextImplTests
    {
        [Fact]
        public void TypedGettersReadLocalValuesAndTheParentOnlyWhenAsked()
        {
            ActionContext parent = new ActionContext();
            parent.Set("user", "ann");
            ActionContext context = new ActionContext { Parent = parent };
            context.Set("count", 2);

            Assert.Equal(2, context.GetInt("count"));
            Assert.Equal(5, context.GetInt("missing", 5));
            Assert.True(context.GetBool("missing", true));
            // Without the parent flag, "user", which only the parent holds, gives "" from
            // GetString and null from TryGetT.
            Assert.Equal("", context.GetString("user"));
            Assert.Null(context.TryGetT<string>("user"));
            // With true, the lookup reaches the parent and finds "ann".
            Assert.Equal("ann", context.GetString("user", "", true));
            Assert.Equal("ann", context.GetT<string>("user", true));
        }

        [Fact]
        public void AMissingKeyThrowsWithTheCodeAndTheKey()
        {
            ActionContext context = new ActionContext { Parent = new ActionContext() };
            context.Parent.Set("user", "ann");
            context.Set("empty", null);

            VALRELIOCommonException e = Assert.Throws<VALRELIOCommonException>(() => context.Get("user"));
            // Get does not fall back to the parent. The message is the prefix, a dash, the code,
            // then ": " and the key.
            Assert.Equal("COMMON-000001$NOT_FOUND_KEY_IN_CONTEXT: user", e.Message);
            // A key stored with a null value throws in GetT as if it were missing.
            Assert.Throws<VALRELIOCommonException>(() => context.GetT<string>("empty"));
        }

        [Fact]
        public void AddOfAnExistingKeyThrowsWhileSetOverwritesAndRemoveGivesTheOldValue()
        {
            ActionContext context = new ActionContext();
            context.Add("k", 1);

            // Add refuses an existing key, while Set overwrites it.
            Assert.Throws<ArgumentException>(() => context.Add("k", 2));
            context.Set("k", 3);
            Assert.Equal(3, context.Remove("k"));
            Assert.False(context.Contains("k"));
            // Remove gives the removed value, or null when the key is absent.
            Assert.Null(context.Remove("k"));
        }

        [Fact]
        public void GetDataKeepsLocalValuesOverTheParentsWhileMergeDataReplaces()
        {
            ActionContext context = new ActionContext { Parent = new ActionContext() };
            context.Parent.Set("a", "parent");
            context.Parent.Set("b", "parent");
            context.Set("a", "local");
            Dictionary<string, object> data = new Dictionary<string, object>();

            // Without the parent flag, only the local "a" is copied out.
            context.GetData(data);
            Assert.Equal(new[] { "a" }, data.Keys);
            context.GetData(data, true);
            // Copying the parents too adds "b", but the parent's "a" does not replace the local
            // value.
            Assert.Equal("local", data["a"]);
            Assert.Equal("parent", data["b"]);

            // MergeData overwrites the existing "a" and adds "c".
            context.MergeData(new Dictionary<string, object> { { "a", "merged" }, { "c", "new" } });
            Assert.Equal("merged", context.Get("a"));
            Assert.Equal("new", context.Get("c"));
        }

        [Theory]
        [InlineData(typeof(ActionContext))]
        [InlineData(typeof(ListenerContext))]
        [InlineData(typeof(WorkflowContext))]
        [InlineData(typeof(ManagedContext))]
        [InlineData(typeof(SessionContext))]
        [InlineData(typeof(ActionExecutorContext))]
        public void CloneKeepsTheConcreteTypeAndTheDataButNoParent(Type type)
        {
            // Each listed type is built with Activator.CreateInstance, so each needs a public
            // parameterless constructor.
            ContextImpl context = (ContextImpl) Activator.CreateInstance(type);
            context.Parent = new ActionContext();
            context.Set("k", "v");

            ContextImpl clone = context.Clone();
            clone.Set("k", "changed");

            // The clone keeps the concrete type but not the Parent, and it holds its own data:
            // changing "k" in the clone leaves the original's "v" unchanged.
            Assert.IsType(type, clone);
            Assert.Null(clone.Parent);
            Assert.Equal("v", context.Get("k"));
        }

        [Fact]
        public void TheDataSurvivesARoundTripThroughItsSerializableMembers()
        {
            ManagedContext context = new ManagedContext();
            context.Set("document", "report.doc");
            context.UserID = 7;
            ActionContext action = new ActionContext { Accept = false };
            ActionExecutorContext executor = new ActionExecutorContext();
            executor.Set("tenant", "t1");

            ManagedContext copy = RoundTrip(context);

            Assert.Equal("report.doc", copy.GetString("document"));
            // UserID survives the round trip as a long.
            Assert.Equal(7L, copy.UserID);
            // A cleared Accept survives the round trip.
            Assert.False(RoundTrip(action).Accept);
            Assert.Equal("t1", RoundTrip(executor).GetString("tenant"));
        }

        private static T RoundTrip<T>(T context)
        {
            // Dictionary<string, object> is given as a known type; the stream is rewound before
            // reading the copy back.
            DataContractSerializer serializer = new DataContractSerializer(typeof(T), new[] { typeof(Dictionary<string, object>) });
            MemoryStream stream = new MemoryStream();
            serializer.WriteObject(stream, context);
            stream.Position = 0;
            return (T) serializer.ReadObject(stream);
        }
    }
}
