/*
 * Tests that drive the destination and list-naming dialogs through the Harness, then check the
 * saved .destList text and what destinations.load rebuilds from it. Because a dialog's ShowDialog
 * blocks the calling method, each test schedules its answer with whenShown before making the call
 * that opens the dialog, and the polling timer answers from inside the modal loop. Each test
 * starts the main form in its own empty program folder, so lists and settings from other tests do
 * not carry over.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static moveQueue.Harness;

namespace moveQueue
{
    public class DestinationTests
    {
        [Fact]
        public void anAddedDestinationIsSavedAndQueuesFilesByHotkeyAndBySequence()
        {
            string programFolder = newFolder();
            string target = newFolder();
            string files = newFolder();
            string first = makeFile(files, "first.txt", 1);
            string second = makeFile(files, "second.txt", 1);
            moveQueue form = start(programFolder);

            whenShown<destForm>(dialog =>
            {
                get<TextBox>(dialog, "folderText").Text = target;
                get<RadioButton>(dialog, "copyRadio").Checked = true;
                // The handler is called directly with Shift+F2, which the dialog records as "F2+
                // SHIFT".
                call(dialog, "hotkeyText_KeyDown", null, new KeyEventArgs(Keys.Shift | Keys.F2));
                get<TextBox>(dialog, "sequenceText").Text = "ab";
                click(dialog, "okBtn");
            });
            form.addNew();
            // A saved line is the folder, with a "[Copy] " prefix for copy, then a tab, the
            // hotkey, a tab, the sequence and a newline; with no list yet, the test expects the
            // list file to be "(New)".
            Assert.Equal("[Copy] " + target + "\tF2+ SHIFT\tab\n", File.ReadAllText(Path.Combine(programFolder, "(New).destList")));

            form.selectDir(files);
            select(form, first);
            press(form, Keys.Shift | Keys.F2);
            // Column 4 of a file row shows the destination the file is queued for.
            Assert.Equal("[Copy] " + target, row(form, first).SubItems[4].Text);
            select(form, second);
            press(form, Keys.A);
            press(form, Keys.B);
            // The typed letters show in sequenceLbl until Space queues the selected file by that
            // sequence.
            Assert.Equal("ab", get<Label>(form, "sequenceLbl").Text);
            press(form, Keys.Space);
            Assert.Equal("[Copy] " + target, row(form, second).SubItems[4].Text);
            whenShown(dialog => dialog.Text == "Browse For Folder", dialog => dialog.AcceptButton.PerformClick()); // OK with no folder chosen
            press(form, Keys.Space);
            Assert.Equal("[Copy] " + target, row(form, second).SubItems[4].Text);

            // Reloading from disk checks that both the hotkey and the sequence indexes are rebuilt
            // from the saved line.
            destinations.load("(New)");
            Assert.Equal(actionType.copy, destinations.hotkeys["F2+ SHIFT"].action);
            Assert.Equal(target, destinations.sequences["ab"].destDir.FullName);
            form.Dispose();
        }

        [Fact]
        public void aHotkeyClearedByEditingIsGoneAfterSaveAndLoad()
        {
            string programFolder = newFolder();
            string target = newFolder();
            string blocked = makeFile(target, "file.txt", 1).Replace('\\', '/') + "/cannot"; // its folder cannot be made
            // A move line has no prefix: folder, tab, hotkey, tab, sequence; the second line's
            // folder sits under a file.
            File.WriteAllText(Path.Combine(programFolder, "work.destList"), target + "\tF3\tx\n" + blocked + "\tF5\t\n");
            moveQueue form = start(programFolder);
            // The line whose folder cannot be made is expected not to register its F5 hotkey.
            Assert.False(destinations.hotkeys.ContainsKey("F5"));
            get<ListView>(form, "destListView").Items[0].Selected = true;

            whenShown<destForm>(dialog =>
            {
                click(dialog, "clearHotkeyBtn");
                click(dialog, "okBtn");
            });
            call(form, "editItem");

            // Only the editable entry is written back, now with an empty hotkey field and its
            // sequence kept.
            Assert.Equal(target + "\t\tx\n", File.ReadAllText(Path.Combine(programFolder, "work.destList")));
            destinations.load("work");
            Assert.Empty(destinations.hotkeys);
            Assert.Equal("x", destinations.directories[target].sequence);
            form.Dispose();
        }

        [Fact]
        public void aRenamedListKeepsItsDestinationsUnderTheNewName()
        {
            string programFolder = newFolder();
            string target = newFolder();
            File.WriteAllText(Path.Combine(programFolder, "old.destList"), target + "\tF4\t\n");
            File.WriteAllText(Path.Combine(programFolder, "taken.destList"), "");
            moveQueue form = start(programFolder);
            form.selectList("old");

            // Schedules the answer first, because renameListBtn_Click waits on the modal dialog.
            Action<string> rename = name =>
            {
                whenShown<renameList>(dialog =>
                {
                    get<TextBox>(dialog, "nameText").Text = name;
                    click(dialog, "okBtn");
                });
                call(form, "renameListBtn_Click", null, EventArgs.Empty);
            };

            // another list's name: nothing is renamed, and the log says so
            rename("taken");
            Assert.True(File.Exists(Path.Combine(programFolder, "old.destList")));
            Assert.Equal("old", get<ComboBox>(form, "destComboBox").SelectedItem);
            Assert.Contains("a list named \"taken\" already exists", logText(form));

            rename("renamed");

            Assert.False(File.Exists(Path.Combine(programFolder, "old.destList")));
            Assert.Equal("renamed", get<ComboBox>(form, "destComboBox").SelectedItem);
            // The new name is also kept in settings as the last list used.
            Assert.Equal("renamed", settings.lastDestinationList);
            destinations.load("renamed");
            Assert.Equal(target, destinations.hotkeys["F4"].destDir.FullName);

            // Delete List leaves no list selected; a second Delete List, Rename List and Add Item then do nothing
            call(form, "deleteListBtn_Click", null, EventArgs.Empty);
            Assert.False(File.Exists(Path.Combine(programFolder, "renamed.destList")));
            call(form, "deleteListBtn_Click", null, EventArgs.Empty);
            call(form, "renameListBtn_Click", null, EventArgs.Empty);
            bool asked = false;
            // The returned timer is stopped after addNew, so an unfired poll cannot answer a
            // dialog from a later step; asked staying false shows that no dialog opened.
            System.Windows.Forms.Timer poll = whenShown<destForm>(dialog => { asked = true; click(dialog, "cancelBtn"); });
            form.addNew();
            poll.Stop();
            Assert.False(asked);
            // Deleting the selected list leaves the other list's file in place.
            Assert.True(File.Exists(Path.Combine(programFolder, "taken.destList")));
            form.Dispose();
        }

        // a wrong OK leaves the naming dialog open with what was typed, for a corrected OK
        [Fact]
        public void aWrongOkKeepsTheNamingDialogOpen()
        {
            string programFolder = newFolder();
            string target = newFolder();
            string missing = Path.Combine(target, "missing");
            moveQueue form = start(programFolder);
            string keptFolder = null, keptName = null;
            System.Windows.Forms.Timer retry = null; // stopped, so that a dialog that closed leaves no poll behind

            // dismissMessageBox is scheduled before the click, because the message box blocks
            // inside the OK handler; the retry poll, scheduled after the click returns, finds the
            // same dialog still open.
            whenShown<destForm>(dialog =>
            {
                get<TextBox>(dialog, "folderText").Text = missing;
                dismissMessageBox();
                click(dialog, "okBtn");
                retry = whenShown<destForm>(again =>
                {
                    keptFolder = get<TextBox>(again, "folderText").Text;
                    get<TextBox>(again, "folderText").Text = target;
                    click(again, "okBtn");
                });
            });
            form.addNew();
            retry.Stop();
            Assert.Equal(missing, keptFolder);
            // The corrected OK saves a move entry with empty hotkey and sequence fields.
            Assert.Equal(target + "\t\t\n", File.ReadAllText(Path.Combine(programFolder, "(New).destList")));

            whenShown<destForm>(dialog =>
            {
                get<TextBox>(dialog, "folderText").Text = target; // already in the list
                dismissMessageBox();
                click(dialog, "okBtn");
                // The repeated folder is refused, and Cancel then leaves the list with its single
                // entry.
                retry = whenShown<destForm>(again => click(again, "cancelBtn"));
            });
            form.addNew();
            retry.Stop();
            Assert.Single(destinations.directories);

            whenShown<renameList>(dialog =>
            {
                // A blank name is expected to be refused without closing the dialog, as the kept "
                // " below shows.
                get<TextBox>(dialog, "nameText").Text = " ";
                click(dialog, "okBtn");
                retry = whenShown<renameList>(again =>
                {
                    keptName = get<TextBox>(again, "nameText").Text;
                    get<TextBox>(again, "nameText").Text = "renamed";
                    click(again, "okBtn");
                });
            });
            call(form, "renameListBtn_Click", null, EventArgs.Empty);
            retry.Stop();
            Assert.Equal(" ", keptName);
            Assert.True(File.Exists(Path.Combine(programFolder, "renamed.destList")));
            form.Dispose();
        }
    }
}
