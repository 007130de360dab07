/*
 * Gives every case-insensitive match of a word a background colour in a RichTextBox, then restores
 * the caret and clears the selection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Notes_Keeper
{
    class select
    {
        public static void HighlightText(RichTextBox myRtb, string word, Color color)
        {
            // An empty word would match at every index with length 0, so startIndex would never
            // advance.
            if (word == string.Empty)
                return;

            int s_start = myRtb.SelectionStart, startIndex = 0, index;

            // Matches never overlap: for "aaaa" and "aa" it marks positions 0 and 2.
            while ((index = myRtb.Text.ToLower().IndexOf(word.ToLower(), startIndex)) != -1)
            {
                myRtb.Select(index, word.Length);
                myRtb.SelectionBackColor = color;
                startIndex = index + word.Length;
            }

            myRtb.SelectionStart = s_start;
            myRtb.SelectionLength = 0;
            myRtb.SelectionColor = Color.Black;
        }
    }
}
