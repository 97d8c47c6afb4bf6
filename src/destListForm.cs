/*
 * Extends the base naming dialog so that pressing OK also acts on a list's file in the current
 * directory: it creates an empty file, or it renames an existing one.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace moveQueue
{
    // the naming dialog for a whole list on disk: a new, empty list, or a list's file renamed
    public class destListForm : renameList
    {
        private string listName;

        public destListForm() : base("")
        {
            this.Text = "moveQueue - New List";
        }

        public destListForm(string listToRename) : base(listToRename)
        {
            // Left null by the parameterless constructor; okBtn_Click uses that null to choose
            // create over rename.
            listName = listToRename;
        }

        protected override void okBtn_Click(object sender, EventArgs e)
        {
            // The base sets DialogResult to OK only when the trimmed name is non-empty, so
            // anything else ends here without touching the disk.
            base.okBtn_Click(sender, e);
            if (this.DialogResult != DialogResult.OK)
            {
                return;
            }

            string newFileName = destinations.sanatizeString(newName) + ".destList";
            // An existing file under the new name is neither overwritten nor moved onto.
            if (File.Exists(newFileName))
            {
                return;
            }
            if (listName == null)
            {
                File.WriteAllText(newFileName, "");
            }
            else
            {
                string oldFileName = destinations.sanatizeString(listName) + ".destList";
                // The rename is skipped when the old list has no file.
                if (File.Exists(oldFileName))
                {
                    File.Move(oldFileName, newFileName);
                }
            }
        }
    }
}
