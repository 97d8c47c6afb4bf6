/*
 * Inserts link-styled text into a rich edit control by calling the native control directly.
 * InsertLink appends the text at the end, selects just that range, and sends EM_SETCHARFORMAT with
 * a CHARFORMAT2 that carries only the link flag. The control then treats the range as a link and
 * raises LinkClicked for it.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace moveQueue
{
    // inserts text marked with the rich edit control's link effect, so that LinkClicked fires for it
    public static class RichTextBoxNative
    {
        /// <summary>
        /// Managed mirror of the native character-format block; the field order and sizes must
        /// match it exactly, because the control reads it by layout rather than by name.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct CHARFORMAT2
        {
            public int cbSize;
            public uint dwMask;
            public uint dwEffects;
            public int yHeight;
            public int yOffset;
            public int crTextColor;
            public byte bCharSet;
            public byte bPitchAndFamily;
            /// <summary>
            /// Marshalled inline as a fixed 32-character buffer, not as a pointer to a separate
            /// string.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szFaceName;
            public short wWeight;
            public short sSpacing;
            public int crBackColor;
            public int lcid;
            public int dwReserved;
            public short sStyle;
            public short wKerning;
            public byte bUnderlineType;
            public byte bAnimation;
            public byte bRevAuthor;
            public byte bReserved1;
        }

        private const int WM_USER = 0x0400;
        private const int EM_SETCHARFORMAT = WM_USER + 68;
        private const int SCF_SELECTION = 0x0001;
        /// <summary>
        /// The mask tells the control which effect bits to read, so only the link state changes and
        /// font, colour and size are left alone.
        /// </summary>
        private const uint CFM_LINK = 0x00000020;
        private const uint CFE_LINK = 0x0020;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref CHARFORMAT2 lParam);

        public static void InsertLink(RichTextBox box, string text)
        {
            // Taken before appending; with 10 characters already present and text "abc", the new
            // range is 10 to 13.
            int start = box.TextLength;
            box.AppendText(text);
            box.Select(start, text.Length);

            CHARFORMAT2 format = new CHARFORMAT2();
            // The control reads cbSize to learn how large a block it was given; every other field
            // stays zero and is ignored because the mask names only the link bit.
            format.cbSize = Marshal.SizeOf(format);
            format.dwMask = CFM_LINK;
            format.dwEffects = CFE_LINK;
            // SCF_SELECTION applies the format to the current selection only, which is why the
            // select step must come first.
            SendMessage(box.Handle, EM_SETCHARFORMAT, (IntPtr)SCF_SELECTION, ref format);

            // Collapses the selection to a caret after the link, so the new text is not left
            // highlighted.
            box.Select(box.TextLength, 0);
        }
    }
}
