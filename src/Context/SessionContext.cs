/*
 * A session-scoped key/value context. It stores a user id as a boxed long under "UserID" and a
 * client culture as its culture name under "ClientCulture", and turns them back into long? and
 * CultureInfo on read.
 */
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
        /// Same rules as in ManagedContext. A non-long value fails the cast.
        /// </summary>
        public long? UserID
        {
            get
            {
                if (Contains(KEY_USERID))
                {
                    // Get throws when the key is present but holds null, because TryGet treats a
                    // stored null as missing.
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
                // GetCultureInfo throws CultureNotFoundException for a name that is not a known
                // culture.
                return CultureInfo.GetCultureInfo(clientCulture);
            }
            set
            {
                // A null value is ignored and leaves any culture stored earlier in place. A
                // non-null value replaces it.
                if (value != null)
                {
                    Set(KEY_CLIENT_CULTURE, value.Name);
                }
            }
        }

        private SessionContext(SessionContext ctx)
            : base(ctx)
        {
        }

        public new SessionContext Clone()
        {
            // Hides the base Clone so that the derived type is returned. The cast holds because
            // InternalClone builds a SessionContext.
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
