using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Notes_Keeper.Tests
{
    public class EditorTests
    {
        static RichTextBox Editor(string text)
        {
            var rtb = new RichTextBox { Text = text };
            rtb.CreateControl();
            return rtb;
        }

        [Fact]
        public void BoldTogglesOnTheSelectionOnlyAndClearingFormatsRemovesIt()
        {
            using (var rtb = Editor("one two three"))
            {
                var r = new RichText(rtb);
                rtb.Select(4, 3);
                r.SetBIUS(r.GetBIUS() ^ RichText.BIUS.Bold);
                r.SetBIUS(r.GetBIUS() ^ RichText.FontStyle.Line);
                rtb.Select(4, 3);
                Assert.True(r.IsBold());
                Assert.True(r.IsStrikethrough());
                rtb.Select(0, 3);
                Assert.False(r.IsBold());
                rtb.Select(4, 3);
                r.SetBIUS(0U);
                Assert.False(r.IsBold() || r.IsStrikethrough());
            }
        }

        [Fact]
        public void NumberedListIsWrittenInTheTextAndContinuesFromAGivenNumber()
        {
            using (var rtb = Editor("alpha\nbeta\ngamma"))
            {
                rtb.Select(0, rtb.TextLength);
                new richTextBoxBulletClass { richTextBox = rtb }.SelectionOrderListlcRomanDP = true;
                Assert.Equal("(i)\talpha\n(ii)\tbeta\n(iii)\tgamma", rtb.Text);
                rtb.Select(rtb.Text.IndexOf("beta"), 0);
                Assert.True(new richTextBoxBulletClass { richTextBox = rtb }.SelectionOrderListlcRomanDP);
                Assert.False(new richTextBoxBulletClass { richTextBox = rtb }.SelectionOrderListlcLetterDP);

                rtb.Select(rtb.Text.IndexOf("beta"), 10);
                new richTextBoxBulletClass { richTextBox = rtb }.ContinueNumbering(
                    richTextBoxBulletClass.Paraformat2NumberingStyle.Period, richTextBoxBulletClass.Paraformat2Numbering.ArabicNumbers, 5);
                Assert.Equal("(i)\talpha\n5.\tbeta\n6.\tgamma", rtb.Text);
                Assert.True(new richTextBoxBulletClass { richTextBox = rtb }.SelectionOrderList);

                rtb.Select(0, rtb.TextLength);
                new richTextBoxBulletClass { richTextBox = rtb }.SelectionOrderListZero = true;
                Assert.Equal("alpha\nbeta\ngamma", rtb.Text);
            }
        }

        [Fact]
        public void LineSpacingIsSetOnTheSelectedParagraphsAndReadBack()
        {
            using (var rtb = Editor("first\nsecond\nthird"))
            {
                var r = new RichText(rtb);
                rtb.Select(8, 5);
                r.SetSelectionLineSpacing(5, 30);
                rtb.Select(rtb.TextLength, 0);
                Assert.Equal(Tuple.Create((byte)5, 30), r.GetSelectionLineSpacing());
                rtb.Select(0, 0);
                Assert.Equal(0, r.GetSelectionLineSpacing().Item2);
            }
        }
    }
}
