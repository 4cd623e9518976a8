namespace VALRELIO.Workflow.Common
{
    public static class CommonErrorCode
    {
        /// <summary>
        /// Equal to the literal that ContextImpl and ActionExecutorContext pass when a key is
        /// missing. Keep the two in step.
        /// </summary>
        public const string NOT_FOUND_KEY_IN_CONTEXT = "000001$NOT_FOUND_KEY_IN_CONTEXT";
    }
}
