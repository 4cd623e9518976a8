/*
 * Tests the path helpers of StringUtils and ProcessPath.Combine on strings separated by "/".
 */
using VALRELIO.Workflow.Common.Validators;
using Xunit;

namespace VALRELIO.Workflow.Common.Tests
{
    public class StringUtilsTests
    {
        /// <summary>
        /// The last dot splits the suffix, so "c.tar.gz" gives "c.tar" and "gz". With no separator
        /// or dot, most helpers return the whole value, but GetFileSuffix2 gives null and
        /// GetFileDir2 gives "".
        /// </summary>
        [Theory]
        [InlineData("a/b/c.tar.gz", "c.tar.gz", "a/b", "c.tar", "gz", "gz", "a/b")]
        [InlineData("readme", "readme", "readme", "readme", "readme", null, "")]
        public void FileNamePathAndSuffixWithAndWithoutTheSeparators(string value, string fileName, string filePath, string nameOnly, string suffix, string suffix2, string dir2)
        {
            Assert.Equal(fileName, StringUtils.GetFileName(value));
            Assert.Equal(filePath, StringUtils.GetFilePath(value));
            Assert.Equal(filePath, StringUtils.GetFileDir(value));
            Assert.Equal(nameOnly, StringUtils.GetFileNameOnly(value));
            Assert.Equal(suffix, StringUtils.GetFileSuffix(value));
            Assert.Equal(suffix2, StringUtils.GetFileSuffix2(value));
            Assert.Equal(dir2, StringUtils.GetFileDir2(value));
            Assert.Equal(suffix, StringUtils.GetNameOnly(value));
        }

        /// <summary>
        /// "p/a.proc/x/b.txt" gives the nearest folder with a listed suffix, "p/a.proc". When no
        /// folder has one, or the file itself ends in the suffix, the whole value comes back.
        /// </summary>
        [Theory]
        [InlineData("p/a.proc/x/b.txt", "p/a.proc")]
        [InlineData("p/a.doc/x/b.txt", "p/a.doc/x/b.txt")]
        [InlineData("p/a.proc/x/b.proc", "p/a.proc/x/b.proc")]
        public void GetFileDir3FindsTheNearestFolderWithTheSuffix(string value, string dir)
        {
            Assert.Equal(dir, StringUtils.GetFileDir3(value, "proc", "flow"));
        }

        /// <summary>
        /// One separator joins the parts and a trailing "/" is not doubled. A rooted second part
        /// ("/b") replaces the first, an empty part leaves the other, and a null first part gives
        /// "".
        /// </summary>
        [Theory]
        [InlineData("a", "b", "a/b")]
        [InlineData("a/", "b", "a/b")]
        [InlineData("a", "/b", "/b")]
        [InlineData("", "b", "b")]
        [InlineData("a", "", "a")]
        [InlineData(null, "b", "")]
        public void CombineJoinsWithOneSeparatorAndKeepsARootedPart(string path1, string path2, string combined)
        {
            Assert.Equal(combined, ProcessPath.Combine(path1, path2));
        }
    }
}
