/*
 * Checks that ZipFileArchive compresses a folder under a password and extracts it back, returns
 * iErrorInValidPassWord for a wrong password, and returns iErrorZipFileArchive for a file that is
 * not a zip archive.
 */
using System.IO;
using Xunit;
using ZipFileArchiver;

namespace Tests
{
    public class ZipFileArchiveTests
    {
        [Fact]
        public void CompressAndExtractWithPasswordGivesBackTheFiles()
        {
            string work = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string source = Path.Combine(work, "source");
            Directory.CreateDirectory(source);
            // The Japanese file name checks that a non-ASCII entry name survives the round trip,
            // since the file is read back under the same name.
            File.WriteAllText(Path.Combine(source, "工事.csv"), "a,b\n1,2\n");
            string zip = Path.Combine(work, "out.zip");

            Assert.Equal(0, new ZipFileArchive(source).ExecuteCompress(zip, "secret", ""));

            string target = Path.Combine(work, "target");
            Directory.CreateDirectory(target);
            var archive = new ZipFileArchive(target);
            // The wrong password must give its error code, and the same instance must then still
            // extract with the right one.
            Assert.Equal(ZipFileArchive.iErrorInValidPassWord, archive.ExecuteExtrace(zip, target, "wrong", ""));
            Assert.Equal(0, archive.ExecuteExtrace(zip, target, "secret", ""));
            Assert.Equal("a,b\n1,2\n", File.ReadAllText(Path.Combine(target, "工事.csv")));
        }

        [Fact]
        public void ExtractOfAFileThatIsNoZipGivesTheErrorCode()
        {
            string work = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(work);
            string zip = Path.Combine(work, "in.zip");
            // Plain text saved under a .zip name has no archive structure, so extraction must
            // return the archive error code rather than throw.
            File.WriteAllText(zip, "a,b\n1,2\n");

            Assert.Equal(ZipFileArchive.iErrorZipFileArchive, new ZipFileArchive(work).ExecuteExtrace(zip, work, "", ""));
        }
    }
}
