/*
 * Stores named attribute values in a dictionary and tracks, per key, the value it had before its
 * first change since the log was last cleared. Typed getters and setters convert to and from the
 * stored objects: booleans as 1 or 0, time spans as text, and complex attributes as one string of
 * id=value pairs joined by semicolons. Changed is true while the change log has entries or the
 * object is new, and Reset clears both. CopyAttributeTo, Merge and CloneTo move attributes between
 * instances with different rules for overwriting, private keys and the change log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALRELIO.Runtime.Serialization.Label;

namespace VALRELIO.Workflow.Common
{
    [Serializable]
    public abstract class AttributeObject
    {
        /// <summary>
        /// Maps a key to its value before the first change; for a key that was added while absent,
        /// it holds the added value.
        /// </summary>
        private Dictionary<string, object> _changedAttributes = new Dictionary<string, object>();
        private Dictionary<string, object> _attributes = new Dictionary<string, object>();
        /// <summary>
        /// A new object counts as changed even while its change log is empty.
        /// </summary>
        private bool _new = true;
        private bool _changeLog = true;

        /// <summary>
        /// Created once by the static constructor, holding only F_ID, and shared by all instances
        /// that use the default private list.
        /// </summary>
        private static List<string> _privateAttributes;

        /// <summary>
        /// The ID counter is global and static. It is incremented atomically, so concurrent calls
        /// get distinct values.
        /// </summary>
        public static int ID = 0;

        static AttributeObject()
        {
            GetPrivateAttributes();
        }

        public static string GetID()
        {
            // Interlocked.Increment returns the new value, so the first call gives "1", the next
            // "2".
            return System.Threading.Interlocked.Increment(ref ID).ToString();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        protected virtual void DoInit()
        {
        }

        /// <summary>
        /// DoInit is a virtual call from the base constructor, so an override runs before the
        /// derived constructor body; passing false skips it.
        /// </summary>
        public AttributeObject(bool init = true)
        {
            if (init)
            {
                this.DoInit();
            }
        }

        public static List<string> GetPrivateAttributes()
        {
            // The static constructor calls this first, so the list already exists before any
            // instance is made.
            if (_privateAttributes == null)
            {
                _privateAttributes = new List<string>();
                _privateAttributes.Add("F_ID");
            }

            // Callers get the shared list itself, so adding to it changes the private keys for
            // every instance that uses the default.
            return _privateAttributes;
        }

        public bool ContainsKey(string key)
        {
            return this._attributes.ContainsKey(key);
        }

        public object GetChangedAttributeObject(string key)
        {
            // Gives the value logged before the first change, or null when the key has no change
            // entry; GetOldStringAttribute builds on this.
            object value = null;
            if (this._changedAttributes.TryGetValue(key, out value))
            {
                return value;
            }
            else
            {
                return null;
            }
        }

        public object GetAttributeObject(string key)
        {
            // A missing key gives null, which every typed getter treats as absent.
            object value = null;
            if (this._attributes.TryGetValue(key, out value))
            {
                return value;
            }
            else
            {
                return null;
            }
        }

        public void SetAttributeObject(string key, object value)
        {
            // Trace: the key holds 5. Setting 6 stores 6 and logs 5; setting 7 later stores 7 but
            // the log keeps 5; setting null removes the key. Setting an equal value returns before
            // anything is logged.
            if (this._attributes.ContainsKey(key))
            {
                object oldValue = this._attributes[key];
                if (oldValue.Equals(value))
                {
                    return;
                }
                else
                {
                    if (value != null)
                    {
                        this._attributes[key] = value;
                    }
                    else
                    {
                        this._attributes.Remove(key);
                    }
                }
                if (!this._changedAttributes.ContainsKey(key) && _changeLog)
                {
                    this._changedAttributes.Add(key, oldValue);
                }
            }
            else if(value != null)
            {
                // A null for an absent key changes nothing.
                this._attributes.Add(key, value);
                if (!this._changedAttributes.ContainsKey(key) && _changeLog)
                {
                    // For a newly added key the change log holds the new value, not an old one,
                    // and, as for updates, nothing is logged when ChangeLog is off. A later read
                    // of the "old" value therefore returns the value that was added.
                    this._changedAttributes.Add(key, value);
                }
            }
        }

        public string GetStringAttribute(string key, string defaultValue = null)
        {
            object obj = this.GetAttributeObject(key);
            if (obj == null)
            {
                return defaultValue;
            }
            return obj.ToString();
        }

        public string GetOldStringAttribute(string key, string defaultValue = null)
        {
            object obj = this.GetChangedAttributeObject(key);
            if (obj == null)
            {
                return defaultValue;
            }

            return obj.ToString();
        }

        public void SetStringAttribute(string key, string value)
        {
            this.SetAttributeObject(key, value);
        }

        public void SetStringAttribute2(string key, string value, int size = 250)
        {
            // Null or empty is passed on as given, where null removes the key. A longer value is
            // cut to its first size characters, e.g. 300 characters with the default 250 keep the
            // first 250.
            if (string.IsNullOrEmpty(value))
            {
                this.SetStringAttribute(key, value);
                return;
            }
            if (value.Length > size)
            {
                this.SetStringAttribute(key, value.Substring(0, size));
                return;
            }
            this.SetStringAttribute(key, value);
        }

        public void SetStringAttribute3(string key, string value, int size = 120)
        {
            // Same truncation as SetStringAttribute2, with a default limit of 120 characters.
            this.SetStringAttribute2(key, value, size);
        }

        public string GetStringComplexAttribute(string key, string id, string defaultValue = null)
        {
            string svalue = this.GetStringAttribute(key);
            if (string.IsNullOrEmpty(svalue))
            {
                return defaultValue;
            }

            // For "a=1;b=2" and id "b" this returns "2"; the first matching id wins, and a
            // matching entry must contain '=' so that a second part exists.
            foreach (string s in svalue.Split(';'))
            {
                string[] ss = s.Split('=');
                if (ss[0] == id)
                {
                    return ss[1];
                }
            }
            return defaultValue;
        }

        public void SetStringComplexAttribute(string key, string id, string value, string defaultValue = "")
        {
            // Rebuilds the pair string. For "a=1;b=2", id "b" and value "3" give "a=1;b=3"; an
            // empty value or one equal to defaultValue drops the pair, giving "a=1"; a new id "c"
            // with "3" gives "a=1;b=2;c=3". With no current string, an empty or default value
            // leaves the attribute untouched.
            string svalue = this.GetStringAttribute(key);
            if (string.IsNullOrEmpty(svalue))
            {
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

                if(value.Equals(defaultValue))
                {
                    return;
                }
                
                svalue = string.Format("{0}={1}", id, value);
            }
            else
            {
                bool found = false;
                string[] attrs = svalue.Split(';');
                svalue = "";
                foreach (string attr in attrs)
                {
                    string[] temp = attr.Split('=');
                    if (temp[0] == id)
                    {
                        found = true;
                        if (!string.IsNullOrEmpty(value) && !value.Equals(defaultValue))
                        {
                            svalue = svalue + (svalue == "" ? "" : ";") + string.Format("{0}={1}", temp[0], value);
                        }
                    }
                    else
                    {
                        // Every kept entry must contain '=', since its second part is read back to
                        // rebuild the pair.
                        svalue = svalue + (svalue == "" ? "" : ";") + string.Format("{0}={1}", temp[0], temp[1]);
                    }
                }
                if (!found && !string.IsNullOrEmpty(value) && !value.Equals(defaultValue))
                {
                    svalue = svalue + ";" + string.Format("{0}={1}", id, value);
                }
            }
            // If every pair was dropped, this stores the empty string rather than null, so the key
            // stays present.
            this.SetStringAttribute(key, svalue);
        }

        public DateTime GetDateTimeAttribute(string key)
        {
            object value = this.GetAttributeObject(key);
            // MinValue stands for absent, matching SetDateTimeAttribute, which removes the key
            // when given MinValue.
            if(value == null)
            {
                return DateTime.MinValue;
            }
            return (DateTime)value;
        }

        public void SetDateTimeAttribute(string key, DateTime value)
        {
            if (value == DateTime.MinValue)
            {
                this.SetAttributeObject(key, null);
                return;
            }

            this.SetAttributeObject(key, value);
        }

        public TimeSpan GetTimeSpanAttribute(string key)
        {
            string value = this.GetStringAttribute(key);
            if (value == null)
            {
                return TimeSpan.Zero;
            }
            // The text comes from TimeSpan.ToString, e.g. one hour thirty minutes is stored as
            // "01:30:00", which Parse reads back.
            return TimeSpan.Parse(value);
        }

        public void SetTimeSpanAttribute(string key, TimeSpan value)
        {
            // MinValue removes the key, so a later read returns Zero, not MinValue.
            if (value == TimeSpan.MinValue)
            {
                this.SetAttributeObject(key, null);
                return;
            }

            this.SetAttributeObject(key, value.ToString());
        }

        public int GetIntAttribute(string key, int defaultValue = 0)
        {
            object value = this.GetAttributeObject(key);
            if (value == null)
            {
                return defaultValue;
            }

            // Other types are converted through their text, e.g. a stored string "42" gives 42;
            // text that is not an integer makes int.Parse throw.
            if (!(value is int))
            {
                return int.Parse(value.ToString());
            }

            return (int)value;
        }

        public void SetIntAttribute(string key, int value, int defaultValue = 0)
        {
            // Every value, zero included, is stored, so a key set to 0 stays present.
            this.SetAttributeObject(key, value);
        }

        public int GetIntComplexAttribute(string key, string id, int defaultValue = 0)
        {
            string svalue = this.GetStringComplexAttribute(key, id);
            if (string.IsNullOrEmpty(svalue))
            {
                return defaultValue;
            }

            // A pair value that is not integer text makes int.Parse throw.
            return int.Parse(svalue);
        }

        public void SetIntComplexAttribute(string key, string id, int value, int defaultValue = 0)
        {
            // Stored as text; a value equal to defaultValue drops the pair, so the getter's
            // default fills in.
            this.SetStringComplexAttribute(key, id, value.ToString(), defaultValue.ToString());
        }

        public bool GetBoolAttribute(string key, bool defaultValue = false)
        {
            object value = this.GetAttributeObject(key);
            if (value == null)
            {
                return defaultValue;
            }

            // SetBoolAttribute stores 1 or 0; any other stored value must be integer text, so "1"
            // gives true, while "true" makes int.Parse throw.
            if (!(value is int))
            {
                return (int.Parse(value.ToString()) != 0);
            }

            return ((int)value != 0);
        }

        public void SetBoolAttribute(string key, bool value)
        {
            this.SetAttributeObject(key, (value ? 1 : 0));
        }

        public bool GetBoolComplexAttribute(string key, string id, bool defaultValue = false)
        {
            string svalue = this.GetStringComplexAttribute(key, id);
            if (string.IsNullOrEmpty(svalue))
            {
                return defaultValue;
            }

            // Only "true", in any letter case, counts as true; any other non-empty text gives
            // false, not defaultValue.
            if (svalue.ToLower().Equals("true"))
            {
                return true;
            }

            return false;
        }

        public void SetBoolComplexAttribute(string key, string id, bool value, bool defaultValue = false)
        {
            // Written as lower-case "true" or "false"; a value equal to defaultValue drops the
            // pair.
            this.SetStringComplexAttribute(key, id, value.ToString().ToLower(), defaultValue.ToString().ToLower());
        }

        public void CopyAttributeTo(AttributeObject to, bool withoutPrivate = true, bool includeID = false)
        {
            // The list comes from the overridable DoGetPrivateAttributes, so a subclass can widen
            // what is skipped.
            List<string> privates = this.PrivateAttributes;
            foreach (KeyValuePair<string, object> pair in this._attributes)
            {
                // F_ID and F_PREV_ID are skipped unless includeID is set. When it is set, they are
                // written here and, unless private, again below, where the equal value makes
                // SetAttributeObject return early.
                if (pair.Key.Equals("F_ID") || pair.Key.Equals("F_PREV_ID"))
                {
                    if (!includeID)
                    {
                        continue;
                    }
                    else
                    {
                        to.SetAttributeObject(pair.Key, pair.Value);
                    }
                }

                // Writes go through the target's SetAttributeObject, so they enter its change log
                // when its ChangeLog is on.
                if (withoutPrivate)
                {
                    if (!privates.Contains(pair.Key))
                    {
                        to.SetAttributeObject(pair.Key, pair.Value);
                    }
                }
                else
                {
                    to.SetAttributeObject(pair.Key, pair.Value);
                }
            }
        }

        public void ClearAttribute(string key)
        {
            // Removing the log entry as well means the key no longer counts toward Changed.
            if (this._attributes.ContainsKey(key))
            {
                this._attributes.Remove(key);
            }
            if (this._changedAttributes.ContainsKey(key))
            {
                this._changedAttributes.Remove(key);
            }
        }

        public void ClearPrivtateAttributes()
        {
            List<string> privates = this.PrivateAttributes;
            for (int i = 0; i < privates.Count; i++)
            {
                this.ClearAttribute(privates[i]);
            }
        }

        protected virtual List<string> DoGetPrivateAttributes()
        {
            return GetPrivateAttributes();
        }

        [SerializerIgnore]
        public List<string> PrivateAttributes
        {
            get { return this.DoGetPrivateAttributes(); }
        }

        [SerializerIgnore]
        public Dictionary<string, object> Attributes
        {
            // The live dictionaries are returned, so edits made through them bypass the change
            // log.
            get { return this._attributes; }
        }

        [SerializerIgnore]
        public Dictionary<string, object> ChangedAttributes
        {
            get { return this._changedAttributes; }
        }

        [SerializerIgnore]
        public bool IsNew
        {
            get { return this._new; }
            set { this._new = value; }
        }

        [SerializerIgnore]
        public bool ChangeLog
        {
            get { return this._changeLog; }
            set { this._changeLog = value; }
        }

        protected virtual bool DoGetChanged()
        {
            return (this._changedAttributes.Count != 0 || this._new);
        }

        public bool Changed
        {
            get
            {
                return this.DoGetChanged();
            }
            set
            {
                // Setting true is ignored; false only clears the change log and leaves IsNew as it
                // is.
                if (value)
                {
                    return;
                }
                this._changedAttributes.Clear();
            }
        }

        /// <summary>
        /// This copies from this object into obj and fills only the keys obj lacks. Changed entries
        /// are added only for keys obj did not have before the merge, and an existing change entry
        /// in obj for such a key is kept, as the first old value.
        /// </summary>
        public void Merge(AttributeObject obj)
        {
            foreach (KeyValuePair<string, object> e in this._changedAttributes)
            {
                if (!obj._attributes.ContainsKey(e.Key) && !obj._changedAttributes.ContainsKey(e.Key))
                {
                    obj._changedAttributes.Add(e.Key, e.Value);
                }
            }

            // Values already in obj are never overwritten, and obj's IsNew stays as it was.
            foreach (KeyValuePair<string, object> e in this._attributes)
            {
                if (!obj._attributes.ContainsKey(e.Key))
                {
                    obj._attributes.Add(e.Key, e.Value);
                }
            }
        }

        public void CloneTo(AttributeObject obj, params string[] withouts)
        {
            // Unlike Merge, this overwrites obj's values and change entries for every key not
            // listed in withouts and copies IsNew. Keys that only obj has stay in place.
            foreach (KeyValuePair<string, object> e in this._attributes)
            {
                if (!withouts.Contains(e.Key))
                {
                    if (obj._attributes.ContainsKey(e.Key))
                    {
                        obj._attributes[e.Key] = e.Value;
                    }
                    else
                    {
                        obj._attributes.Add(e.Key, e.Value);
                    }
                }
            }

            foreach (KeyValuePair<string, object> e in this._changedAttributes)
            {
                if (!withouts.Contains(e.Key))
                {
                    if (obj._changedAttributes.ContainsKey(e.Key))
                    {
                        obj._changedAttributes[e.Key] = e.Value;
                    }
                    else
                    {
                        obj._changedAttributes.Add(e.Key, e.Value);
                    }
                }
            }

            obj._new = this._new;
        }

        public virtual void Reset()
        {
            // After Reset, Changed reads false until an attribute changes.
            this.IsNew = false;
            this.Changed = false;
        }
    }
}
