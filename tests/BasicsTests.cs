/*
 * Checks two small helpers: the log Error.WriteXML keeps, and select.HighlightText on a
 * RichTextBox.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace Notes_Keeper.Tests
{
    public class BasicsTests
    {
        [Fact]
        public void ErrorWriteXmlAddsTheNewestEntryFirst()
        {
            using (var data = new TestData())
            {
                Error.WriteXML(new Exception("first"), "one");
                Error.WriteXML(new Exception("second"), "two");
                // Each call adds an Error element at the head of Log.xml, so index 0 holds the
                // later call, with the exception text in Error_Message and the second argument in
                // Other_Message.
                var errors = XDocument.Load(data.PathOf("Log.xml")).Root.Elements("Error").ToList();
                Assert.Equal(2, errors.Count);
                Assert.Equal("second", errors[0].Element("Error_Message").Value);
                Assert.Equal("one", errors[1].Element("Other_Message").Value);
            }
        }

        [Fact]
        public void HighlightTextMarksEveryMatchAndRestoresTheCaret()
        {
            using (var rtb = new RichTextBox { Text = "aaaa Word word" })
            {
                rtb.SelectionStart = 3;
                select.HighlightText(rtb, "word", Color.Yellow);
                // HighlightText must leave the caret where it was, at 3, with nothing selected.
                Assert.Equal(3, rtb.SelectionStart);
                Assert.Equal(0, rtb.SelectionLength);
                rtb.Select(5, 4);
                // Both "Word" at 5 and "word" at 10 are painted, so matching ignores case; colours
                // are compared by ARGB because Color.Yellow carries a name that the returned
                // colour lacks.
                Assert.Equal(Color.Yellow.ToArgb(), rtb.SelectionBackColor.ToArgb());
                rtb.Select(10, 4);
                Assert.Equal(Color.Yellow.ToArgb(), rtb.SelectionBackColor.ToArgb());
            }
        }
    }
}
