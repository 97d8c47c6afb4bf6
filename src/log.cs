/*
 * An event log window. add stamps each message with the time, appends it as a row, trims the list
 * to 9999 rows and may bring the window forward. When the user closes the window it is only
 * hidden, so the same instance and its history stay in use. Ctrl+C copies the selected rows as
 * tab-separated lines, and Ctrl+A selects all rows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace moveQueue
{
    public partial class log : Form
    {
        private moveQueue parent;
        public string lastLogged;
        public log(moveQueue parentToSet)
        {
            this.Icon = Cliver.IconRoutines.HostIcon;
            InitializeComponent();
            parent = parentToSet;
            lastLogged = "";
        }
        /// <summary>
        /// This constructor leaves parent and lastLogged null.
        /// </summary>
        public log()
        {
            InitializeComponent();
        }

        private void dismissBtn_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void log_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.UserClosing) return; // an exit or shutdown does close it
            this.Hide();
            // Cancelling the close keeps the rows, so a later showForm shows them again.
            e.Cancel = true;
        }

        public void add(string logItem, bool showform)
        {
            // With focus stealing turned off in settings, the caller's request to show the window
            // is ignored.
            if (!settings.allowFocusStealing)
            {
                showform = false;
            }
            ListViewItem itm = new ListViewItem(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            itm.SubItems.Add(logItem.Trim());
            // lastLogged holds the latest entry as "timestamp: text" for other code to read.
            lastLogged = itm.Text + ": " + logItem.Trim();
            logList.Items.Add(itm);
            // Each add beyond 9999 rows drops the oldest row, so the count stays at 9999.
            if (logList.Items.Count > 9999)
            {
                logList.Items.RemoveAt(0);
            }
            numLogged.Text = "Total log entries: " + logList.Items.Count.ToString();
            if (showform)
            {
                showForm();
            }
        }
        public void add(string logItem)
        {
            add(logItem, false);
        }

        public void showForm()
        {
            this.Visible = true;
            this.WindowState = FormWindowState.Normal;
            // Setting TopMost on and then off raises the window above others once without leaving
            // it pinned on top.
            this.TopMost = true;
            this.Activate();
            this.TopMost = false;
        }

        private void logList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.Control | Keys.C))
            {
                string selectedText = "";
                foreach (ListViewItem itm in logList.Items)
                {
                    if (itm.Selected)
                    {
                        selectedText += itm.SubItems[0].Text + "\t" + itm.SubItems[1].Text + Environment.NewLine;
                    }
                }
                if (selectedText.Length > 0)
                {
                    Clipboard.SetText(selectedText);
                }
                // SuppressKeyPress stops the key from also reaching the ListView.
                e.Handled = e.SuppressKeyPress = true;
            }
            if (e.KeyData == (Keys.Control | Keys.A))
            {
                foreach (ListViewItem itm in logList.Items)
                {
                    itm.Selected = true;
                }
                e.Handled = e.SuppressKeyPress = true;
            }
        }

        private void log_Load(object sender, EventArgs e)
        {

        }

        private void clearBtn_Click(object sender, EventArgs e)
        {
            logList.Items.Clear();
            // The clear is itself logged, so the list holds one entry afterwards and the count
            // reads 1.
            this.add("Log Cleared.");
        }
    }
}
