/*
 * Reads and writes list markers as plain text at the head of each paragraph. The getters look only
 * at the paragraph holding the caret: anyMarker finds its marker, and Pattern checks it against
 * one numbering kind and style. Writes go through Number or Remove to EachParagraph, which cuts
 * the paragraphs touched by the selection out of Text, rewrites each one through a callback and
 * writes them back. Marker, Letters and Roman turn a position into marker text, and Pattern reuses
 * Marker, so reading and writing agree on punctuation.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Notes_Keeper
{
    /// <summary>
    /// Bullets and numbered lists on the paragraphs of the selection. The list is written in the
    /// text itself, a marker and a tab at the start of each paragraph ("•", "1.", "a)", "(iv)"...),
    /// so it shows, is saved with the note and is read back from the text; nothing is kept here.
    /// </summary>
    class richTextBoxBulletClass
    {
        /// <summary>Punctuation around the number.</summary>
        public enum Paraformat2NumberingStyle { RightParenthesis = 0x000, DoubleParenthesis = 0x100, Period = 0x200 }

        /// <summary>
        /// Bullet ignores the punctuation style: Marker returns the bare bullet, and Pattern
        /// matches only the bullet, whatever style is passed.
        /// </summary>
        public enum Paraformat2Numbering { Bullet = 1, ArabicNumbers = 2, LowerCaseLetter = 3, UpperCaseLetter = 4, LowerCaseRoman = 5, UpperCaseRoman = 6 }

        /// <summary>
        /// Every member reads this box, so it must be set before any property or method is used.
        /// </summary>
        public RichTextBox richTextBox { get; set; }

        const string BulletMark = "\u2022";
        /// <summary>
        /// Group 1 is the marker without its tab: the bullet, or an optional "(", an optional
        /// minus, letters or digits, then "." or ")". For example, "(iv)\tText" gives "(iv)".
        /// </summary>
        static readonly Regex anyMarker = new Regex(@"^(\u2022|\(?-?[0-9a-zA-Z]+[.)])\t");

        /// <summary>Bulleted list.</summary>
        public bool SelectionOrderListNormal
        {
            get { return Has(Paraformat2NumberingStyle.Period, Paraformat2Numbering.Bullet); }
            set { Set(value, Paraformat2NumberingStyle.Period, Paraformat2Numbering.Bullet); }
        }

        /// <summary>1. 2. 3.</summary>
        public bool SelectionOrderList
        {
            get { return Has(Paraformat2NumberingStyle.Period, Paraformat2Numbering.ArabicNumbers); }
            set { Set(value, Paraformat2NumberingStyle.Period, Paraformat2Numbering.ArabicNumbers); }
        }

        /// <summary>True on a paragraph with no list; setting it removes the list of the selection.</summary>
        public bool SelectionOrderListZero
        {
            // Only the caret's paragraph is checked, not the rest of the selection. Setting false
            // leaves the text as it is.
            get { return !anyMarker.IsMatch(ParagraphText(richTextBox.SelectionStart)); }
            set { if (value) Remove(); }
        }

        /// <summary>
        /// These differ only in numbering kind and punctuation. A setter given true numbers the
        /// selection from 1; given false, it removes any marker, whatever its kind.
        /// </summary>
        public bool SelectionOrderListucRoman { get { return Has(Paraformat2NumberingStyle.RightParenthesis, Paraformat2Numbering.UpperCaseRoman); } set { Set(value, Paraformat2NumberingStyle.RightParenthesis, Paraformat2Numbering.UpperCaseRoman); } }
        public bool SelectionOrderListlcRoman { get { return Has(Paraformat2NumberingStyle.RightParenthesis, Paraformat2Numbering.LowerCaseRoman); } set { Set(value, Paraformat2NumberingStyle.RightParenthesis, Paraformat2Numbering.LowerCaseRoman); } }
        public bool SelectionOrderListlcLetter { get { return Has(Paraformat2NumberingStyle.RightParenthesis, Paraformat2Numbering.LowerCaseLetter); } set { Set(value, Paraformat2NumberingStyle.RightParenthesis, Paraformat2Numbering.LowerCaseLetter); } }
        public bool SelectionOrderListucLetter { get { return Has(Paraformat2NumberingStyle.RightParenthesis, Paraformat2Numbering.UpperCaseLetter); } set { Set(value, Paraformat2NumberingStyle.RightParenthesis, Paraformat2Numbering.UpperCaseLetter); } }
        public bool SelectionOrderListucLetterdot { get { return Has(Paraformat2NumberingStyle.Period, Paraformat2Numbering.UpperCaseLetter); } set { Set(value, Paraformat2NumberingStyle.Period, Paraformat2Numbering.UpperCaseLetter); } }
        public bool SelectionOrderListlcLetterdot { get { return Has(Paraformat2NumberingStyle.Period, Paraformat2Numbering.LowerCaseLetter); } set { Set(value, Paraformat2NumberingStyle.Period, Paraformat2Numbering.LowerCaseLetter); } }
        public bool SelectionOrderListucRomandot { get { return Has(Paraformat2NumberingStyle.Period, Paraformat2Numbering.UpperCaseRoman); } set { Set(value, Paraformat2NumberingStyle.Period, Paraformat2Numbering.UpperCaseRoman); } }
        public bool SelectionOrderListlcRomandot { get { return Has(Paraformat2NumberingStyle.Period, Paraformat2Numbering.LowerCaseRoman); } set { Set(value, Paraformat2NumberingStyle.Period, Paraformat2Numbering.LowerCaseRoman); } }
        public bool SelectionOrderListlcLetterDP { get { return Has(Paraformat2NumberingStyle.DoubleParenthesis, Paraformat2Numbering.LowerCaseLetter); } set { Set(value, Paraformat2NumberingStyle.DoubleParenthesis, Paraformat2Numbering.LowerCaseLetter); } }
        public bool SelectionOrderListucLetterDP { get { return Has(Paraformat2NumberingStyle.DoubleParenthesis, Paraformat2Numbering.UpperCaseLetter); } set { Set(value, Paraformat2NumberingStyle.DoubleParenthesis, Paraformat2Numbering.UpperCaseLetter); } }
        public bool SelectionOrderListucRomanDP { get { return Has(Paraformat2NumberingStyle.DoubleParenthesis, Paraformat2Numbering.UpperCaseRoman); } set { Set(value, Paraformat2NumberingStyle.DoubleParenthesis, Paraformat2Numbering.UpperCaseRoman); } }
        public bool SelectionOrderListlcRomanDP { get { return Has(Paraformat2NumberingStyle.DoubleParenthesis, Paraformat2Numbering.LowerCaseRoman); } set { Set(value, Paraformat2NumberingStyle.DoubleParenthesis, Paraformat2Numbering.LowerCaseRoman); } }

        /// <summary>Numbers the selected paragraphs in this style from start on.</summary>
        public void ContinueNumbering(Paraformat2NumberingStyle style, Paraformat2Numbering numbering, short start)
        {
            // start may be zero or negative. Such numbers are written as digits even for letters,
            // so lower-case letters with Period from -1 give "-1.", "0.", "a.".
            Number(style, numbering, start);
        }

        bool Has(Paraformat2NumberingStyle style, Paraformat2Numbering numbering)
        {
            Match m = anyMarker.Match(ParagraphText(richTextBox.SelectionStart));
            // The head must first be a marker and then fit this kind exactly: "ii)" fits
            // lower-case roman with RightParenthesis but not lower-case letters, and "b." fails
            // every RightParenthesis pattern.
            return m.Success && Pattern(style, numbering).IsMatch(m.Groups[1].Value);
        }

        void Set(bool on, Paraformat2NumberingStyle style, Paraformat2Numbering numbering)
        {
            if (on)
                Number(style, numbering, 1);
            else
                Remove();
        }

        void Remove()
        {
            // Strips a leading marker and its tab from each paragraph; paragraphs without one come
            // back unchanged.
            EachParagraph((text, i) => anyMarker.Replace(text, ""));
        }

        void Number(Paraformat2NumberingStyle style, Paraformat2Numbering numbering, int start)
        {
            // The old marker is stripped first, so renumbering or switching kinds replaces it
            // instead of adding a second. i counts from 0, so with start 1 and lower-case letters
            // with Period, three paragraphs get "a.", "b." and "c.".
            EachParagraph((text, i) => Marker(style, numbering, start + i) + "\t" + anyMarker.Replace(text, ""));
        }

        /// <summary>
        /// Rewrites each paragraph touched by the selection from its text and its place in the
        /// selection (0, 1, ...), then selects the rewritten paragraphs.
        /// </summary>
        void EachParagraph(Func<string, int, string> rewrite)
        {
            RichTextBox rtb = richTextBox;
            string all = rtb.Text;
            // Finds the start of the paragraph holding SelectionStart: one past the previous line
            // break, or 0. Searching from SelectionStart - 1 means a caret right after a break
            // begins the next paragraph.
            int first = rtb.SelectionStart == 0 ? 0 : all.LastIndexOf('\n', rtb.SelectionStart - 1) + 1;
            // Mono counts each line break of SelectionLength twice; SelectedText holds it once.
            int length = rtb.SelectedText.Length, end = rtb.SelectionStart + length;
            // A selection that ends just after a break does not take in the next paragraph.
            // Selecting "abc\n" from 0 gives end 4, stepped back to 3, and last 3, so only "abc"
            // is rewritten.
            if (length > 0 && all[end - 1] == '\n') end--;
            int last = all.IndexOf('\n', end);
            if (last < 0) last = all.Length;

            string[] paragraphs = all.Substring(first, last - first).Split('\n');
            string[] changed = paragraphs.Select(rewrite).ToArray();
            string block = string.Join("\n", changed);
            if (RichText.OneFont(rtb, first, last - first, true) != null)
            {
                // One font and colour: the block is replaced at once (each edit of a long note is
                // slow under Mono), and the paragraphs get their alignment back.
                var alignments = new HorizontalAlignment[paragraphs.Length];
                // Each paragraph starts one past the end of the one before it, that is, after its
                // text plus its break. Paragraphs "ab" and "cde" starting at 10 are read at 10 and
                // 13.
                for (int i = 0, at = first; i < paragraphs.Length; at += paragraphs[i].Length + 1, i++)
                {
                    RichText.Select(rtb, at, 0);
                    alignments[i] = rtb.SelectionAlignment;
                }
                RichText.Select(rtb, first, last - first);
                rtb.SelectedText = block;
                // Start positions now follow the rewritten lengths. Paragraphs read as Left are
                // not set again.
                for (int i = 0, at = first; i < paragraphs.Length; at += changed[i].Length + 1, i++)
                {
                    if (alignments[i] == HorizontalAlignment.Left)
                        continue;
                    RichText.Select(rtb, at, 0);
                    rtb.SelectionAlignment = alignments[i];
                }
            }
            else
            {
                // pos follows the rewritten lengths, since every earlier paragraph has already
                // been replaced in the box.
                for (int i = 0, pos = first; i < paragraphs.Length; pos += changed[i].Length + 1, i++)
                {
                    // Only the changed head of the paragraph is replaced, so the rest keeps its format.
                    int same = 0;
                    // Counts the characters both versions share at their end. "1.\tText" to
                    // "2.\tText" shares six, so only "1" is replaced by "2". Removing "•\t" from
                    // "•\tHi" shares two, so the first two characters are replaced with nothing.
                    while (same < changed[i].Length && same < paragraphs[i].Length && changed[i][changed[i].Length - 1 - same] == paragraphs[i][paragraphs[i].Length - 1 - same])
                        same++;
                    RichText.Select(rtb, pos, paragraphs[i].Length - same);
                    rtb.SelectedText = changed[i].Substring(0, changed[i].Length - same);
                }
            }
            RichText.Select(rtb, first, block.Length);
        }

        string ParagraphText(int index)
        {
            string all = richTextBox.Text;
            // Math.Min keeps an index past the end in range, and index 0 is handled apart because
            // the backward search starts at index - 1. A caret just after a break gets the
            // paragraph that begins there.
            int first = index == 0 ? 0 : all.LastIndexOf('\n', Math.Min(index, all.Length) - 1) + 1;
            int last = all.IndexOf('\n', first);
            return all.Substring(first, (last < 0 ? all.Length : last) - first);
        }

        static Regex Pattern(Paraformat2NumberingStyle style, Paraformat2Numbering numbering)
        {
            string number;
            switch (numbering)
            {
                case Paraformat2Numbering.Bullet: return new Regex("^" + BulletMark + "$");
                case Paraformat2Numbering.ArabicNumbers: number = "-?[0-9]+"; break;
                // "i" and "ii" are read as roman numbers, "c" as either.
                case Paraformat2Numbering.LowerCaseLetter: number = "(?!(?:i|[ivxlcdm]{2,})[.)])[a-z]+"; break;
                // As in the lower-case rule, "I" alone and runs of two or more roman letters
                // before the punctuation are left to the roman patterns.
                case Paraformat2Numbering.UpperCaseLetter: number = "(?!(?:I|[IVXLCDM]{2,})[.)])[A-Z]+"; break;
                case Paraformat2Numbering.LowerCaseRoman: number = "[ivxlcdm]+"; break;
                default: number = "[IVXLCDM]+"; break;
            }
            // Builds the pattern from the marker for 0 in this style, escaped, with the 0 swapped
            // for the number's pattern. DoubleParenthesis with lower-case roman gives
            // ^\([ivxlcdm]+\)$.
            return new Regex("^" + Regex.Escape(Marker(style, Paraformat2Numbering.ArabicNumbers, 0)).Replace("0", number) + "$");
        }

        static string Marker(Paraformat2NumberingStyle style, Paraformat2Numbering numbering, int n)
        {
            string number;
            switch (numbering)
            {
                case Paraformat2Numbering.Bullet: return BulletMark;
                // Letters and roman numbers start at 1, so zero and negative positions fall back
                // to digits.
                case Paraformat2Numbering.LowerCaseLetter: number = n > 0 ? Letters(n) : n.ToString(); break;
                case Paraformat2Numbering.UpperCaseLetter: number = n > 0 ? Letters(n).ToUpper() : n.ToString(); break;
                case Paraformat2Numbering.LowerCaseRoman: number = n > 0 ? Roman(n).ToLower() : n.ToString(); break;
                case Paraformat2Numbering.UpperCaseRoman: number = n > 0 ? Roman(n) : n.ToString(); break;
                default: number = n.ToString(); break;
            }
            return style == Paraformat2NumberingStyle.Period ? number + "." :
                style == Paraformat2NumberingStyle.DoubleParenthesis ? "(" + number + ")" : number + ")";
        }

        /// <summary>1 a, 26 z, 27 aa.</summary>
        static string Letters(int n)
        {
            string s = "";
            // Counts in base 26 with no zero digit. Each step takes the last letter from (n - 1) %
            // 26 and moves on to (n - 1) / 26, so 28 gives 'b', then 1 gives 'a', making "ab".
            for (; n > 0; n = (n - 1) / 26)
                s = (char)('a' + (n - 1) % 26) + s;
            return s;
        }

        static string Roman(int n)
        {
            // Subtracts greedily over values that include the subtractive pairs: 49 takes XL,
            // leaving 9, then IX, giving "XLIX".
            int[] values = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
            string[] digits = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };
            string s = "";
            for (int i = 0; i < values.Length; i++)
                for (; n >= values[i]; n -= values[i])
                    s += digits[i];
            return s;
        }
    }
}
