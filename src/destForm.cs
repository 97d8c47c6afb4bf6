/*
 * A modal dialog that collects a folder, a move-or-copy action, an optional hotkey and an optional
 * letters-and-digits sequence. A new entry is left in newDest for the caller; after setInfo, OK
 * rewrites that destination and puts it back into the shared destinations index. OK closes the
 * dialog only when the folder exists and no other entry holds it; otherwise a message box appears
 * and the typed values stay.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace moveQueue
{
    // adds a new destination (newDest) or edits one in place (setInfo)
    public partial class destForm : Form
    {
        /// <summary>
        /// Stays null after Cancel and after an edit; it is set only by a successful OK without
        /// setInfo.
        /// </summary>
        public destination newDest;
        private destination toEdit;

        public destForm()
        {
            this.Icon = Cliver.IconRoutines.HostIcon;
            InitializeComponent();
        }

        public void setInfo(destination destToEdit)
        {
            toEdit = destToEdit;
            folderText.Text = toEdit.destDir == null ? "" : toEdit.destDir.FullName;
            // Only copy is set here; when it is false, moveRadio keeps the checked state the
            // designer gives it.
            copyRadio.Checked = toEdit.action == actionType.copy;
            hotkeyText.Text = toEdit.hotkey;
            sequenceText.Text = toEdit.sequence;
        }

        private void browseBtn_Click(object sender, EventArgs e)
        {
            folderBrowser.SelectedPath = folderText.Text;
            if (folderBrowser.ShowDialog() == DialogResult.OK)
            {
                folderText.Text = folderBrowser.SelectedPath;
            }
        }

        // the same form that moveQueue.fileList_KeyDown looks the key up by
        private void hotkeyText_KeyDown(object sender, KeyEventArgs e)
        {
            // Example: Shift+F2 has KeyData text "F2, Shift", which is stored as "F2+ SHIFT".
            hotkeyText.Text = e.KeyData.ToString().ToUpper().Replace(",", "+");
            e.Handled = e.SuppressKeyPress = true;
        }

        private void clearHotkeyBtn_Click(object sender, EventArgs e)
        {
            hotkeyText.Text = "";
        }

        // a sequence is typed from letters and digits only
        private void sequenceText_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters stay allowed, so Backspace still edits the box.
            e.Handled = !char.IsLetterOrDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            string folder = folderText.Text.Trim();
            if (folder.Length < 1 || !Directory.Exists(folder))
            {
                MessageBox.Show("The destination folder does not exist: \"" + folder + "\"", "moveQueue");
                return;
            }
            actionType action = copyRadio.Checked ? actionType.copy : actionType.move;

            // the list holds each folder and action once (destinations.add throws on a second)
            destination listed;
            // The listed != toEdit test lets an edit keep its own folder and action without
            // matching itself.
            if (destinations.directories.TryGetValue(new destination(folder, action).getDirString(), out listed) && listed != toEdit)
            {
                MessageBox.Show("This destination is already in the list: \"" + folder + "\"", "moveQueue");
                return;
            }
            // okBtn has no DialogResult of its own, so each return above leaves the dialog open;
            // this assignment closes it once the handler ends.
            this.DialogResult = DialogResult.OK;

            if (toEdit == null)
            {
                newDest = new destination(folder, action);
                newDest.setHotkey(hotkeyText.Text);
                newDest.setSequence(sequenceText.Text);
                return;
            }

            // the list is keyed by the folder, so take it out while that changes
            destinations.remove(toEdit);
            toEdit.destDir = new DirectoryInfo(folder);
            toEdit.action = action;
            toEdit.setHotkey(hotkeyText.Text);
            toEdit.setSequence(sequenceText.Text);
            // It is added back only after every field is set, so it is keyed by the new values.
            destinations.add(toEdit);
        }
    }
}
