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
                call(dialog, "hotkeyText_KeyDown", null, new KeyEventArgs(Keys.Shift | Keys.F2));
                get<TextBox>(dialog, "sequenceText").Text = "ab";
                click(dialog, "okBtn");
            });
            form.addNew();
            Assert.Equal("[Copy] " + target + "\tF2+ SHIFT\tab\n", File.ReadAllText(Path.Combine(programFolder, "(New).destList")));

            form.selectDir(files);
            select(form, first);
            press(form, Keys.Shift | Keys.F2);
            Assert.Equal("[Copy] " + target, row(form, first).SubItems[4].Text);
            select(form, second);
            press(form, Keys.A);
            press(form, Keys.B);
            Assert.Equal("ab", get<Label>(form, "sequenceLbl").Text);
            press(form, Keys.Space);
            Assert.Equal("[Copy] " + target, row(form, second).SubItems[4].Text);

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
            File.WriteAllText(Path.Combine(programFolder, "work.destList"), target + "\tF3\tx\n");
            moveQueue form = start(programFolder);
            get<ListView>(form, "destListView").Items[0].Selected = true;

            whenShown<destForm>(dialog =>
            {
                click(dialog, "clearHotkeyBtn");
                click(dialog, "okBtn");
            });
            call(form, "editItem");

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
            moveQueue form = start(programFolder);

            whenShown<renameList>(dialog =>
            {
                get<TextBox>(dialog, "nameText").Text = "renamed";
                click(dialog, "okBtn");
            });
            call(form, "renameListBtn_Click", null, EventArgs.Empty);

            Assert.False(File.Exists(Path.Combine(programFolder, "old.destList")));
            Assert.Equal("renamed", get<ComboBox>(form, "destComboBox").SelectedItem);
            Assert.Equal("renamed", settings.lastDestinationList);
            form.Dispose();
            destinations.load("renamed");
            Assert.Equal(target, destinations.hotkeys["F4"].destDir.FullName);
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
            Assert.Equal(target + "\t\t\n", File.ReadAllText(Path.Combine(programFolder, "(New).destList")));

            whenShown<renameList>(dialog =>
            {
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
