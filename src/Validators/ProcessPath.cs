/*
 * Holds the separator and marker strings for process property paths. It joins paths with '/' in
 * the way file paths are combined, and a path starting with '/' counts as rooted.
 */
#region


#endregion

namespace VALRELIO.Workflow.Common.Validators
{
    public class ProcessPath
    {
        /// <summary>
        /// 处理属性的path的分隔符号
        /// </summary>
        public static readonly char ProcessPathSeparatorChar = '/';

        /// <summary>
        /// 处理属性的path的分隔符号
        /// </summary>
        public static readonly string ProcessPathSeparator = "/";

        /// <summary>
        /// None节点
        /// </summary>
        public static readonly string ProcessPathNull = "|";
        
        /// <summary>
        /// 资源管理器里的值的默认前缀
        /// </summary>
        public static readonly string ProcessKeyPrefix = "VALRELIO.Workflow.Key";

        public static string Combine(string path1, string path2)
        {
            // A null on either side gives an empty string rather than an exception.
            if (path1 == null || path2 == null)
                return "";
            if (path2.Length == 0)
                return path1;
            if (path1.Length == 0)
                return path2;
            // A rooted second path replaces the first: Combine("a/b", "/c") gives "/c".
            if (IsPathRooted(path2))
                return path2;
            // A separator is added only when path1 has no trailing one: "a" and "b" give "a/b",
            // and "a/" and "b" also give "a/b".
            char ch = path1[path1.Length - 1];
            if (ch != ProcessPathSeparatorChar)
                return path1 + ProcessPathSeparatorChar + path2;
            else
                return path1 + path2;
        }

        /// <summary>
        /// 判断是否包含path的分隔符号
        /// </summary>
        /// <param name="path"> </param>
        /// <returns> </returns>
        public static bool IsPathRooted(string path)
        {
            // Null and empty paths count as not rooted.
            if (path != null)
            {
                int length = path.Length;
                if (length >= 1 && path[0] == ProcessPathSeparatorChar)
                    return true;
            }
            return false;
        }
    }
}
