using System;
using System.Runtime.Serialization;
using System.Globalization;

namespace VALRELIO.Workflow.Common.Context
{
    /// <summary>
    /// WorkflowSessionContext
    /// </summary>
    [Serializable]
    public class SessionContext : ContextImpl
    {
        internal const string KEY_CLIENT_CULTURE = "ClientCulture";
        internal const string KEY_USERID = "UserID";

        public SessionContext()
        {
        }

        /// <summary>
        /// Same rules as in ManagedContext. Get throws on a stored null, and a non-long value fails
        /// the cast.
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
            // Add throws if UserID is already set. A null value throws on .Value.
            set { Add(KEY_USERID, value.Value); }
        }

        public CultureInfo ClientCulture
        {
            get
            {
                // Get throws when no culture was ever stored. Only a stored empty string returns
                // null.
                string clientCulture = (string)Get(KEY_CLIENT_CULTURE);
                if (string.IsNullOrEmpty(clientCulture)) return null;
                return CultureInfo.GetCultureInfo(clientCulture);
            }
            set
            {
                if (value != null)
                {
                    Add(KEY_CLIENT_CULTURE, value.Name);
                }
            }
        }

        private SessionContext(SessionContext ctx)
            : base(ctx)
        {
        }

        /// <summary>
        /// Safe cast, because InternalClone returns a SessionContext.
        /// </summary>
        public new SessionContext Clone()
        {
            return (SessionContext)base.Clone();
        }

        protected override ContextImpl InternalClone()
        {
            return new SessionContext(this);
        }


        protected SessionContext(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

}
