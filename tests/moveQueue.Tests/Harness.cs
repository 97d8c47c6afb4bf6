/*
 * Gives the tests a fresh program start and reflective access to the form's private fields and
 * handlers. start resets every static setting to the values captured when Harness first
 * initialized, makes the given folder current and shows a new main form. Dialogs are answered by
 * whenShown, a Windows Forms timer that ticks on the test thread, so it also runs inside a modal
 * dialog's loop and can act on any open form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace moveQueue
{
    // starts the program's main form as Program.Main does, in a folder of the test's own
    public static class Harness
    {
        /// <summary>
        /// Includes non-public and static members, so get and call reach designer fields and
        /// private event handlers.
        /// </summary>
        private const BindingFlags anyMember = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        /// <summary>
        /// Captured once when Harness is initialized, before a test can change a setting; start
        /// writes these values back.
        /// </summary>
        private static readonly Dictionary<FieldInfo, object> defaultSettings =
            typeof(settings).GetFields(anyMember).ToDictionary(f => f, f => f.GetValue(null));

        public static string newFolder()
        {
            // The "N" format gives 32 hex digits without hyphens, so each call gets a new folder.
            string folder = Path.Combine(Path.GetTempPath(), "moveQueueTest." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        // makes folder/name and returns its path as the program writes it (folder + "\\" + name)
        public static string makeFile(string folder, string name, int bytes)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, name)));
            File.WriteAllText(Path.Combine(folder, name), new string('x', bytes));
            // Example: makeFile(dir, "a/b.txt", 1) writes dir/a/b.txt and returns dir +
            // "\\a\\b.txt".
            return folder + "\\" + name.Replace('/', '\\');
        }

        // a new start in programFolder (the folder of the exe, where the ini and lists live)
        public static moveQueue start(string programFolder)
        {
            foreach (KeyValuePair<FieldInfo, object> setting in defaultSettings)
            {
                setting.Key.SetValue(null, setting.Value);
            }
            // Lists and the ini are found through the current directory, so this choice decides
            // what the new form loads and saves.
            Environment.CurrentDirectory = programFolder;
            // With this context installed, work the form posts through
            // SynchronizationContext.Current runs on this thread's message loop.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            moveQueue form = new moveQueue();
            form.Show();
            // Processes the messages queued by showing the form, so its start-up handlers run
            // before the test goes on.
            Application.DoEvents();
            return form;
        }

        public static T get<T>(object owner, string name)
        {
            // Only fields declared on the owner's own type are found; an unknown name gives a null
            // field and a NullReferenceException.
            return (T)owner.GetType().GetField(name, anyMember).GetValue(owner);
        }

        public static object call(object owner, string name, params object[] args)
        {
            // Reflection wraps any exception thrown by the method in a TargetInvocationException.
            return owner.GetType().GetMethod(name, anyMember).Invoke(owner, args);
        }

        // a key down on the focused file list, through all of the list's KeyDown handlers
        public static void press(moveQueue form, Keys keys)
        {
            ListView fileList = get<ListView>(form, "fileList");
            fileList.Focus();
            // OnKeyDown raises KeyDown to every subscriber, as a real key press on the focused
            // list would.
            typeof(Control).GetMethod("OnKeyDown", anyMember).Invoke(fileList, new object[] { new KeyEventArgs(keys) });
        }

        public static ListViewItem row(moveQueue form, string path)
        {
            // Single throws unless exactly one row is tagged with that path.
            return get<ListView>(form, "fileList").Items.Cast<ListViewItem>().Single(item => ((fileItem)item.Tag).fullPath == path);
        }

        public static void select(moveQueue form, params string[] paths)
        {
            foreach (ListViewItem item in get<ListView>(form, "fileList").Items)
            {
                // Rows not named are deselected, so the selection is exactly the given paths.
                item.Selected = paths.Contains(((fileItem)item.Tag).fullPath);
            }
        }

        public static string[] column(moveQueue form, int index)
        {
            return get<ListView>(form, "fileList").Items.Cast<ListViewItem>().Select(item => item.SubItems[index].Text).ToArray();
        }

        public static string logText(moveQueue form)
        {
            ListView entries = get<ListView>(form.logger, "logList");
            // Column 1 of each log row holds the message text.
            return string.Join("\n", entries.Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text));
        }

        public static void pumpUntil(Func<bool> done)
        {
            // Gives up silently after 20 seconds; the caller's next assertion reports the failure.
            DateTime giveUp = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < giveUp)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        // answers the next dialog of type T that the program opens, inside its modal loop
        public static System.Windows.Forms.Timer whenShown<T>(Action<T> answer) where T : Form
        {
            // The Visible check skips a form that is open but not yet shown.
            return whenShown(form => form is T && form.Visible, form => answer((T)form));
        }

        // closes the next message box, as a person would with OK
        public static void dismissMessageBox()
        {
            // Matches the box by type name among the open forms; no timer is returned, so this
            // poll runs until a box appears.
            whenShown(form => form.GetType().Name.Contains("MessageBox"), form => form.Close());
        }

        public static System.Windows.Forms.Timer whenShown(Func<Form, bool> wanted, Action<Form> answer)
        {
            // A 50 ms Windows Forms timer ticks through the thread's message loop, so it also
            // fires while ShowDialog or MessageBox.Show is blocking.
            System.Windows.Forms.Timer poll = new System.Windows.Forms.Timer { Interval = 50 };
            poll.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(wanted);
                if (dialog != null)
                {
                    // Stopped before answering, so each answer runs once, even when it opens a new
                    // modal loop or schedules a nested whenShown.
                    poll.Stop();
                    answer(dialog);
                }
            };
            poll.Start();
            return poll;
        }

        public static void click(Form dialog, string buttonName)
        {
            // PerformClick raises Click; a button with a DialogResult, such as cancelBtn, also
            // sets it on its form.
            get<Button>(dialog, buttonName).PerformClick();
        }
    }
}
