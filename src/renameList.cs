/*
 * Shows a name prompt pre-filled with the current name. Pressing OK stores the trimmed text in
 * newName. A subclass overrides the handler and can check DialogResult after calling the base.
 */
using System;
using System.Windows.Forms;

namespace moveQueue
{
    // asks for a destination list's name; newName is what was typed
    public partial class renameList : Form
    {
        public string newName;

        public renameList(string currentName)
        {
            this.Icon = Cliver.IconRoutines.HostIcon;
            InitializeComponent();
            nameText.Text = currentName;
        }

        protected virtual void okBtn_Click(object sender, EventArgs e)
        {
            newName = nameText.Text.Trim();
            // Whitespace-only input trims to empty, leaves DialogResult unset and keeps the form
            // open.
            if (newName.Length > 0)
            {
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
