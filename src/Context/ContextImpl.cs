/*
 * Provides the key/value store shared by all context types: a string-keyed dictionary, a Parent
 * link that lets reads fall back through a chain of contexts, and an Owner slot. Every typed
 * getter goes through TryGet, which treats a stored null the same as a missing key. So the Get
 * variants throw, and GetBool, GetString and GetInt return their defaults, in both cases.
 * Subclasses supply InternalClone, which Clone calls. Only the dictionary is written during
 * serialization and read back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using VALRELIO.Runtime.Common;

namespace VALRELIO.Workflow.Common.Context
{
    [Serializable]
    public abstract class ContextImpl : IContext, ICloneable, ISerializable
    {
        /// <summary>
        ///   保存数据的hash对象
        /// </summary>
        private Dictionary<string, object> _data;
        /// <summary>
        /// Parent and Owner are neither copied by the copy constructor nor serialized, so a clone
        /// or a deserialized context starts with both set to null.
        /// </summary>
        private IContext _parent;
        private object _owner;

        /// <summary>
        /// Each subclass returns a new instance of its own type built through its copy constructor,
        /// so Clone keeps the runtime type.
        /// </summary>
        protected abstract ContextImpl InternalClone();

        /// <summary>
        ///   构造方法
        /// </summary>
        protected ContextImpl()
        {
            _data = new Dictionary<string, object>();
        }

        /// <summary>
        ///   克隆一个上下文参数
        /// </summary>
        /// <param name="ctx"> </param>
        protected ContextImpl(ContextImpl ctx)
        {
            // This is a shallow copy. The new dictionary holds the same value objects, so a change
            // made inside a stored object is seen by both contexts.
            _data = new Dictionary<string, object>(ctx._data);
        }

        public string[] GetDataNames()
        {
            return _data.Keys.ToArray();
        }

        public int Count
        {
            get { return _data.Count; }
        }

        public bool IsEmpty
        {
            get { return _data.Count == 0; }
        }

        /// <summary>
        /// An existing key is overwritten, and a new key is inserted through Add. A null value is
        /// stored either way, but it reads back as missing.
        /// </summary>
        public void Set(string key, object obj)
        {
            object oldData;
            if (_data.TryGetValue(key, out oldData))
            {
                _data[key] = obj;
                return;
            }
            Add(key, obj);
        }

        public T TryGetT<T>(string key, bool includeParent = false)
        {
            object obj = TryGet(key, includeParent);
            if (obj == null) return default(T);
            // The cast unboxes exactly, so an int stored under the key and read as long throws
            // InvalidCastException.
            return (T) obj;
        }

        public T GetT<T>(string key, bool includeParent = false)
        {
            object obj = Get(key, includeParent);
            if (obj == null) throw new VALRELIOCommonException(CommonErrorCode.NOT_FOUND_KEY_IN_CONTEXT, key);
            return (T) obj;
        }

        public object TryGet(string key, bool includeParent = false)
        {
            object obj;
            // A value in this context wins over any parent's value for the same key, even when
            // includeParent is true.
            if (_data.TryGetValue(key, out obj))
            {
                return obj;
            }
            if (Parent == null) return null;
            // Without includeParent, only this dictionary is searched. With it, the search
            // recurses up the whole chain until a value is found or a context has no Parent.
            if (includeParent)
                return Parent.TryGet(key, includeParent);
            return null;
        }

        public object Get(string key, bool includeParent = false)
        {
            object obj = TryGet(key, includeParent);
            if (obj == null) throw new VALRELIOCommonException(CommonErrorCode.NOT_FOUND_KEY_IN_CONTEXT, key);
            return obj;
        }

        public bool GetBool(string key, bool defaultValue = false, bool includeParent = false)
        {
            object obj = TryGet(key, includeParent);
            if (obj == null) return defaultValue;
            return (bool) obj;
        }

        public string GetString(string key, string defaultValue = "", bool includeParent = false)
        {
            object obj = TryGet(key, includeParent);
            if (obj == null) return defaultValue;
            return (string) obj;
        }

        public int GetInt(string key, int defaultValue = 0, bool includeParent = false)
        {
            object obj = TryGet(key, includeParent);
            if (obj == null) return defaultValue;
            return (int) obj;
        }

        public void Add(string key, object value)
        {
            // Unlike Set, this throws ArgumentException when the key already exists, and
            // ArgumentNullException for a null key.
            _data.Add(key, value);
        }

        /// <summary>
        ///   移除并返回原来的值
        /// </summary>
        /// <param name="key"> </param>
        /// <returns> </returns>
        public object Remove(string key)
        {
            if (IsEmpty) return null;
            object obj;
            // Null is returned both for a missing key and for a key whose stored value was null.
            if (_data.TryGetValue(key, out obj))
            {
                _data.Remove(key);
                return obj;
            }
            return null;
        }

        public bool Contains(string key)
        {
            return _data.ContainsKey(key);
        }

        public ContextImpl Clone()
        {
            //调用实际克隆方法
            return InternalClone();
        }

        /// <summary>
        ///   覆盖Clone到IContext或ICloneable的调用
        /// </summary>
        /// <returns> </returns>
        object ICloneable.Clone()
        {
            // The explicit ICloneable implementation forwards to the typed Clone, so both routes
            // reach InternalClone.
            return Clone();
        }

        public void GetData(Dictionary<string, object> data, bool includeParent = false)
        {
            foreach (var kv in _data)
            {
                // Keys already in the target are kept, so nearer contexts win: this context fills
                // the target first, and parents fill only the keys still missing. Unlike TryGet,
                // stored nulls are copied as well.
                if (data.ContainsKey(kv.Key)) continue;
                data.Add(kv.Key, kv.Value);
            }
            if (includeParent)
            {
                if (Parent == null) return;
                Parent.GetData(data, includeParent);
            }
        }

        public IContext Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        public object Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        public void MergeData(Dictionary<string, object> data)
        {
            foreach (var kv in data)
            {
                // Set is used rather than Add, so incoming values overwrite existing keys instead
                // of throwing.
                Set(kv.Key, kv.Value);
            }
        }

        #region ISerializable 成员

        protected ContextImpl(SerializationInfo info, StreamingContext ctx)
        {
            // Reads back the dictionary that GetObjectData stored under "Context".
            _data = (Dictionary<string, object>) info.GetValue("Context", typeof (Dictionary<string, object>));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext ctx)
        {
            info.AddValue("Context", _data);
        }

        #endregion

        /// <summary>
        /// This returns the live dictionary itself, so changes made through it skip Set and Add.
        /// </summary>
        public Dictionary<string, object> Data
        {
            get { return _data; }
        }
    }

    /// <summary>
    ///   基于Action使用的上下文，存储Action执行时刻的状态
    /// </summary>
    [Serializable]
    public class ActionContext : ContextImpl, IActionContext
    {
        private ActionContext(ActionContext ctx) : base(ctx)
        {
        }

        public ActionContext()
        {
        }

        protected ActionContext(SerializationInfo info, StreamingContext ctx)
            : base(info, ctx)
        {
        }

        protected override ContextImpl InternalClone()
        {
            return new ActionContext(this);
        }

        public bool Accept
        {
            // Reads as true when "accept" was never set or holds null. A non-bool value under that
            // key throws on read.
            get { return this.GetBool("accept", true); }
            set { this.Set("accept", value); }
        }
    }
}
