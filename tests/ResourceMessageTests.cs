/*
 * Looks up message texts by id with ApplicationCommon.GetMessageString. A text can keep a literal
 * backslash followed by "n", and its placeholders are filled with string.Format, for example row 3
 * and the construction name.
 */
using RensaRix.Common;
using Xunit;

namespace Tests
{
    public class ResourceMessageTests
    {
        // Messages come from the embedded RensaRix.Define.messages.xml, one element per id.
        [Fact]
        public void MessagesAreReadByIdAndFormatted()
        {
            Assert.Equal("ファイルが空白です", ApplicationCommon.GetMessageString("W0363"));
            Assert.Contains("\\n", ApplicationCommon.GetMessageString("W0164"));
            Assert.Equal("3行目の按分先工事「A工事」に誤りがあります。",
                string.Format(ApplicationCommon.GetMessageString("W0298"), 3, "A工事"));
            Assert.Contains("2026/12/31", string.Format(ApplicationCommon.GetMessageString("I0070"), "2026/12/31"));
        }
    }
}
