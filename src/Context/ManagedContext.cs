using System;
using System.Runtime.Serialization;
using System.Globalization;

namespace VALRELIO.Workflow.Common.Context
{
    /// <summary>
    ///   托管的工作流运行上下文
    /// </summary>
    [Serializable]
    public class ManagedContext : WorkflowContext
    {
        internal const string KEY_CLIENT_CULTURE = "ClientCulture";
        internal const string KEY_USERID = "UserID";

        /// <summary>
        /// Reads through Get, so a stored null throws. A non-long value throws on the cast.
        /// </summary>
        public long? UserID
        {
            get
            {
                if (Contains(KEY_USERID))
                {
                    return (long)Get(KEY_USERID);
                }
                return null;
            }
            // Uses Add, so setting it a second time throws on the duplicate key, and setting null
            // throws when .Value is read.
            set { Add(KEY_USERID, value.Value); }
        }

        public CultureInfo ClientCulture
        {
            get
            {
                // Get throws when the key was never set, so the IsNullOrEmpty check below only
                // covers a stored empty string.
                string clientCulture = (string)Get(KEY_CLIENT_CULTURE);
                if (string.IsNullOrEmpty(clientCulture)) return null;
                return CultureInfo.GetCultureInfo(clientCulture);
            }
            // A null value is ignored and leaves any earlier culture in place. A second non-null
            // set throws on the duplicate key.
            set
            {
                if (value != null)
                {
                    Add(KEY_CLIENT_CULTURE, value.Name);
                }
            }
        }

        public ManagedContext()
        {
        }


        private ManagedContext(ManagedContext ctx)
            : base(ctx)
        {
        }

        /// <summary>
        /// The cast holds because InternalClone below returns a ManagedContext.
        /// </summary>
        public new ManagedContext Clone()
        {
            return (ManagedContext)base.Clone();
        }

        protected override ContextImpl InternalClone()
        {
            return new ManagedContext(this);
        }


        protected ManagedContext(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

}
