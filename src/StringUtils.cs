/*
 * Splits path-like strings at the last occurrence of a separator character to get a directory, a
 * file name, a name without its extension or a suffix. Every helper goes through SplitString2. Its
 * fallback when the separator is absent decides the result: SplitString puts the whole value in
 * both outputs, SplitString2 defaults to an empty string, and GetFileSuffix2 uses null.
 * GetFileDir3 walks up a path until it reaches a segment ending in one of the given suffixes.
 */
#region

using System.Linq;

#endregion

namespace VALRELIO.Workflow.Common
{
    /// <summary>
    ///   工作流引擎里的系列字符串的处理，比如文件名、路径和后缀。
    /// </summary>
    public class StringUtils
    {
        /// <summary>
        /// 获取分割两段右边的，如果value不包含split，返回 defaultValue
        /// </summary>
        /// <param name="value"> </param>
        /// <param name="first"> </param>
        /// <param name="second"> </param>
        /// <param name="defaultValue"> </param>
        /// <param name="split"> </param>
        public static void SplitString2(string value, out string first, out string second, string defaultValue="",  char split = '/')
        {
            // Only the last separator counts: "a/b/c" gives first "a/b" and second "c", and "a/"
            // gives "a" and "". A null value throws NullReferenceException.
            if (value.LastIndexOf(split) >= 0)
            {
                second = value.Substring(value.LastIndexOf(split) + 1);
                first = value.Remove(value.LastIndexOf(split));
            }
            else
            {
                first = defaultValue;
                second = defaultValue;
            }
        }

        /// <summary>
        ///   获取分割两段右边的，如果value不包含split，则first为空,second为value
        /// </summary>
        /// <param name="value"> </param>
        /// <param name="first"> </param>
        /// <param name="second"> </param>
        /// <param name="split"> </param>
        public static void SplitString(string value, out string first, out string second, char split = '/')
        {
            // Because value is passed as the default, a value without split comes back in both
            // outputs: "readme" gives "readme" and "readme".
            SplitString2(value, out first, out second, value, split);
        }

        /// <summary>
        ///  返回以'.'分割的最右边一段
        /// </summary>
        /// <param name="name"> </param>
        /// <returns> </returns>
        public static string GetNameOnly(string name)
        {
            string first;
            string second;
            // Example: "a.b.c" gives "c". A name with no dot comes back whole.
            SplitString(name, out first, out second, '.');
            return second;
        }

        /// <summary>
        ///   返回key的分割的右边，如：a/b/c,返回c
        /// </summary>
        /// <param name="value"> </param>
        /// <param name="split"> </param>
        /// <returns> </returns>
        public static string GetFileName(string value, char split = '/')
        {
            string first;
            string second;
            SplitString(value, out first, out second, split);
            return second;
        }

        /// <summary>
        ///  返回去掉最后一个后缀的文件名
        /// </summary>
        /// <param name="value"> </param>
        /// <returns> </returns>
        public static string GetFileNameOnly(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            // Example: "dir/app.config.xml" gives the name "app.config.xml" and then "app.config".
            // With no dot, the SplitString fallback returns the file name whole.
            string name = GetFileName(value);
            string first;
            string second;
            SplitString(name, out first, out second, '.');
            return first;
        }

        /// <summary>
        ///  返回文件的最后一个后缀
        /// </summary>
        /// <param name="value"> </param>
        /// <returns> </returns>
        public static string GetFileSuffix(string value)
        {
            string first;
            string second;
            // The whole value is searched, not just the file name: "a.b/c" gives "b/c", and "abc"
            // gives "abc" itself.
            SplitString(value, out first, out second, '.');
            return second;
        }

        public static string GetFileSuffix2(string value)
        {
            string first;
            string second;
            // Gives null instead of the whole value when there is no '.'.
            SplitString2(value, out first, out second, null, '.');
            return second;
        }

        /// <summary>
        ///   返回最后一个'/'之前的路径
        /// </summary>
        /// <param name="value"> </param>
        /// <returns> </returns>
        public static string GetFilePath(string value)
        {
            string first;
            string second;
            // Same result as GetFileDir: with no '/', the whole value comes back, so "file.txt"
            // gives "file.txt".
            SplitString(value, out first, out second);
            return first;
        }

        public static string GetFileDir(string value)
        {
            string first;
            string second;
            SplitString(value, out first, out second);
            return first;
        }

        public static string GetFileDir2(string value)
        {
            string first;
            string second;
            // Uses the empty default, so a value with no '/' gives "". That empty result is what
            // ends GetFileDir3's loop.
            SplitString2(value, out first, out second);
            return first;
        }

        public static string GetFileDir3(string value, params string[] suffix)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            string dir = value;
            string fileSuffix = GetFileSuffix(dir);
            // Example with suffix "zip" and "x/a.zip/b/c.txt": "txt" does not match, so dir
            // becomes "x/a.zip/b". Its suffix is "zip/b", because the last '.' lies before the
            // '/', so dir becomes "x/a.zip", whose suffix "zip" matches and is returned. The match
            // is case-sensitive.
            while (!string.IsNullOrEmpty(fileSuffix))
            {
                if (suffix.Contains(fileSuffix))
                    return dir;
                dir = GetFileDir2(dir);
                fileSuffix = GetFileSuffix(dir);
            }
            // No segment matched, and the path was used up: the input comes back unchanged.
            return value;
        }
    }
}
