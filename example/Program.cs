/*
 * Runs one workflow action from start to finish. Main puts a user ID and a document name (the
 * first argument, or empty) into a ManagedContext and installs it as
 * WorkflowContextManager.ManagedContext. It then hands a SaveDocumentAction to a DocumentExecutor.
 * The action declares a "before" listener whose CheckNameHandler can clear Accept. If the save
 * goes ahead, the action writes a file to the temporary folder and returns its path, and Main
 * prints either that path or a refusal, depending on Accept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using VALRELIO.Workflow.Common.Actions;
using VALRELIO.Workflow.Common.Context;

namespace VALRELIO.Workflow.Example
{
    /// <summary>
    /// Saves the document whose name it finds in the context into the temporary folder; its
    /// result is the saved file's path.
    /// </summary>
    public class SaveDocumentAction : ActionImpl
    {
        protected override string DoGetName()
        {
            return "SaveDocument";
        }

        protected override void DoGetListeners(List<IListener> listeners)
        {
            // The listener's Action has to match the name that DoGetName returns; in the tests, a
            // listener declared for another action name never runs.
            Listener check = new Listener { Action = "SaveDocument", When = "before" };
            // The handler is named by its full type name, not passed as an instance.
            check.AddHandler(new TypeHandler { Class = typeof(CheckNameHandler).FullName });
            listeners.Add(check);
        }

        protected override void DoExecute()
        {
            // The third argument true lets the lookup go on to the parent contexts, because the
            // name lives in the ManagedContext, not in the action's own context; a missing name
            // gives "".
            string path = Path.Combine(Path.GetTempPath(), this.Context.GetString("DocumentName", "", true));
            File.WriteAllText(path, "saved by the workflow example");
            // Action.Return reads this value, so Main prints it only when the save was accepted.
            this._return = path;
        }
    }

    /// <summary>
    /// "before" handler: refuses the save when the document has no name.
    /// </summary>
    public class CheckNameHandler : HandlerExecutor
    {
        protected override void DoExecute()
        {
            // Even without the parent flag this finds the value set in the ManagedContext, as
            // ReadDataHandler does in the tests.
            string name = this.GetT<string>("DocumentName");
            Console.WriteLine("before: checking the document name \"" + name + "\"");
            if (string.IsNullOrEmpty(name))
            {
                // Clearing Accept on the executing action's context skips the remaining handlers,
                // the action itself and its "after" listeners, so no file is written and Return
                // stays null.
                this.ListenerExecutor.Action.Context.Accept = false;
            }
        }
    }

    /// <summary>
    /// "after" handler, configured in VALRELIO.config: prints who saved the document.
    /// </summary>
    public class PrintUserHandler : HandlerExecutor
    {
        protected override void DoExecute()
        {
            // The value is the UserID that Main sets on the ManagedContext, read as a long.
            Console.WriteLine("after: saved by user " + this.GetT<long>("UserID"));
        }
    }

    public class DocumentExecutor : ActionExecutorImpl
    {
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            ManagedContext managed = new ManagedContext();
            managed.UserID = 1001;
            // With no arguments the name is "", which CheckNameHandler refuses.
            managed.Set("DocumentName", args.Length > 0 ? args[0] : "");
            // This has to be installed before Execute so that the handlers' and the action's
            // lookups can reach the user ID and the name.
            WorkflowContextManager.ManagedContext = managed;

            SaveDocumentAction action = new SaveDocumentAction();
            new DocumentExecutor().Execute(action);

            // Accept is false only when the "before" handler vetoed the save.
            if (action.Accept)
            {
                Console.WriteLine("Result: " + action.Return);
            }
            else
            {
                Console.WriteLine("The save was refused: the document has no name.");
            }
        }
    }
}
