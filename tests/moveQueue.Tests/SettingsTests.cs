/*
 * Checks that settings survive a round trip through the settings file. One test changes controls
 * in the settings window, confirms with OK and restarts in the same folder. The other writes an
 * ini file with a value that cannot be parsed, then expects the load to fail, a logged fallback
 * and the file rewritten with defaults.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static moveQueue.Harness;

namespace moveQueue
{
    public class SettingsTests
    {
        [Fact]
        public void aChangeMadeInTheSettingsWindowIsThereAfterARestart()
        {
            string programFolder = newFolder();
            moveQueue form = start(programFolder);
            settingsForm window = form.currentSettings;
            form.showSettings();
            string about = get<RichTextBox>(window, "about").Text;
            Assert.Contains("Program Folder: " + window.exeFile.DirectoryName, about);
            Assert.Contains("Website: http://apps.example/moveQueue", about);

            get<CheckBox>(window, "closeTrayCheck").Checked = true;
            get<CheckBox>(window, "destsInContextMenuCheck").Checked = true;
            // Index 2 of this box should map to nameConflictActions.skip, which is asserted after
            // the restart.
            get<ComboBox>(window, "nameConfiltActionBox").SelectedIndex = 2;
            click(window, "okBtn");
            Assert.False(window.Visible);
            // A close with reason ApplicationExitCall must go through, leaving Cancel false.
            FormClosingEventArgs exit = new FormClosingEventArgs(CloseReason.ApplicationExitCall, false);
            call(window, "OnFormClosing", exit);
            Assert.False(exit.Cancel);
            form.Dispose();

            // A second start in the same folder reads the saved file into the shared settings, so
            // the form can be disposed at once and the values checked afterwards.
            start(programFolder).Dispose();
            Assert.True(settings.hideOnClose);
            Assert.True(settings.destsInContextMenu);
            // This option was left untouched and should still be false.
            Assert.False(settings.allowFocusStealing);
            Assert.Equal(nameConflictActions.skip, settings.nameConflictAction);
        }

        [Fact]
        public void aValueThatDoesNotParseFallsBackToTheDefaults()
        {
            string programFolder = newFolder();
            string ini = Path.Combine(programFolder, "moveQueue_settings.ini");
            // The comment line and the blank line should be skipped, but "sometimes" names no
            // conflict action, so load is expected to throw ArgumentException.
            File.WriteAllText(ini, "; comment=ignored\n\nhideOnClose=True\nnameConflictAction=sometimes\n");
            Assert.Throws<ArgumentException>(() => settings.load(ini));

            dismissMessageBox();
            moveQueue form = start(programFolder);
            Assert.Contains("Could not read settings file, falling back to defaults.", logText(form));
            // The fallback rewrites the file with defaults, where the conflict action is rename.
            Assert.Contains("nameConflictAction=rename", File.ReadAllText(ini));
            form.Dispose();
        }
    }
}
