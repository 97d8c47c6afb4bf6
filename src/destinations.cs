/*
 * A shared static registry for the current destination list, with maps keyed by directory text,
 * hotkey and sequence, plus the list's name and file name. load reads a tab-separated .destList
 * file named after the sanitized list name, rebuilds each destination and registers it. save
 * writes the directories map back in the same layout, and rename and delete act on that file. load
 * or rename must set listFileName before save writes anything.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace moveQueue
{
    public static class destinations
    {
        public static string listName;
        public static string listFileName;
        public static Dictionary<string, destination> hotkeys = new Dictionary<string, destination>();
        public static Dictionary<string, destination> sequences = new Dictionary<string, destination>();
        public static Dictionary<string, destination> directories = new Dictionary<string, destination>();

        /// <summary>
        /// Replaces each character not allowed in a file name with '_', so "a/b" becomes "a_b"; the
        /// result is used as a path relative to the current directory.
        /// </summary>
        public static string sanatizeString(string target)
        {
            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
            {
                target = target.Replace(c, '_');
            }
            return target;
        }

        public static bool add(destination toAdd)
        {
            if (toAdd.destDir == null)
            {
                return false;
            }
            // Dictionary.Add throws ArgumentException if the same directory text is already
            // registered. Copy and move entries for one folder differ by the "[Copy] " prefix, so
            // both can coexist.
            directories.Add(toAdd.getDirString(), toAdd);
            if (toAdd.hotkey != null)
            {
                if (hotkeys.ContainsKey(toAdd.hotkey))
                {
                    hotkeys[toAdd.hotkey] = toAdd;
                }
                else
                {
                    hotkeys.Add(toAdd.hotkey, toAdd);
                }
            }
            if (toAdd.sequence != null)
            {
                if (sequences.ContainsKey(toAdd.sequence))
                {
                    sequences[toAdd.sequence] = toAdd;
                }
                else
                {
                    sequences.Add(toAdd.sequence, toAdd);
                }
            }
            return true;
        }
        public static bool remove(destination toRemove)
        {
            // A destination whose folder was missing was never added, so there is nothing to
            // remove.
            if (toRemove.destDir == null)
            {
                return false;
            }
            if (directories.ContainsKey(toRemove.getDirString()))
            {
                directories.Remove(toRemove.getDirString());
            }
            if (toRemove.hotkey != null)
            {
                if (hotkeys.ContainsKey(toRemove.hotkey))
                {
                    hotkeys.Remove(toRemove.hotkey);
                }
            }
            if (toRemove.sequence != null)
            {
                if (sequences.ContainsKey(toRemove.sequence))
                {
                    sequences.Remove(toRemove.sequence);
                }
            }
            return true;
        }

        public static bool rename(string newName)
        {
            // If a file with the new name exists, the rename fails and nothing changes. A list
            // that was never saved only takes the new name, and its file is created on the next
            // save.
            string newFileName = sanatizeString(newName) + ".destList";
            if (File.Exists(newFileName))
            {
                return false;
            }
            if (File.Exists(listFileName))
            {
                File.Move(listFileName, newFileName);
            }
            listName = newName;
            listFileName = newFileName;
            return true;
        }

        public static void delete()
        {
            hotkeys.Clear();
            sequences.Clear();
            directories.Clear();
            // Requires listFileName to be set: File.Delete throws on null, but does nothing if the
            // file is already gone.
            File.Delete(listFileName);
            listFileName = null;
            listName = null;
        }

        public static int load(string destListName)
        {
            listName = destListName;
            listFileName = sanatizeString(listName) + ".destList";
            // The maps are cleared before the file check, so a name with no file loads as an empty
            // list under that name.
            hotkeys.Clear();
            sequences.Clear();
            directories.Clear();
            if (!File.Exists(listFileName))
            {
                return 0;
            }
            string allFile = File.ReadAllText(listFileName);
            // Splitting on '\n' and then trimming each line also handles CRLF line endings.
            foreach (string line in allFile.Split('\n'))
            {
                string row = line.Trim();
                // Lines that are blank, or one character after trimming, are skipped.
                if (row.Length <= 1)
                {
                    continue;
                }
                // Row layout is directory, tab, hotkey, tab, sequence. Trim also strips trailing
                // tabs, so a saved row with no sequence has two fields and one with neither key
                // has one field.
                string[] splitRow = row.Split('\t');
                actionType action = actionType.move;
                if (splitRow[0].StartsWith("[Copy]"))
                {
                    action = actionType.copy;
                    // Substring(7) drops "[Copy]" and the following space, matching the text
                    // getDirString writes.
                    splitRow[0] = splitRow[0].Substring(7);
                }
                try
                {
                    // A missing folder is created so that the saved destination comes back; if
                    // creation throws, the row is skipped.
                    if (!Directory.Exists(splitRow[0]))
                    {
                        Directory.CreateDirectory(splitRow[0]);
                    }
                }
                catch (Exception)
                { continue; } // no folder: leave the row out, so that its hotkey and sequence are not registered
                // setHotkey and setSequence register their keys before add runs, and add then sets
                // the same map entries again.
                destination theDest = new destination(splitRow[0], action);
                if (splitRow.Length == 3)
                {
                    if (splitRow[1].Length > 0)
                    {
                        theDest.setHotkey(splitRow[1]);
                    }
                    if (splitRow[2].Length > 0)
                    {
                        theDest.setSequence(splitRow[2]);
                    }
                }
                else if (splitRow.Length == 2)
                {
                    if (splitRow[1].Length > 0)
                    {
                        theDest.setHotkey(splitRow[1]);
                    }
                }
                destinations.add(theDest);
            }

            // Returns how many destinations were loaded, or 0 when there is no file.
            return directories.Count;
        }

        public static void save()
        {
            if (listFileName == null || listFileName.Length < 1)
            {
                return;
            }

            string toWrite = "";
            foreach (KeyValuePair<string, destination> dest in directories)
            {
                // A null hotkey or sequence becomes an empty field, which load accepts.
                toWrite += dest.Value.getDirString() + "\t" + dest.Value.hotkey + "\t" + dest.Value.sequence + "\n";
            }
            // An empty list does not create a new file, but it does empty an existing one.
            if (toWrite.Length < 1 && !File.Exists(listFileName))
            {
                return;
            }
            File.WriteAllText(listFileName, toWrite);
        }



    }
}
