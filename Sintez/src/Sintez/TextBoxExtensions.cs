/*
 * Append lines to a TextBox by replacing the selection at the caret, then scrolling so the new
 * line is visible.
 */
using System;
using System.Windows.Forms;

namespace Sintez
{
    static class TextBoxExtensions
    {
        public static void AddString(this TextBox textBox, string str)
        {
            textBox.SelectedText = str + "\r\n";
            textBox.ScrollToCaret();
        }

        public static void FormatString(this TextBox textBox, string format, params object[] args)
        {
            AddString(textBox, String.Format(format, args));
        }
    }
}
