/*
 * Exercises Database with xUnit: in-memory writes and reads, the exact text Close saves and Load
 * parses back, how Load treats malformed and repeated lines, and errors from an unreachable path.
 */
using System.IO;
using Xunit;

namespace YAXBPC
{
    public class DatabaseTests
    {
        [Fact]
        public void WriteAddsReplacesAndRejects()
        {
            Database db = new Database("");
            Assert.True(db.Write("a", "1"));
            Assert.True(db.Write("a", "2"));
            // A name containing '=' is refused and never stored, as the null read below confirms.
            Assert.False(db.Write("b=c", "3"));
            Assert.Equal("2", db.Read("a"));
            Assert.Null(db.Read("b=c"));
        }

        [Fact]
        public void CloseSavesWhatLoadReads()
        {
            string file = Path.GetTempFileName();
            Database db = new Database(file);
            db.Write("b", "1");
            db.Write("a", "x=y");
            // A value holding a newline is refused, so it is absent from the expected file text.
            Assert.False(db.Write("c", "x\nd=1"));
            db.Close();
            // Entries are saved one per line as name=value in the order written, and a value may
            // itself contain '='.
            Assert.Equal("b=1\na=x=y\n", File.ReadAllText(file));
            Database back = new Database(file);
            Assert.Equal("OK", back.Load());
            Assert.Equal("x=y", back.Read("a"));
            File.Delete(file);
        }

        [Fact]
        public void LoadSkipsBadLinesAndKeepsLastValue()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "k=1\nno equals\n=x\ne=\nk=2\n");
            Database db = new Database(file);
            Assert.Equal("OK", db.Load());
            // Lines without '=' or with an empty name are dropped, an empty value is kept, and k=2
            // replaces k=1 while k keeps its first position.
            Assert.Equal("k=2\ne=\n", db.ToString());
            File.Delete(file);
        }

        [Fact]
        public void LoadAndFlushReturnErrors()
        {
            // A path inside a missing folder makes Load return something other than OK and Flush
            // return a non-null message.
            Database db = new Database(Path.Combine(Path.GetTempPath(), "no such folder", "f"));
            Assert.NotEqual("OK", db.Load());
            Assert.NotNull(db.Flush());
        }
    }
}
