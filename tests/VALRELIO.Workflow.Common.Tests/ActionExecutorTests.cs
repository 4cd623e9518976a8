/*
 * Tests ActionExecutorImpl.Execute through a TestAction whose listeners are passed to its
 * constructor. Its handlers append to a "log" list, which Run places in a fresh ManagedContext.
 * The expected order is the matching "before" handlers, then the action, then the matching "after"
 * handlers, then the listeners from configuration. A veto clears Accept and skips everything after
 * it. Whether the action succeeds or throws, its context is detached afterwards and the
 * ManagedContext is current again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using VALRELIO.Workflow.Common.Actions;
using VALRELIO.Workflow.Common.Config;
using VALRELIO.Workflow.Common.Context;
using Xunit;

namespace VALRELIO.Workflow.Common.Tests
{
    public class TestAction : ActionImpl
    {
        private readonly string _name;
        private readonly IListener[] _declared;

        public TestAction(string name, params IListener[] declared)
        {
            _name = name;
            _declared = declared;
        }

        protected override string DoGetName()
        {
            return _name;
        }

        /// <summary>
        /// Listeners are handed over in declaration order; the executor chooses which run by action
        /// name and When.
        /// </summary>
        protected override void DoGetListeners(List<IListener> listeners)
        {
            listeners.AddRange(_declared);
        }

        protected override void DoExecute()
        {
            // Records whether the executor made this action's context current during DoExecute, so
            // the ordered log also proves the registration.
            bool registered = WorkflowContextManager.ManagedContext.CurrentContext == Context;
            // The true flag reads the shared "log" list from the ManagedContext through the parent
            // chain.
            Context.GetT<List<string>>("log", true).Add(registered ? "action" : "unregistered action");
            // The "Throw" action fails before _return is set.
            if (_name == "Throw") throw new InvalidOperationException("fails");
            _return = "done";
        }
    }

    public class Executor : ActionExecutorImpl
    {
    }

    /// <summary>
    /// Logs its own class name into the "log" list of the run.
    /// </summary>
    public class LogHandler : HandlerExecutor
    {
        protected override void DoExecute()
        {
            // GetType().Name lets each subclass log its own name, for example "BeforeHandler".
            GetT<List<string>>("log").Add(GetType().Name);
        }
    }

    public class BeforeHandler : LogHandler
    {
    }

    public class AfterHandler : LogHandler
    {
    }

    /// <summary>
    /// No listener in this file attaches this handler; the configured-listeners test expects it to
    /// run from the configured listeners.
    /// </summary>
    public class ConfiguredHandler : LogHandler
    {
    }

    public class VetoHandler : HandlerExecutor
    {
        protected override void DoExecute()
        {
            // Clears Accept on the action being executed, reached through the listener executor.
            ListenerExecutor.Action.Context.Accept = false;
        }
    }

    public class ReadDataHandler : HandlerExecutor
    {
        protected override void DoExecute()
        {
            // "document" comes from the action context and UserID from the ManagedContext; with
            // Run's UserID 7 this logs "report.doc by 7".
            GetT<List<string>>("log").Add(GetT<string>("document") + " by " + GetT<long>("UserID"));
        }
    }

    public class ActionExecutorTests
    {
        /// <summary>
        /// Builds a listener for one action name and phase, naming each handler by its full type
        /// name in the order given.
        /// </summary>
        private static Listener On(string action, string when, params Type[] handlers)
        {
            Listener listener = new Listener { Action = action, When = when };
            foreach (Type handler in handlers)
            {
                listener.AddHandler(new TypeHandler { Class = handler.FullName });
            }
            return listener;
        }

        /// <summary>
        /// Every run replaces the static ManagedContext with a new one, so tests share neither the
        /// log nor the UserID.
        /// </summary>
        private static List<string> Run(TestAction action)
        {
            List<string> log = new List<string>();
            ManagedContext managed = new ManagedContext();
            managed.Set("log", log);
            managed.UserID = 7;
            WorkflowContextManager.ManagedContext = managed;
            new Executor().Execute(action);
            return log;
        }

        [Fact]
        public void ExecuteRunsBeforeListenersTheActionAndAfterListenersWithTheContextRegistered()
        {
            // Console.Error is redirected to capture the trace lines, then restored in finally
            // even if an assertion fails.
            TextWriter error = Console.Error;
            StringWriter trace = new StringWriter();
            Console.SetError(trace);
            // The "after" listener is declared first and a veto is declared for "Other"; the
            // expected log shows that order follows the phase and that the other action's veto
            // never runs.
            TestAction action = new TestAction("Run", On("Run", "after", typeof(AfterHandler)), On("Run", "before", typeof(BeforeHandler)), On("Other", "before", typeof(VetoHandler)));
            try
            {
                Assert.Equal(new[] { "BeforeHandler", "action", "AfterHandler" }, Run(action));
            }
            finally
            {
                Console.SetError(error);
            }
            Assert.Equal("done", action.Return);
            // After Execute, the ManagedContext is the current context again.
            Assert.Same(WorkflowContextManager.ManagedContext, WorkflowContextManager.ManagedContext.CurrentContext);
            Assert.Null(action.Context.Parent);
            // The begin and end trace lines carry the action name in the first brackets and empty
            // second brackets.
            Assert.Contains("工作流内部动作-开始：[Run],[]", trace.ToString());
            Assert.Contains("工作流内部动作-结束：[Run],[]", trace.ToString());
        }

        [Fact]
        public void ExecuteRemovesTheContextWhenTheActionThrows()
        {
            TestAction action = new TestAction("Throw", On("Throw", "after", typeof(AfterHandler)));

            Assert.Throws<InvalidOperationException>(() => Run(action));

            // The same cleanup is expected when the exception passes out of Execute.
            Assert.Same(WorkflowContextManager.ManagedContext, WorkflowContextManager.ManagedContext.CurrentContext);
            Assert.Null(action.Context.Parent);
        }

        [Fact]
        public void VetoStopsTheRemainingHandlersTheActionAndTheAfterListeners()
        {
            // The veto is the first handler of the first listener, so the expected empty log
            // excludes its sibling handler, the second "before" listener, the action and the
            // "after" handler.
            TestAction action = new TestAction("Veto",
                On("Veto", "before", typeof(VetoHandler), typeof(BeforeHandler)),
                On("Veto", "before", typeof(BeforeHandler)),
                On("Veto", "after", typeof(AfterHandler)));

            Assert.Empty(Run(action));
            Assert.False(action.Accept);
            // Return stays null because DoExecute never ran.
            Assert.Null(action.Return);
        }

        [Fact]
        public void ConfiguredListenersRunAfterTheCodeDeclaredOnes()
        {
            TestAction action = new TestAction("Configured", On("Configured", "after", typeof(AfterHandler)));

            Assert.Equal(new[] { "action", "AfterHandler", "ConfiguredHandler" }, Run(action));
            Assert.True(WorkflowConfig.Instance().Message.Enabled);
            Assert.Equal("trace", WorkflowConfig.Instance().Message.Mode);
        }

        [Fact]
        public void HandlersReadTheActionContextAndTheManagedContextThroughTheParentChain()
        {
            TestAction action = new TestAction("Read", On("Read", "before", typeof(ReadDataHandler)));
            action.Context.Set("document", "report.doc");

            // The "before" handler logs before the action does.
            Assert.Equal(new[] { "report.doc by 7", "action" }, Run(action));
        }
    }
}
