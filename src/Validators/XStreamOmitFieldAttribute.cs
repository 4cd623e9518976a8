/*
 * A marker attribute with no data. It applies to fields only, at most once per field, and is not
 * inherited.
 */
#region

using System;

#endregion

namespace VALRELIO.Workflow.Common.Validators
{
    /// <summary>
    ///   当前字段不会被XML引擎引用
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public class XStreamOmitFieldAttribute : Attribute
    {
        public XStreamOmitFieldAttribute()
        {
        }
    }
}
