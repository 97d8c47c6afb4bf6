/*
 * Represents one target folder with its move or copy action and an optional hotkey and typed
 * sequence, and keeps a two-column ListViewItem (directory text, key text) in step with them.
 * setHotkey and setSequence also update the shared destinations.hotkeys and destinations.sequences
 * maps, so each key points to the last destination that set it.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace moveQueue
{
    public class destination
    {
        public actionType action;
        public DirectoryInfo destDir;
        public string hotkey;
        public string sequence;
        public ListViewItem lvItem;

        /// <summary>
        /// A folder that does not exist leaves destDir null, and destinations.add then refuses the
        /// destination.
        /// </summary>
        public destination(string directoryToSet, actionType actionToSet)
        {
            if (Directory.Exists(directoryToSet))
            {
                destDir = new DirectoryInfo(directoryToSet);
            }
            else
            {
                destDir = null;
            }
            hotkey = sequence = null;
            action = actionToSet;
            lvItem = new ListViewItem(new string[] { getDirString(), getKeyString() });
            // Tag points back to this object, so a selected row can be mapped to its destination.
            lvItem.Tag = this;
        }
        public void setHotkey(string hotKeyToSet)
        {
            // The old key is taken out of the shared map first, so that changing a hotkey does not
            // leave the previous key registered.
            if (hotkey != null)
            {
                destinations.hotkeys.Remove(hotkey);
            }
            // Null or empty input clears the hotkey and only refreshes the key column.
            if (hotKeyToSet == null || hotKeyToSet.Length < 1)
            {
                hotkey = null;
                lvItem.SubItems[1].Text = getKeyString();
                return;
            }
            hotkey = hotKeyToSet;
            lvItem.SubItems[1].Text = getKeyString();
            // A destination that already owns this key is displaced in the map, but its own hotkey
            // field is left unchanged.
            if (destinations.hotkeys.ContainsKey(hotkey))
            {
                destinations.hotkeys[hotkey] = this;
            }
            else
            {
                destinations.hotkeys.Add(hotkey, this);
            }
        }
        public void setSequence(string sequenceToSet)
        {
            if (sequence != null)
            {
                destinations.sequences.Remove(sequence);
            }
            if (sequenceToSet == null || sequenceToSet.Length < 1)
            {
                sequence = null;
                lvItem.SubItems[1].Text = getKeyString();
                return;
            }
            sequence = sequenceToSet;
            lvItem.SubItems[1].Text = getKeyString();
            if (destinations.sequences.ContainsKey(sequence))
            {
                destinations.sequences[sequence] = this;
            }
            else
            {
                destinations.sequences.Add(sequence, this);
            }
        }
        public string getKeyString()
        {
            // For example, hotkey F2 with sequence docs gives F2, "docs"; a sequence alone gives
            // just "docs" in quotes.
            string toReturn = hotkey != null ? hotkey : "";
            if (toReturn.Length > 0 && sequence != null)
            {
                toReturn += ", ";
            }
            if (sequence != null)
            {
                toReturn += "\"" + sequence + "\"";
            }
            return toReturn;
        }

        public string getDirString()
        {
            if (destDir == null)
            {
                return "";
            }
            string toReturn = destDir.FullName;
            // The "[Copy] " prefix is the form destinations.load strips when reading a saved list,
            // and this string is also the key in destinations.directories.
            if (action == actionType.copy)
            {
                toReturn = "[Copy] " + toReturn;
            }
            return toReturn;
        }
        public void updateListView()
        {
            lvItem.SubItems[0].Text = getDirString();
            lvItem.SubItems[1].Text = getKeyString();
        }
    }
}
