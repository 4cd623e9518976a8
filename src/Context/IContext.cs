/*
 * Declares a keyed store of workflow data with typed readers that take defaults, removal and
 * counts. It also links a Parent context and an Owner object. Every reader has an includeParent
 * flag that defaults to false, so only local entries are consulted unless a caller opts in.
 */
using System.Collections.Generic;

namespace VALRELIO.Workflow.Common.Context
{
    public interface IContext : System.ICloneable
    {
        object TryGet(string key, bool includeParent = false);
        object Get(string key, bool includeParent = false);


        T TryGetT<T>(string key, bool includeParent = false);
        T GetT<T>(string key, bool includeParent = false);

        /// <summary>
        /// The built-in defaults are false for GetBool, an empty string for GetString and 0 for
        /// GetInt.
        /// </summary>
        bool GetBool(string key, bool defaultValue = false, bool includeParent = false);

        string GetString(string key, string defaultValue = "", bool includeParent = false);

        int GetInt(string key, int defaultValue = 0, bool includeParent = false);

        /// <summary>
        /// Set and Add share a signature, and the interface does not say how either treats a key
        /// that is already present.
        /// </summary>
        void Set(string key, object value);
        void Add(string key, object value);
        
        object Remove(string key);

        bool Contains(string key);
        
        int Count { get; }

        bool IsEmpty { get; }
        /// <summary>
        /// 获取数据(拷贝方式)
        /// </summary>
        /// <param name="data"></param>
        /// <param name="includeParent">是否包含父级Context数据</param>
        void GetData(Dictionary<string, object> data, bool includeParent = false);

        /// <summary>
        /// 父级数据，查找时如果不存在则查找父级的数据
        /// </summary>
        IContext Parent { get; set; }

        /// <summary>
        /// 属主，业务对象
        /// </summary>
        object Owner { get; set; }

        /// <summary>
        /// Data hands out a dictionary directly, while GetData fills a caller-supplied dictionary.
        /// </summary>
        Dictionary<string, object> Data { get; }
    }
}
