/*
 * Tests FileHelper against the real record file at helper.Path, through IFileHelper and its static
 * helpers. xUnit builds a new instance for each test, so the constructor and Dispose reset that
 * path around every test.
 */
using System;
using System.IO;
using Xunit;

namespace ConsoleApplication1
{
    /// <summary>
    /// 所有用到进度记录文件的测试都放在这里，因为它们共用同一个文件
    /// </summary>
    public class FileHelperTests : IDisposable
    {
        private IFileHelper helper = new FileHelper();

        public FileHelperTests()
        {
            // Start with no record, so the first Read sees a missing file.
            File.Delete(helper.Path);
        }

        public void Dispose()
        {
            // The unreadable-record test leaves a directory at the path, and it must be removed
            // before File.Delete.
            if (Directory.Exists(helper.Path))
                Directory.Delete(helper.Path);
            File.Delete(helper.Path);
        }

        [Fact]
        public void MainAdvancesTheRecordByOne()
        {
            helper.Write("41");
            // Runs the entry point with no arguments, which must read 41 and write 42.
            typeof(Program).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            Assert.Equal("42", helper.Read());
        }

        [Fact]
        public void RecordThroughIFileHelper()
        {
            // A missing record reads as null, and the read creates the file.
            Assert.Null(helper.Read());
            Assert.True(File.Exists(helper.Path));
            helper.Write("5");
            Assert.Equal("5", helper.Read());
            helper.Write("7");
            Assert.Equal("7", helper.Read());
            // For two lines, Read() and Read(0) give "a", Read(1) gives "b", and Read(2) is past
            // the end and gives "".
            helper.Write("a\nb");
            Assert.Equal("a", helper.Read());
            Assert.Equal("a", helper.Read(0));
            Assert.Equal("b", helper.Read(1));
            Assert.Equal("", helper.Read(2));
        }

        [Fact]
        public void UnreadableRecordReadsAsEmpty()
        {
            // A directory at the record path makes reads return empty and writes throw.
            Directory.CreateDirectory(helper.Path);
            Assert.Equal("", helper.Read());
            Assert.Equal("", helper.Read(0));
            Assert.Throws<UnauthorizedAccessException>(() => helper.Write("1"));
        }

        [Fact]
        public void DeleteFile()
        {
            string file = Path.GetTempFileName();
            Assert.True(FileHelper.Delete(file));
            Assert.False(File.Exists(file));
            Assert.False(FileHelper.Delete(file));
        }

        [Fact]
        public void DeleteUnderServerPath()
        {
            string file = Path.GetTempFileName();
            Assert.True(FileHelper.Delete(Path.GetDirectoryName(file), "./" + Path.GetFileName(file)));
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void ConvertUrlToPath()
        {
            // The leading ./ is dropped and slashes become backslashes.
            Assert.Equal("img\\x.png", FileHelper.ConvertUrlToPath("./img/x.png"));
        }
    }
}
