/*
 * Looks up display names for validations from the resource bundle, using keys built from Prefix
 * and the given name.
 */
using System.Globalization;

using VALRELIO.Runtime.Resources;

namespace VALRELIO.Workflow.Common.Resources
{
    /// <summary>
    /// ValidationName资源引用
    /// </summary>
    public static class ProcessValidationNameResources
    {
        /// <summary>
        /// Culture
        /// </summary>
        internal static CultureInfo Culture
        {
            get { return _resourceCulture; }
            set { _resourceCulture = value; }
        }

		static CultureInfo _resourceCulture = null;

        /// <summary>
        /// Prefix
        /// </summary>
        public static string Prefix
        {
            // A shared static value: changing it affects every later lookup from every thread.
            get { return ProcessValidationNameResources._prefix; }
            set { ProcessValidationNameResources._prefix = value; }
        }
        private static string _prefix = "Validation|";

        /// <summary>
        /// 取Validation的名字资源
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        public static string GetNameResources(string strName)
        {
            // Example: with the default prefix, "Rule.Length" becomes the key
            // "Validation|Rule_Length". A null strName throws NullReferenceException.
            strName = strName.Replace(".", "_");
            return ResourceBundleManager.GetString(ProcessValidationNameResources.Prefix + strName);
        }

    }
}
