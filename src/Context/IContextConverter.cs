/*
 * Maps state from a source WorkflowContext into a destination one.
 */
using System;

namespace VALRELIO.Workflow.Common.Context
{
    public interface IContextConverter
    {
        void Convert(WorkflowContext src, WorkflowContext dest);
    }
}
