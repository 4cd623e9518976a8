namespace VALRELIO.Workflow.Common
{
    public static class CommonErrorCode
    {
        /// <summary>
        /// The code that ContextImpl and ActionExecutorContext throw when a key is missing.
        /// </summary>
        public const string NOT_FOUND_KEY_IN_CONTEXT = "000001$NOT_FOUND_KEY_IN_CONTEXT";
    }
}
