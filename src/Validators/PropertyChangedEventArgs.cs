/*
 * Event data for a property change that carries the property name and, optionally, the old and new
 * values.
 */
using System;

namespace VALRELIO.Workflow.Common.Validators
{
    /// <summary>
    /// 检验属性更改的事件类
    /// </summary>
    public class PropertyChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 旧值
        /// </summary>
        public object OldValue
        {
            get;
            set;
        }

        /// <summary>
        /// 新值
        /// </summary>
        public object NewValue
        {
            get;
            set;
        }

        /// <summary>
        /// 属性名称
        /// </summary>
        public String PropertyName { get; set; }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="propertyName"></param>
        public PropertyChangedEventArgs(string propertyName)
        {
            // With this constructor OldValue and NewValue stay null, so they look the same as a
            // change from null to null.
            PropertyName = propertyName;
        }

        public PropertyChangedEventArgs(string propertyName, object oldValue, object newValue)
        {
            PropertyName = propertyName;
            OldValue = oldValue;
            NewValue = newValue;
        }
    }
}
