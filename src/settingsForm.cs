/*
 * Runs the settings dialog, which moves values between its controls and the static settings
 * object, saves them to an ini file and applies their side effects. loadSettings reads the file if
 * it exists, otherwise saves the current values, then calls applySettings. The OK button copies
 * the controls into settings through applyFormSettings, applies them and writes the file with
 * saveSettings. settings_Load copies settings back into the controls when the form loads. A user
 * close only hides the form, so the same instance is reused. The About text built in the
 * constructor is also reused as the comment header of the saved file.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.Win32;
using System.Diagnostics;
using System.IO;
using IWshRuntimeLibrary;
using System.Xml.Serialization;

namespace moveQueue
{
    public partial class settingsForm : Form
    {
        /// <summary>
        /// The main form, used for logging and for rebuilding its right-click menu whenever
        /// settings are applied.
        /// </summary>
        public moveQueue parentForm;

        public FileInfo exeFile;

        string appName;
        public string versionInfo;

        public settingsForm(moveQueue parentToSet)
        {
            parentForm = parentToSet;

            // set custom icon
            Icon = Cliver.IconRoutines.HostIcon;

            // The designer controls must exist before the About box below is filled.
            InitializeComponent();

            appName = "moveQueue";
            versionInfo = appName + " v0.2";
            // save reference to this location

            exeFile = new FileInfo(Assembly.GetExecutingAssembly().Location);

            // populate "About" section
            about.Clear();
            // The About text is appended piece by piece so that the folder path and website can go
            // in as links, which about_LinkClicked opens.
            about.AppendText(versionInfo + "   -   Build TimeStamp: " + RetrieveLinkerTimestamp() + Environment.NewLine + "Program Folder: ");
            RichTextBoxNative.InsertLink(about, exeFile.DirectoryName);
            about.AppendText(Environment.NewLine + Environment.NewLine + "Website: ");
            RichTextBoxNative.InsertLink(about, "http://apps.example/moveQueue");
            about.AppendText(Environment.NewLine + "Anyone is free to use and redistribute this program." + Environment.NewLine + "See the readme.txt file for license details."
                + Environment.NewLine + Environment.NewLine + "Acknowledgements:"
                + Environment.NewLine + "Icon extraction routine by Alex Doe, iconlib.example"
                + Environment.NewLine + "Additional Icon code by Sam Roe, iconcode.example"
                + Environment.NewLine);

            // The box is read-only, so the menu's Clear item leaves its text alone.
            about.ContextMenuStrip = utility.rtbContextMenu();
            about.Select(10, 10);
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            // applyFormSettings always returns true, so the save and hide always follow.
            if (applyFormSettings())
            {
                saveSettings();
                this.Hide();
            }
        }

        private void cancleBtn_Click(object sender, EventArgs e)
        {
            this.Hide();
        }
        public bool applyFormSettings()
        {
            settings.hideOnClose = closeTrayCheck.Checked;
            settings.startWithWindows = startWithWinCheck.Checked;
            settings.allowFocusStealing = allowFocusStealingCheck.Checked;
            settings.destsInContextMenu = destsInContextMenuCheck.Checked;

            // List position maps to the enum as 0 rename, 1 overwrite, 2 skip, matching the
            // designer item order and settings_Load. With no selection (-1), the previous action
            // is kept.
            switch (nameConfiltActionBox.SelectedIndex)
            {
                case 0:
                    settings.nameConflictAction = nameConflictActions.rename;
                    break;

                case 1:
                    settings.nameConflictAction = nameConflictActions.overwrite;
                    break;

                case 2:
                    settings.nameConflictAction = nameConflictActions.skip;
                    break;

            }

            applySettings();

            return true;
        }

        public void applySettings()
        {
            // The context menu is rebuilt before the registry step, so a destsInContextMenu change
            // still takes effect if the registry write throws.
            parentForm.buildRightClickMenu();

            try
            {
                /// manages settings
                if (settings.startWithWindows)
                {// set registry key for startup
                    // Values under the current user's Run key start at logon. This one is named
                    // mainForm and launches the quoted executable path with -starthidden.
                    RegistryKey Key = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                    Key.SetValue("mainForm", "\"" + Application.ExecutablePath + "\" -starthidden", RegistryValueKind.String);
                    Key.Close();
                }
                else
                {// remove key (if it's there; unneeded error handling)
                    RegistryKey Key = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);

                    // Passing false makes deleting an absent value a no-op rather than an
                    // exception.
                    Key.DeleteValue("mainForm", false);
                    Key.Close();
                }
            }
            catch (Exception except)
            {
                // Registry failures are only logged at Standard priority, and the other settings
                // stay applied.
                parentForm.log("Could net set registry key to run on startup. " + except.ToString(), logPriority.Standard);
            }
        }

        public void loadSettings()
        {
            // first see if settings file can be found (same folder as exe)
            bool usingDefaults = true;
            // A relative name, resolved against the working directory that Program sets to the
            // program folder.
            string settingsFileName = appName + "_settings.ini";

            if (System.IO.File.Exists(settingsFileName))
            {
                usingDefaults = false;

                try
                {// if it is, deserialize that
                    
                    // Any exception from loading shows its message and falls back to the values
                    // settings already holds.
                    settings.load(settingsFileName);
                }
                catch (Exception er)
                {
                    // show a messagebox with error info
                    MessageBox.Show(er.Message);

                    // fallback to defaults
                    usingDefaults = true;
                }
            }

            // Saving here writes a file from the current values, so the next start finds one to
            // load.
            if (usingDefaults)
            {
                // write log indicating that this happened
                parentForm.log("Could not read settings file, falling back to defaults.", logPriority.Standard);

                // save what we've got
                saveSettings();
            }

            // apply them to main form behaviour
            applySettings();
        }

        public void saveSettings()
        {
            string comments = "";
            string settingsFileName = appName + "_settings.ini";

            // build comment text; this'll be tacked onto serialized settings so real life file has some helpful info
            foreach (string s in about.Text.Split('\n'))
            {
                // Each About line, blank ones included, becomes a trimmed line prefixed with a
                // semicolon.
                comments = comments + "; " + s.Trim() + Environment.NewLine;              
            }

            comments = comments + Environment.NewLine + "; Note: this file is re-written often by the main executable; make manual edits when the program is closed." + Environment.NewLine + "; Saved Settings Follow: " + Environment.NewLine;


            // A failed write is only logged; the settings remain applied in memory.
            try
            {
                // actually save the settings
                settings.save(settingsFileName, comments);
            }
            catch (Exception)
            {
                // log that this could not be done; any not too worried, just means extra disk writes to reload from default next time
                parentForm.log("WARNING: Could not write to settings file.", logPriority.Standard);
            }
        }

        /// <summary>
        /// Reverses the mapping in applyFormSettings, so each enum value selects its list position.
        /// </summary>
        private void settings_Load(object sender, EventArgs e)
        {
            // straightforward booleans
            closeTrayCheck.Checked = settings.hideOnClose;
            startWithWinCheck.Checked = settings.startWithWindows;
            allowFocusStealingCheck.Checked = settings.allowFocusStealing;
            destsInContextMenuCheck.Checked = settings.destsInContextMenu;

            // not as straightforward enum to index of selection list
            switch (settings.nameConflictAction)
            {
                case nameConflictActions.rename:
                    nameConfiltActionBox.SelectedIndex = 0;
                    break;

                case nameConflictActions.overwrite:
                    nameConfiltActionBox.SelectedIndex = 1;
                    break;

                case nameConflictActions.skip:
                    nameConfiltActionBox.SelectedIndex = 2;
                    break;

            }
        }

        /// <summary>
        /// Reads the first 2048 bytes of the assembly file. The PE header's file offset is stored
        /// at byte 60, and the linker timestamp sits 8 bytes past that header start. For example,
        /// if bytes 60 to 63 give 128, the timestamp is read from byte 136 as seconds since the
        /// Unix epoch. The header must lie within the first 2048 bytes, or BitConverter throws.
        /// </summary>
        private DateTime RetrieveLinkerTimestamp()
        {
            string filePath = System.Reflection.Assembly.GetCallingAssembly().Location;
            const int c_PeHeaderOffset = 60;
            const int c_LinkerTimestampOffset = 8;
            byte[] b = new byte[2048];
            Stream s = null;

            try
            {
                s = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                s.Read(b, 0, 2048);
            }
            finally
            {
                if (s != null)
                {
                    s.Close();
                }
            }

            int i = BitConverter.ToInt32(b, c_PeHeaderOffset);
            int secondsSince1970 = BitConverter.ToInt32(b, i + c_LinkerTimestampOffset);
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
            dt = dt.AddSeconds(secondsSince1970);
            // Turns the UTC build time into local time by adding the current zone's offset for
            // that moment.
            dt = dt.Add(TimeZone.CurrentTimeZone.GetUtcOffset(dt));
            return dt;
        }

        /// <summary>
        /// Lets the shell open the program folder and ignores any failure.
        /// </summary>
        private void exeLocationLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // let windows open it
            try
            {
                Process.Start(exeFile.DirectoryName);
            }
            catch (Exception) { }
        }

        private void shortcutBtn_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("A shortcut to this application will be created in your start menu. \nThe shortcut properties will be opened; and you can configure any \nprogram arguments and a shortcut key (hotkey) there.\n\nClick OK to continue...", "Create Shortcut", MessageBoxButtons.OKCancel);

            if (dr != DialogResult.OK)
                return;

            try
            {

                // The shortcut goes in the user's Start Menu Programs folder, named after appName
                // with a .lnk extension.
                string path = Environment.GetFolderPath(Environment.SpecialFolder.StartMenu) + "\\Programs\\" + appName + ".lnk";

                WshShell shell = new WshShell();
                IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(path);

                shortcut.Description = "Shortcut for " + appName;
                shortcut.WorkingDirectory = Path.GetDirectoryName(exeFile.FullName);
                shortcut.TargetPath = exeFile.FullName;
                shortcut.Save();

                // The properties verb opens the shell's properties dialog for the new shortcut,
                // where arguments and a hotkey can be set.
                ProcessStartInfo info = new ProcessStartInfo(path);
                info.Verb = "properties";
                Process.Start(info);
            }
            catch (Exception er)
            {
                // Failures are logged at Critical priority.
                parentForm.log("Error: Problem creating shortcut: " + er.ToString(), logPriority.Critical);
            }
        }
        private void settings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // don't close, that's too finalized. hide on formclosing instead
            if (e.CloseReason != CloseReason.UserClosing) return; // an exit or shutdown does close it
            // Hiding and cancelling keeps this instance alive to be shown again. Closes for any
            // other reason, such as exit or shutdown, proceed normally.
            this.Hide();
            e.Cancel = true;
        }

        private void about_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // The link text is a folder path or URL, and Process.Start hands it to the shell to
            // open.
            Process.Start(e.LinkText);
        }
    }
}
