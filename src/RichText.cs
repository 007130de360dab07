using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Notes_Keeper
{
    /// <summary>
    /// Formats the selection of a RichTextBox through its managed members: bold, italic, underline,
    /// strikethrough, font name and size through SelectionFont, left/center/right through
    /// SelectionAlignment, sub/superscript through SelectionCharOffset and highlight through
    /// SelectionBackColor. Justify, line spacing and space before/after have no managed member, so
    /// they are kept here per paragraph (counted by line breaks, following the edits) while the
    /// note is open; a justified paragraph shows left aligned.
    /// </summary>
    class RichText
    {
        /// <summary>Same bits as System.Drawing.FontStyle.</summary>
        [Flags]
        public enum BIUS : uint { Bold = 1, Italic = 2, Underline = 4, Strikethrough = 8 }

        /// <summary>FileEditor's names for the BIUS flags.</summary>
        public static class FontStyle
        {
            public const BIUS Bold = BIUS.Bold, Italic = BIUS.Italic, Underline = BIUS.Underline, Line = BIUS.Strikethrough;
        }

        public enum TextAlign { Left = 1, Right = 2, Center = 3, Justify = 4, JustifyCenter = 5 }

        class Paragraph
        {
            public byte LineSpacingRule;
            public int LineSpacing, SpaceBefore, SpaceAfter;
            public TextAlign? Justify;
        }

        /// <summary>The wrapper last made for each box; only it follows the box's edits.</summary>
        static readonly ConditionalWeakTable<RichTextBox, RichText> current = new ConditionalWeakTable<RichTextBox, RichText>();

        readonly RichTextBox rtb;
        readonly Dictionary<int, Paragraph> paragraphs = new Dictionary<int, Paragraph>();
        int lineBreaks;
        bool applying;

        public RichText(RichTextBox richTextBox)
        {
            rtb = richTextBox;
            if (current.TryGetValue(rtb, out RichText old))
            {
                rtb.TextChanged -= old.Shift;
                current.Remove(rtb);
            }
            current.Add(rtb, this);
            lineBreaks = rtb.Text.Count(c => c == '\n');
            rtb.TextChanged += Shift;
        }

        #region Characters

        public BIUS GetBIUS()
        {
            return (BIUS)(rtb.SelectionFont ?? rtb.Font).Style;
        }

        /// <summary>Gives every run of the selection exactly these styles, keeping its font and size.</summary>
        public void SetBIUS(BIUS styles)
        {
            ApplyFont(f => new Font(f.FontFamily, f.Size, (System.Drawing.FontStyle)styles));
        }

        public bool IsBold() { return (GetBIUS() & BIUS.Bold) != 0; }
        public bool IsItalic() { return (GetBIUS() & BIUS.Italic) != 0; }
        public bool IsUnderline() { return (GetBIUS() & BIUS.Underline) != 0; }
        public bool IsStrikethrough() { return (GetBIUS() & BIUS.Strikethrough) != 0; }

        public string GetFontName()
        {
            return (rtb.SelectionFont ?? rtb.Font).Name;
        }

        public void SetFontName(string name)
        {
            ApplyFont(f => new Font(name, f.Size, f.Style));
        }

        public void SetFontSize(float size)
        {
            ApplyFont(f => new Font(f.FontFamily, size, f.Style));
        }

        /// <summary>
        /// Applies change to the caret's font, or to each run of one font in the selection so that a
        /// selection mixing fonts keeps them.
        /// </summary>
        void ApplyFont(Func<Font, Font> change)
        {
            // The runs selected below raise SelectionChanged, and a toolbar that shows the font they
            // have would apply it back here over and over.
            if (applying)
                return;
            applying = true;
            try
            {
                int start = rtb.SelectionStart, length = rtb.SelectedText.Length;
                if (length == 0)
                    rtb.SelectionFont = change(rtb.SelectionFont ?? rtb.Font);
                else
                    ApplyFont(start, length, change);
                Select(rtb, start, length);
            }
            finally { applying = false; }
        }

        /// <summary>A range of one font changes at once, else each half.</summary>
        void ApplyFont(int start, int length, Func<Font, Font> change)
        {
            Font font = OneFont(rtb, start, length, false);
            if (font != null || length == 1)
            {
                Select(rtb, start, length);
                rtb.SelectionFont = change(font ?? rtb.SelectionFont ?? rtb.Font);
                return;
            }
            ApplyFont(start, length / 2, change);
            ApplyFont(start + length / 2, length - length / 2, change);
        }

        /// <summary>
        /// The font of a range if it has one font (and one colour, if asked), else null. Mono's
        /// SelectionFont and SelectionColor see a mix only within a line, so each line is read.
        /// </summary>
        internal static Font OneFont(RichTextBox rtb, int start, int length, bool oneColour)
        {
            Font font = null;
            Color colour = Color.Empty;
            int at = start;
            foreach (string line in rtb.Text.Substring(start, length).Split('\n'))
            {
                if (line.Length > 0)
                {
                    Select(rtb, at, line.Length);
                    if (rtb.SelectionFont == null || (font != null && !rtb.SelectionFont.Equals(font)))
                        return null;
                    if (oneColour && (rtb.SelectionColor.IsEmpty || (!colour.IsEmpty && rtb.SelectionColor != colour)))
                        return null;
                    font = rtb.SelectionFont;
                    colour = rtb.SelectionColor;
                }
                at += line.Length + 1;
            }
            return font;
        }

        /// <summary>
        /// Selects a range. Mono's Select after an edit can leave the length at 0 unless the
        /// selection is first collapsed at the start.
        /// </summary>
        internal static void Select(RichTextBox rtb, int start, int length)
        {
            rtb.Select(start, 0);
            rtb.Select(start, length);
        }

        /// <summary>0 normal, 4 superscript, -4 subscript.</summary>
        public int GetSuperScript()
        {
            return Math.Sign(rtb.SelectionCharOffset) * 4;
        }

        public int GetSubScript()
        {
            return GetSuperScript();
        }

        public void SetSuperscript()
        {
            rtb.SelectionCharOffset = ScriptOffset();
        }

        public void SetSubscript()
        {
            rtb.SelectionCharOffset = -ScriptOffset();
        }

        public void RemoveScript()
        {
            rtb.SelectionCharOffset = 0;
        }

        int ScriptOffset()
        {
            return Math.Max(1, (rtb.SelectionFont ?? rtb.Font).Height / 3);
        }

        public void SetSelectionBackColor(Color color)
        {
            rtb.SelectionBackColor = color;
        }

        #endregion Characters

        #region Paragraphs

        public TextAlign SelectionAlignment
        {
            get
            {
                TextAlign? justify = Current().Justify;
                switch (rtb.SelectionAlignment)
                {
                    case HorizontalAlignment.Center: return TextAlign.Center;
                    case HorizontalAlignment.Right: return TextAlign.Right;
                    default: return justify ?? TextAlign.Left;
                }
            }
            set
            {
                bool justify = value == TextAlign.Justify || value == TextAlign.JustifyCenter;
                Apply(p => p.Justify = justify ? value : (TextAlign?)null);
                rtb.SelectionAlignment = value == TextAlign.Center ? HorizontalAlignment.Center :
                    value == TextAlign.Right ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            }
        }

        /// <summary>
        /// rule 0 is single spacing; rule 5 gives spacing/20 lines (23 = 1.15, 30 = 1.5, 40 = 2).
        /// </summary>
        public void SetSelectionLineSpacing(byte rule, int spacing)
        {
            Apply(p => { p.LineSpacingRule = rule; p.LineSpacing = spacing; });
        }

        public Tuple<byte, int> GetSelectionLineSpacing()
        {
            Paragraph p = Current();
            return Tuple.Create(p.LineSpacingRule, p.LineSpacing);
        }

        /// <summary>Space in twips (20 a point).</summary>
        public void SetSpaceAfterParagraph(int twips) { Apply(p => p.SpaceAfter = twips); }
        public void SetSpaceBeforeParagraph(int twips) { Apply(p => p.SpaceBefore = twips); }
        public int GetSpaceAfterParagraph() { return Current().SpaceAfter; }
        public int GetSpaceBeforeParagraph() { return Current().SpaceBefore; }

        int ParagraphAt(int index)
        {
            return rtb.Text.Take(index).Count(c => c == '\n');
        }

        Paragraph Current()
        {
            paragraphs.TryGetValue(ParagraphAt(rtb.SelectionStart), out Paragraph p);
            return p ?? new Paragraph();
        }

        /// <summary>Changes each paragraph that the selection touches.</summary>
        void Apply(Action<Paragraph> change)
        {
            string selected = rtb.SelectedText;
            int first = ParagraphAt(rtb.SelectionStart);
            // A selection ending with a line break stops at that paragraph.
            int last = first + Math.Max(0, selected.Count(c => c == '\n') - (selected.EndsWith("\n") ? 1 : 0));
            for (int i = first; i <= last; i++)
            {
                if (!paragraphs.TryGetValue(i, out Paragraph p))
                    paragraphs[i] = p = new Paragraph();
                change(p);
            }
        }

        /// <summary>
        /// After an edit that adds or removes line breaks at the caret, the paragraphs below keep
        /// their formats; those of removed paragraphs go.
        /// </summary>
        void Shift(object sender, EventArgs e)
        {
            int now = rtb.Text.Count(c => c == '\n'), added = now - lineBreaks;
            lineBreaks = now;
            if (added == 0 || paragraphs.Count == 0)
                return;
            int edited = ParagraphAt(rtb.SelectionStart) - Math.Max(0, added);
            var moved = paragraphs.Where(p => p.Key > edited).ToList();
            foreach (var p in moved)
                paragraphs.Remove(p.Key);
            foreach (var p in moved.Where(p => p.Key + added > edited))
                paragraphs[p.Key + added] = p.Value;
        }

        #endregion Paragraphs
    }
}
