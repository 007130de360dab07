/*
 * Drives the editor's rich-text helpers directly against RichTextBox controls that are never
 * shown: character styles, numbered paragraphs, line spacing, printing, the ruler, the
 * find-and-replace window and full-screen mode. Each test builds its own control with Editor,
 * which creates the handle so selection formatting reaches the underlying control. Results are
 * read back from the control's text, its selection font or what the helpers report. Printing and
 * mouse input are simulated by invoking protected On methods through reflection, with a bitmap
 * giving the Graphics to draw on.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Notes_Keeper.Tests
{
    public class EditorTests
    {
        static RichTextBox Editor(string text)
        {
            var rtb = new RichTextBox { Text = text };
            // Creates the window handle without showing the control, so selection formatting calls
            // have a control to act on.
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
                // GetBIUS returns the selection's style flags; XOR with a flag toggles just that
                // style and leaves the others.
                r.SetBIUS(r.GetBIUS() ^ RichText.BIUS.Bold);
                r.SetBIUS(r.GetBIUS() ^ RichText.FontStyle.Line);
                rtb.Select(4, 3);
                Assert.True(r.IsBold());
                Assert.True(r.IsStrikethrough());
                // Only "two" was styled, so "one" reads as plain.
                rtb.Select(0, 3);
                Assert.False(r.IsBold());
                rtb.Select(4, 3);
                // Zero clears every style flag on the selection.
                r.SetBIUS(0U);
                Assert.False(r.IsBold() || r.IsStrikethrough());
            }
            // Over several lines of mixed sizes, each run keeps its size.
            using (var rtb = Editor("one\ntwo\nthree"))
            {
                var r = new RichText(rtb);
                // Selects "two" (indices 4 to 6) so only that run gets size 20.
                rtb.Select(4, 3);
                r.SetFontSize(20);
                rtb.Select(0, rtb.TextLength);
                // Bold is applied over runs of two sizes; it must change only the style and not
                // flatten the size.
                r.SetBIUS(RichText.BIUS.Bold);
                // Index 5 is inside "two", index 9 inside "three", which keeps the box's default
                // size.
                rtb.Select(5, 1);
                Assert.Equal(new object[] { 20f, true }, new object[] { rtb.SelectionFont.Size, r.IsBold() });
                rtb.Select(9, 1);
                Assert.Equal(new object[] { rtb.Font.Size, true }, new object[] { rtb.SelectionFont.Size, r.IsBold() });
            }
        }

        [Fact]
        public void NumberedListIsWrittenInTheTextAndContinuesFromAGivenNumber()
        {
            using (var rtb = Editor("alpha\nbeta\ngamma"))
            {
                rtb.Select(0, rtb.TextLength);
                // Applying the style writes each paragraph's number into the text itself, not only
                // into its format.
                new richTextBoxBulletClass { richTextBox = rtb }.SelectionOrderListlcRomanDP = true;
                Assert.Equal("(i)\talpha\n(ii)\tbeta\n(iii)\tgamma", rtb.Text);
                // A caret inside a paragraph reads back the style it sits in, and no other style.
                rtb.Select(rtb.Text.IndexOf("beta"), 0);
                Assert.True(new richTextBoxBulletClass { richTextBox = rtb }.SelectionOrderListlcRomanDP);
                Assert.False(new richTextBoxBulletClass { richTextBox = rtb }.SelectionOrderListlcLetterDP);

                // Ten characters from "beta" reach into the third paragraph, so both it and
                // "gamma" are renumbered while "alpha" keeps (i).
                rtb.Select(rtb.Text.IndexOf("beta"), 10);
                new richTextBoxBulletClass { richTextBox = rtb }.ContinueNumbering(
                    richTextBoxBulletClass.Paraformat2NumberingStyle.Period, richTextBoxBulletClass.Paraformat2Numbering.ArabicNumbers, 5);
                // Numbering continues from the given 5 in Arabic numbers with a period: 5. then 6.
                Assert.Equal("(i)\talpha\n5.\tbeta\n6.\tgamma", rtb.Text);
                Assert.True(new richTextBoxBulletClass { richTextBox = rtb }.SelectionOrderList);

                rtb.Select(0, rtb.TextLength);
                // Turning numbering off over all paragraphs strips the written numbers and gives
                // the plain text back.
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
                // Characters 8 to 14 run from inside "second" into "third", so both paragraphs
                // take spacing rule 5 with value 30.
                rtb.Select(8, 7);
                r.SetSelectionLineSpacing(5, 30);
                // The caret at the end sits in "third", which must read (5, 30).
                rtb.Select(rtb.TextLength, 0);
                Assert.Equal(Tuple.Create((byte)5, 30), r.GetSelectionLineSpacing());
                // "first" was outside the selection and keeps no spacing.
                rtb.Select(0, 0);
                Assert.Equal(0, r.GetSelectionLineSpacing().Item2);

                // A line typed above moves the formats down with their paragraphs.
                rtb.SelectedText = "new\n";
                rtb.Select(rtb.Text.IndexOf("first"), 0);
                Assert.Equal(0, r.GetSelectionLineSpacing().Item2);
                rtb.Select(rtb.Text.IndexOf("second"), 0);
                Assert.Equal(30, r.GetSelectionLineSpacing().Item2);
            }
        }
    
        [Fact]
        public void PrintedDocumentSplitsALongTextIntoPagesAndEnds()
        {
            using (var rtb = Editor(string.Join("\n", Enumerable.Range(1, 200).Select(i => "line " + i))))
            using (var page = new Bitmap(850, 1100))
            using (var g = Graphics.FromImage(page))
            {
                var print = new richTextBoxPrintClass { richTextBox = rtb };
                PrintDocument doc = print.Document;
                MethodInfo on(string name) => typeof(PrintDocument).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);
                // Raises BeginPrint as PrintDocument.Print does before the first page.
                on("OnBeginPrint").Invoke(doc, new object[] { new PrintEventArgs() });
                // A four-line string's height over 4 gives one line's height; 900 pixels of margin
                // height divided by it gives lines per page. At 15 pixels a line that is 60 lines,
                // so 200 lines need 4 pages.
                int pages = 0, linesPerPage = (int)(900 / (g.MeasureString("a\nb\nc\nd", rtb.Font).Height / 4));
                PrintPageEventArgs args;
                do
                {
                    // Margins of 650 × 900 pixels inside an 850 × 1100 page, the same for every
                    // page.
                    args = new PrintPageEventArgs(g, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), null);
                    on("OnPrintPage").Invoke(doc, new object[] { args });
                    pages++;
                } while (args.HasMorePages && pages < 100);
                // Ceiling division: (200 + 60 - 1) / 60 = 4 for 60 lines a page.
                Assert.Equal((200 + linesPerPage - 1) / linesPerPage, pages);
            }
        }
    
        /// <summary>
        /// Calls Control's protected OnMouseDown, OnMouseMove or OnMouseUp with a single left click
        /// at the given point.
        /// </summary>
        static void Mouse(Control c, string what, int x, int y) =>
            typeof(Control).GetMethod("OnMouse" + what, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });

        [Fact]
        public void DraggingRulerMarkersHandsTheParagraphItsIndentsAndTabs()
        {
            using (var ruler = new TextRuler { Width = 600 })
            {
                // Form1.Commands.cs's handlers: millimetres back to pixels for the selected paragraph.
                int indent = -1, hanging = -1;
                int[] tabs = null;
                ruler.LeftIndentChanging += v => indent = (int)(ruler.LeftIndent * ruler.DotsPerMillimeter);
                ruler.BothLeftIndentsChanged += (l, h) => { indent = (int)(l * ruler.DotsPerMillimeter); hanging = (int)((h - l) * ruler.DotsPerMillimeter); };
                ruler.TabAdded += a => tabs = ruler.TabPositionsInPixels.ToArray();
                ruler.TabRemoved += a => tabs = ruler.TabPositionsInPixels.ToArray();
                float dpmm = ruler.DotsPerMillimeter;

                // The first drag starts at the top edge at x = 0 and moves the marker there 20 mm
                // to the right.
                Mouse(ruler, "Down", 0, 1);
                Mouse(ruler, "Move", (int)(20 * dpmm), 1);
                Mouse(ruler, "Up", (int)(20 * dpmm), 1);
                Assert.Equal(20, ruler.LeftIndent);
                Assert.Equal((int)(20 * dpmm), indent);

                // The marker at the bottom edge moves both left indents: the left goes from 20 to
                // 25 mm, the hanging one from 0 to 5 mm.
                Mouse(ruler, "Down", 0, ruler.Height - 1);
                Mouse(ruler, "Move", (int)(5 * dpmm), ruler.Height - 1);
                Mouse(ruler, "Up", (int)(5 * dpmm), ruler.Height - 1);
                Assert.Equal(new[] { 25, 5 }, new[] { ruler.LeftIndent, ruler.LeftHangingIndent });
                // The hanging offset handed on is h - l = 5 - 25 = -20 mm, in pixels.
                Assert.Equal((int)(-20 * dpmm), hanging);

                // A click on the top edge where no marker is adds a tab at 300 pixels.
                Mouse(ruler, "Down", 300, 1);
                Mouse(ruler, "Up", 300, 1);
                Assert.Equal(new[] { 300 }, tabs);
                Mouse(ruler, "Down", 300, ruler.Height - 1);
                // Pressing the tab and releasing below the ruler removes it, so the list handed on
                // is empty.
                Mouse(ruler, "Up", 300, ruler.Height + 20);
                Assert.Empty(tabs);
            }
        }
    
        [Fact]
        public void ReplaceWindowAsksItsEditorToSearchAndReplace()
        {
            using (var rtb = Editor("cat and cat"))
            using (var find = new Replace(rtb))
            {
                var calls = new System.Collections.Generic.List<string>();
                // The handler records the call and sets the form's point and status, which the
                // window then shows and uses for the next search.
                find.FindNext += (form, start, key, matchCase, wholeWord, reol) => { calls.Add("next " + start + " " + key); form.point = 3; form.status = "found"; };
                find.FindPrevious += (form, end, key, matchCase, wholeWord, reol) => calls.Add("previous " + end + " " + key);
                find.replace += (old, replacement, matchCase, wholeWord) => calls.Add("replace " + old + " " + replacement);

                // FireUp searches for the word from position 0.
                find.FireUp("cat");
                Assert.Equal("found", find.status);
                // Find previous starts from the point the last search left, 3.
                typeof(Replace).GetMethod("findPreviousB_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(find, new object[] { null, EventArgs.Empty });
                ((TextBox)find.Controls.Find("replace_txt", true)[0]).Text = "dog";
                typeof(Replace).GetMethod("replaceAllB_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(find, new object[] { null, EventArgs.Empty });
                // The window never searches itself; it only raises these three events in order
                // with the values shown.
                Assert.Equal(new[] { "next 0 cat", "previous 3 cat", "replace cat dog" }, calls);
            }
        }

        [Fact]
        public void FullScreenCoversTheScreenAndGivesTheWindowBack()
        {
            // Size 300 × 200 at (10, 10), so the restored size can be checked exactly.
            using (var form = new Form { Bounds = new Rectangle(10, 10, 300, 200) })
            {
                form.Show();
                var full = new FullScreen(form);
                // The same call toggles: the first covers the screen without borders, the second
                // gives the old size back.
                full.ShowFullScreen();
                Assert.True(full.isFullScreen());
                Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
                Assert.Equal(Screen.FromControl(form).Bounds.Size, form.Size);
                full.ShowFullScreen();
                Assert.False(full.isFullScreen());
                Assert.Equal(new Size(300, 200), form.Size);
            }
        }
    }
}
