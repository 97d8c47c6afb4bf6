/*
 * Shared UI helpers: one formats byte counts for display, the other builds an edit context menu
 * for RichTextBox controls.
 */
using System;
using System.Windows.Forms;

namespace moveQueue
{
    static class utility
    {
        /// <summary>
        /// Thresholds are powers of 1024, and each larger unit shows one more decimal place. For
        /// example, 1536 is at least 1024, so it becomes 1.5 with N1, giving "1.5 KB". 500 gives
        /// "500 bytes", and negative sizes stay in bytes.
        /// </summary>
        public static string sizeToString(Int64 size)
        {
            string friendlySize = " bytes";
            string formatPrecision = "N0";
            double tempSize = size;

            if (size >= 1099511627776)
            {
                tempSize = tempSize / 1099511627776;
                friendlySize = " TB";
                formatPrecision = "N4";
            }
            else if (size >= 1073741824)
            {
                tempSize = tempSize / 1073741824;
                friendlySize = " GB";
                formatPrecision = "N3";
            }
            else if (size >= 1048576)
            {
                tempSize = tempSize / 1048576;
                friendlySize = " MB";
                formatPrecision = "N2";
            }
            else if (size >= 1024)
            {
                tempSize = tempSize / 1024;
                friendlySize = " KB";
                formatPrecision = "N1";
            }

            return tempSize.ToString(formatPrecision) + friendlySize;
        }

        public static ContextMenuStrip rtbContextMenu()
        {
            ContextMenuStrip newMenu = new ContextMenuStrip();

            newMenu.ShowImageMargin = false;

            // SendKeys sends the shortcut to whichever control currently has focus.
            newMenu.Items.Add("Cut", null, (sender2, e2) => { SendKeys.Send("^x"); });
            newMenu.Items.Add("Copy", null, (sender2, e2) => { SendKeys.Send("^c"); });
            newMenu.Items.Add("Paste", null, (sender2, e2) => { SendKeys.Send("^v"); });

            newMenu.Items.Add(new ToolStripSeparator());

            newMenu.Items.Add("Select All", null, (sender2, e2) => 
                {
                    // SourceControl is the control the menu was opened on, so the menu must be
                    // attached to a RichTextBox. It is focused first so the Ctrl+A keystroke
                    // reaches it.
                    RichTextBox thisControl = (RichTextBox)newMenu.SourceControl;
                    if(!thisControl.Focused)
                        thisControl.Focus();

                    SendKeys.Send("^a");
                });

            newMenu.Items.Add("Clear", null, (sender2, e2) => {
                RichTextBox thisControl = (RichTextBox)newMenu.SourceControl;
                // Read-only boxes, such as the settings About box, keep their text.
                if (!thisControl.ReadOnly)
                    thisControl.Clear();     
            });

            return newMenu;
        }
    }
}
