/*
 * Supplies the default message templates for process validations. Each one is fetched from the
 * resource bundle on every read, under the key Prefix plus the property's own name. Nothing is
 * cached, so a changed Prefix or resource set takes effect immediately. Prefix starts with the
 * same value as in ProcessValidationNameResources but is a separate static field, so changing one
 * does not change the other.
 */
using System.Globalization;

using VALRELIO.Runtime.Resources;

namespace VALRELIO.Workflow.Common.Resources
{
    /// <summary>
    ///   元素检验的资源引用
    /// </summary>
    public static class ProcessValidationResources
    {
		static CultureInfo _resourceCulture = null;

        /// <summary>
        ///   Culture
        /// </summary>
        internal static CultureInfo Culture
        {
            get { return _resourceCulture; }
            set { _resourceCulture = value; }
        }

		/// <summary>
		/// With this default the keys look like
		/// "Validation|ProcessListRepeatDefaultMessageTemplate". A null Prefix adds nothing to the
		/// key, because concatenating a null string yields an empty one.
		/// </summary>
		private static string _prefix = "Validation|";

        /// <summary>
        /// Prefix
        /// </summary>
        public static string Prefix
        {
            // A static shared by all threads. Setting it changes the key of every template read
            // after that.
            get { return ProcessValidationResources._prefix; }
            set { ProcessValidationResources._prefix = value; }
        }

        /// <summary>
        ///   当带有PropertyValueLimitRepeat属性上的消息信息不匹配时返回的默认消息模板
        /// </summary>
        public static string ProcessPropertyRepeatDefaultMessageTemplate
        {
            // With the default Prefix, the key is
            // "Validation|ProcessPropertyRepeatDefaultMessageTemplate".
            get { return ResourceBundleManager.GetString(Prefix + "ProcessPropertyRepeatDefaultMessageTemplate"); }
        }

        /// <summary>
        ///   当带有ProcessListStartRepeat属性上的消息信息不匹配时返回的默认消息模板
        /// </summary>
        public static string ProcessListStartRepeatDefaultMessageTemplate
        {
            get { return ResourceBundleManager.GetString(Prefix + "ProcessListStartRepeatDefaultMessageTemplate"); }
        }

        /// <summary>
        ///   当带有ProcessNonNullStartUnit属性上的消息信息不匹配时返回的默认消息模板
        /// </summary>
        public static string ProcessNonNullStartUnitDefaultMessageTemplate
        {
            get { return ResourceBundleManager.GetString(Prefix + "ProcessNonNullStartUnitDefaultMessageTemplate"); }
        }

        /// <summary>
        ///   当带有GTPProcessNonNullEndUnit属性上的消息信息不匹配时返回的默认消息模板
        /// </summary>
        public static string ProcessNonNullEndUnitDefaultMessageTemplate
        {
            get { return ResourceBundleManager.GetString(Prefix + "ProcessNonNullEndUnitDefaultMessageTemplate"); }
        }

        /// <summary>
        ///   当带有ProcessNonNullNegated属性上的消息信息不匹配时返回的默认消息模板
        /// </summary>
        public static string ProcessNonNullNegatedDefaultMessageTemplate
        {
            get { return ResourceBundleManager.GetString(Prefix + "ProcessNonNullNegatedDefaultMessageTemplate"); }
        }

        /// <summary>
        ///   当带有ProcessNonNullNonNegated属性上的消息信息不匹配时返回的默认消息模板
        /// </summary>
        public static string ProcessNonNullNonNegatedDefaultMessageTemplate
        {
            get { return ResourceBundleManager.GetString(Prefix + "ProcessNonNullNonNegatedDefaultMessageTemplate"); }
        }

        /// <summary>
        ///   当带有ProcessListRepeat属性上的消息信息不匹配时返回的默认消息模板
        /// </summary>
        public static string ProcessListRepeatDefaultMessageTemplate
        {
            get { return ResourceBundleManager.GetString(Prefix + "ProcessListRepeatDefaultMessageTemplate"); }
        }

        /// <summary>
        ///   当带有ProcessSingnalRepeat属性上的消息信息不匹配时返回的默认消息模板
        /// </summary>
        public static string ProcessSingnalRepeatDefaultMessageTemplate
        {
            get { return ResourceBundleManager.GetString(Prefix + "ProcessSingnalRepeatDefaultMessageTemplate"); }
        }

        /// <summary>
        ///   当带有ProcessSingnalNotInList属性上的消息信息不匹配时返回的默认消息模板
        /// </summary>
        public static string ProcessSingnalNotInListDefaultMessageTemplate
        {
            get { return ResourceBundleManager.GetString(Prefix + "ProcessSingnalNotInListDefaultMessageTemplate"); }
        }

        /// <summary>
        ///   ProcessListExistBoolDefaultMessageTemplate
        /// </summary>
        public static string ProcessListExistBoolDefaultMessageTemplate
        {
            get { return ResourceBundleManager.GetString(Prefix + "ProcessListExistBoolDefaultMessageTemplate"); }
        }

        /// <summary>
        ///   SameValueOrNotDefaultMessageTemplate_Same
        /// </summary>
        public static string SameValueOrNotDefaultMessageTemplate_Same
        {
            // The _Same and _Not suffixes make two separate keys, and each needs its own entry in
            // the resource set.
            get { return ResourceBundleManager.GetString(Prefix + "SameValueOrNotDefaultMessageTemplate_Same"); }
        }

        /// <summary>
        ///   SameValueOrNotDefaultMessageTemplate_Not
        /// </summary>
        public static string SameValueOrNotDefaultMessageTemplate_Not
        {
            get { return ResourceBundleManager.GetString(Prefix + "SameValueOrNotDefaultMessageTemplate_Not"); }
        }

        /// <summary>
        ///   ProcessInputMustNullOrEmptyDefaultMessageTemplate
        /// </summary>
        public static string ProcessInputMustNullOrEmptyDefaultMessageTemplate
        {
            get
            {
                // Each length rule has separate Input and Output keys, so the two variants can
                // carry different texts.
                return ResourceBundleManager.GetString(Prefix + "ProcessInputMustNullOrEmptyDefaultMessageTemplate");
            }
        }

        /// <summary>
        ///   ProcessOutputMustNullOrEmptyDefaultMessageTemplate
        /// </summary>
        public static string ProcessOutputMustNullOrEmptyDefaultMessageTemplate
        {
            get
            {
                return ResourceBundleManager.GetString(Prefix + "ProcessOutputMustNullOrEmptyDefaultMessageTemplate");
            }
        }

        /// <summary>
        ///   ProcessInputMustLengthDefaultMessageTemplate
        /// </summary>
        public static string ProcessInputMustLengthDefaultMessageTemplate
        {
            get
            {
                return ResourceBundleManager.GetString(Prefix + "ProcessInputMustLengthDefaultMessageTemplate");
            }
        }

        /// <summary>
        ///   ProcessOutputMustLengthDefaultMessageTemplate
        /// </summary>
        public static string ProcessOutputMustLengthDefaultMessageTemplate
        {
            get
            {
                return ResourceBundleManager.GetString(Prefix + "ProcessOutputMustLengthDefaultMessageTemplate");
            }
        }

        /// <summary>
        ///   ProcessInputMustLengthRangDefaultMessageTemplate
        /// </summary>
        public static string ProcessInputMustLengthRangDefaultMessageTemplate
        {
            get
            {
                return ResourceBundleManager.GetString(Prefix + "ProcessInputMustLengthRangDefaultMessageTemplate");
            }
        }

        /// <summary>
        ///   ProcessOutputMustLengthRangDefaultMessageTemplate
        /// </summary>
        public static string ProcessOutputMustLengthRangDefaultMessageTemplate
        {
            get
            {
                return ResourceBundleManager.GetString(Prefix + "ProcessOutputMustLengthRangDefaultMessageTemplate");
            }
        }

        /// <summary>
        ///   ProcessInputMustLengthMinDefaultMessageTemplate
        /// </summary>
        public static string ProcessInputMustLengthMinDefaultMessageTemplate
        {
            get
            {
                return ResourceBundleManager.GetString(Prefix + "ProcessInputMustLengthMinDefaultMessageTemplate");
            }
        }

        /// <summary>
        ///   ProcessOutputMustLengthMinDefaultMessageTemplate
        /// </summary>
        public static string ProcessOutputMustLengthMinDefaultMessageTemplate
        {
            get
            {
                return ResourceBundleManager.GetString(Prefix + "ProcessOutputMustLengthMinDefaultMessageTemplate");
            }
        }

        /// <summary>
        ///   ProcessInputMustLengthMaxDefaultMessageTemplate
        /// </summary>
        public static string ProcessInputMustLengthMaxDefaultMessageTemplate
        {
            get
            {
                return ResourceBundleManager.GetString(Prefix + "ProcessInputMustLengthMaxDefaultMessageTemplate"); 
            }
        }

        /// <summary>
        ///   ProcessOutputMustLengthMaxDefaultMessageTemplate
        /// </summary>
        public static string ProcessOutputMustLengthMaxDefaultMessageTemplate
        {
            get
            {
                return ResourceBundleManager.GetString(Prefix + "ProcessOutputMustLengthMaxDefaultMessageTemplate");
            }
        }

        /// <summary>
        ///   ProcessInputMustLengthMinOneDefaultMessageTemplate
        /// </summary>
        public static string ProcessInputMustLengthMinOneDefaultMessageTemplate
        {
            get
            {
                return ResourceBundleManager.GetString(Prefix + "ProcessInputMustLengthMinOneDefaultMessageTemplate");
            }
        }

        /// <summary>
        ///   ProcessOutputMustLengthMinOneDefaultMessageTemplate
        /// </summary>
        public static string ProcessOutputMustLengthMinOneDefaultMessageTemplate
        {
            get
            {
                return ResourceBundleManager.GetString(Prefix + "ProcessOutputMustLengthMinOneDefaultMessageTemplate");
            }
        }

        /// <summary>
        ///   ProcessMustLengthDefaultMessageTemplate
        /// </summary>
        public static string ProcessMustLengthDefaultMessageTemplate
        {
            get
            {
                // These keys, which name neither Input nor Output, form another separate set of
                // length templates.
                return ResourceBundleManager.GetString(Prefix + "ProcessMustLengthDefaultMessageTemplate");
            }
        }

        /// <summary>
        ///   ProcessMustLengthMaxDefaultMessageTemplate
        /// </summary>
        public static string ProcessMustLengthMaxDefaultMessageTemplate
        {
            get
            {
                return ResourceBundleManager.GetString(Prefix + "ProcessMustLengthMaxDefaultMessageTemplate");
            }
        }

        /// <summary>
        ///   ProcessMustLengthMinDefaultMessageTemplate
        /// </summary>
        public static string ProcessMustLengthMinDefaultMessageTemplate
        {
            get
            {
                return ResourceBundleManager.GetString(Prefix + "ProcessMustLengthMinDefaultMessageTemplate");
            }
        }

        /// <summary>
        ///   ProcessMustLengthRangDefaultMessageTemplate
        /// </summary>
        public static string ProcessMustLengthRangDefaultMessageTemplate
        {
            get
            {
                return ResourceBundleManager.GetString(Prefix + "ProcessMustLengthRangDefaultMessageTemplate");
            }
        }

        /// <summary>
        ///   SameNullOrNotNullValidatorAllNotNullDefaultMessageTemplate
        /// </summary>
        public static string SameNullOrNotNullValidatorAllNotNullDefaultMessageTemplate
        {
            get
            {
                // Ten keys are read in this part, across the AllNotNull, AllNull, Mutex and
                // NullOrNotNull families and their Former variants, and each is a separate
                // resource entry.
                return ResourceBundleManager.GetString(Prefix + "SameNullOrNotNullValidatorAllNotNullDefaultMessageTemplate");
            }
        }

        /// <summary>
        ///   SameNullOrNotNullValidatorAllNotNullFormerNotNullDefaultMessageTemplate
        /// </summary>
        public static string SameNullOrNotNullValidatorAllNotNullFormerNotNullDefaultMessageTemplate
        {
            get
            {
                return ResourceBundleManager.GetString(Prefix + "SameNullOrNotNullValidatorAllNotNullFormerNotNullDefaultMessageTemplate");
            }
        }

        /// <summary>
        ///   SameNullOrNotNullValidatorAllNullDefaultMessageTemplate
        /// </summary>
        public static string SameNullOrNotNullValidatorAllNullDefaultMessageTemplate
        {
            get
            {
                return ResourceBundleManager.GetString(Prefix + "SameNullOrNotNullValidatorAllNullDefaultMessageTemplate");
            }
        }

        /// <summary>
        ///   SameNullOrNotNullValidatorAllNullFormerNullDefaultMessageTemplate
        /// </summary>
        public static string SameNullOrNotNullValidatorAllNullFormerNullDefaultMessageTemplate
        {
            get
            {
                return ResourceBundleManager.GetString(Prefix + "SameNullOrNotNullValidatorAllNullFormerNullDefaultMessageTemplate");
            }
        }

        /// <summary>
        ///   SameNullOrNotNullValidatorMutexDefaultMessageTemplate
        /// </summary>
        public static string SameNullOrNotNullValidatorMutexDefaultMessageTemplate
        {
            get
            {
                return ResourceBundleManager.GetString(Prefix + "SameNullOrNotNullValidatorMutexDefaultMessageTemplate");
            }
        }

        /// <summary>
        ///   SameNullOrNotNullValidatorMutexFormerNullDefaultMessageTemplate
        /// </summary>
        public static string SameNullOrNotNullValidatorMutexFormerNullDefaultMessageTemplate
        {
            get
            {
                return ResourceBundleManager.GetString(Prefix + "SameNullOrNotNullValidatorMutexFormerNullDefaultMessageTemplate");
            }
        }

        /// <summary>
        ///   SameNullOrNotNullValidatorMutexFormerNotNullDefaultMessageTemplate
        /// </summary>
        public static string SameNullOrNotNullValidatorMutexFormerNotNullDefaultMessageTemplate
        {
            get
            {
                return ResourceBundleManager.GetString(Prefix + "SameNullOrNotNullValidatorMutexFormerNotNullDefaultMessageTemplate");
            }
        }

        /// <summary>
        ///   SameNullOrNotNullValidatorNullOrNotNullDefaultMessageTemplate
        /// </summary>
        public static string SameNullOrNotNullValidatorNullOrNotNullDefaultMessageTemplate
        {
            get
            {
                return
                    ResourceBundleManager.GetString(Prefix + "SameNullOrNotNullValidatorNullOrNotNullDefaultMessageTemplate");
            }
        }

        /// <summary>
        ///   SameNullOrNotNullValidatorNullOrNotNullFormerNullDefaultMessageTemplate
        /// </summary>
        public static string SameNullOrNotNullValidatorNullOrNotNullFormerNullDefaultMessageTemplate
        {
            get
            {
                return
                    ResourceBundleManager.GetString(Prefix + "SameNullOrNotNullValidatorNullOrNotNullFormerNullDefaultMessageTemplate");
            }
        }

        /// <summary>
        ///   SameNullOrNotNullValidatorNullOrNotNullFormerNotNullDefaultMessageTemplate
        /// </summary>
        public static string SameNullOrNotNullValidatorNullOrNotNullFormerNotNullDefaultMessageTemplate
        {
            get
            {
                return
                    ResourceBundleManager.GetString(Prefix + "SameNullOrNotNullValidatorNullOrNotNullFormerNotNullDefaultMessageTemplate");
            }
        }

        /// <summary>
        /// ProcessListInputUnitRepeatDefaultMessageTemplate
        /// </summary>
        public static string ProcessListInputUnitRepeatDefaultMessageTemplate
        {
            get
            {
                return
                    ResourceBundleManager.GetString(Prefix + "ProcessListInputUnitRepeatDefaultMessageTemplate");
            }
        }

        /// <summary>
        /// ProcessListOutputUnitRepeatDefaultMessageTemplate
        /// </summary>
        public static string ProcessListOutputUnitRepeatDefaultMessageTemplate
        {
            get
            {
                return
                    ResourceBundleManager.GetString(Prefix + "ProcessListOutputUnitRepeatDefaultMessageTemplate");
            }
        }

        /// <summary>
        /// 规则的条件表达式的错误提示
        /// </summary>
        public static string ProcessRuleAdvanceConditionErrorMessages
        {
            get
            {
                // The key ends in ErrorMessages rather than following the DefaultMessageTemplate
                // pattern of the other keys.
                return
                    ResourceBundleManager.GetString(Prefix + "ProcessRuleAdvanceConditionErrorMessages");
            }
        }
    }
}
