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
            // Setting null removes the user id.
            set { if (value == null) Remove(KEY_USERID); else Set(KEY_USERID, value.Value); }
        }

        public CultureInfo ClientCulture
        {
            get
            {
                // A culture that was never set, or a stored empty string, reads as null.
                string clientCulture = (string)TryGet(KEY_CLIENT_CULTURE);
                if (string.IsNullOrEmpty(clientCulture)) return null;
                return CultureInfo.GetCultureInfo(clientCulture);
            }
            // A null value is ignored and leaves any earlier culture in place. A second non-null
            // set replaces it.
            set
            {
                if (value != null)
                {
                    Set(KEY_CLIENT_CULTURE, value.Name);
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
