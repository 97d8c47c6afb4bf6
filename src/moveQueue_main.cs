/*
 * Main window of a file-queueing tool. The user scans a folder into a list and gives each row a
 * move, copy or delete action, by hotkey, typed sequence, context menu, drag and drop or folder
 * browser. The queued actions then run one at a time on a background worker. Assignments live in
 * actionList, keyed by the path text in the file list's first column, and the file, directory and
 * byte counters must change together with it, as assignDestination and doOneAction do. Destination
 * lists are found as .destList files and shown in the side panel and right-click menu. A
 * named-pipe worker lets later launches hand over their command line and get this window's handle
 * back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;

namespace moveQueue
{
    /// <summary>
    /// One form holds both the interface and the queue state. The control fields declared near the
    /// end are created by InitializeComponent, which the constructor calls before touching any of
    /// them.
    /// </summary>
    public class moveQueue : Form
    {
        /// <summary>
        /// Sequential layout matching the Win32 RECT so it can sit inside WINDOWPLACEMENT.
        /// Serializable lets it travel with the placement through BinaryFormatter.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left, Top, Right, Bottom;

            public RECT(int left, int top, int right, int bottom)
            {
                Left = left;
                Top = top;
                Right = right;
                Bottom = bottom;
            }
        }

        [Serializable]
        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int X;
            public int Y;

            public POINT(int x, int y)
            {
                X = x;
                Y = y;
            }
        }

        /// <summary>
        /// Marshalled layout for Get/SetWindowPlacement. It is serialized as a whole into
        /// settings.winPlacementBinString and restored on load, which is why it and its member
        /// structs are marked Serializable.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential)]
        public struct WINDOWPLACEMENT
        {
            public int length;
            public int flags;
            public int showCmd;
            public POINT minPosition;
            public POINT maxPosition;
            public RECT normalPosition;
        }

        /// <summary>
        /// Applied in moveQueue_Load to restore the saved size, position and show state in one
        /// call.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowPlacement")]
        private static extern bool SetWindowPlacement(nint hWnd, [In] ref WINDOWPLACEMENT lpwndpl);

        /// <summary>
        /// Read on resize end and on close; the out struct lands in the winPlacement field before
        /// it is serialized.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool GetWindowPlacement(nint hWnd, out WINDOWPLACEMENT lpwndpl);

        /// <summary>
        /// FindFirstFile, FindNextFile and FindClose drive RecurseDirectory so the scan can use the
        /// \\?\ long-path prefix; a handle from FindFirstFile is closed with FindClose once the
        /// walk ends.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr FindFirstFile(String lpFileName, out WIN32_FIND_DATA lpFindFileData);

        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        public static extern Boolean FindNextFile(
            IntPtr hFindFile,
            out WIN32_FIND_DATA lpFindFileData
        );
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool FindClose(IntPtr hFindFile);

        /// <summary>
        /// Used by formActive to map the foreground window to the id of the process that owns it.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern int GetWindowThreadProcessId(nint hWnd, out int lpdwProcessId);

        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        private static extern nint GetForegroundWindow();

        #region various

        /// <summary>
        /// Order matters here: the flags are set first, and InitializeComponent then creates the
        /// controls that the following lines change. The logger is built before settingsForm so
        /// that log() works from then on.
        /// </summary>
        public moveQueue()
        {
            forceExit = false;
            loadFinished = false;
            firstHide = true;
            notifyString = "";
            executing = false;
    
            InitializeComponent();

            logger = new log(this);
            fileCounter = 0;
            // The queue starts empty, and the file, directory and byte counters start at their
            // default of zero to match it.
            actionList = new Dictionary<string , fileAction>();

            // initial state of hidden controls
            actionProgressBar.Visible = false;
            sequenceLbl.Text = "";
            sequenceLbl.Visible = false;

            Icon = Cliver.IconRoutines.HostIcon;
    
            // load or create settings
            currentSettings = new settingsForm(this);
            // Settings are loaded here, before moveQueue_Load reads column widths, sort, placement
            // and the last list from them.
            currentSettings.loadSettings();
        }


        /// <summary>
        /// Shows the tray icon before hiding so the program stays reachable. The one-time balloon
        /// tells the user how to exit, and firstHide stops it from showing again; moveQueue_Shown
        /// clears it for a start-hidden launch.
        /// </summary>
        public void hideForm()
        {
            notifyIcon.Visible = true;
            
            if (firstHide)
            {
                notifyIcon.ShowBalloonTip(10000, "moveQueue",
                    "Program hidden, right click here to terminate", ToolTipIcon.Info);

                firstHide = false;
            }
            this.Hide();
        }

        /// <summary>
        /// Brings the window back from the tray or from behind other windows. Tray clicks call it
        /// directly, and the pipe worker calls it through Invoke.
        /// </summary>
        public void showmoveQueue()
        {
            // dont bother if the form is already active
            if (isActiveWindow && Visible) return; // Mono may keep a hidden window active

            // bug fix- if already open and minimized, switching without setting to
            // normal wont take us back to normal size
            this.WindowState = FormWindowState.Normal;
            this.ShowInTaskbar = true;
            this.Visible = true;
            this.Activate();
        }


        /// <summary>
        /// forceExit makes FormClosing skip its hide-on-close branch, so the program really exits.
        /// </summary>
        private void quitBtn_Click(object sender, EventArgs e)
        {
            forceExit = true;
            Close();
        }


        /// <summary>
        /// A close takes one of two paths. A user close with hideOnClose set and no forced exit is
        /// cancelled and becomes hideForm. Every other close saves the destination list, asks the
        /// pipe worker to stop, stores the window placement and writes the settings.
        /// </summary>
        private void moveQueue_FormClosing(object sender, FormClosingEventArgs e)
        {
            // just hide to the tray if requested and the user closed the window
            if ((settings.hideOnClose) && (e.CloseReason == CloseReason.UserClosing) && (!forceExit))
            {
                hideForm();
                e.Cancel = true;
                return;
            }

            destinations.save();
            // CancelAsync only sets CancellationPending, which the pipe loop reads between
            // connections.
            pipeWorker.CancelAsync();
            // Placement is read again here, not only on ResizeEnd, so a maximize or minimize since
            // the last resize is captured too.
            GetWindowPlacement(this.Handle, out winPlacement);
            settings.winPlacementBinString = serializeToBinString(winPlacement);

            // em, on exit.
            currentSettings.saveSettings();
            notifyIcon.Dispose(); // under Mono a tray icon whose menu was opened keeps the process alive
        }


        /// <summary>
        /// Only the left button restores the window; the right button opens trayMenu, which is
        /// attached to the icon in InitializeComponent.
        /// </summary>
        private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                showmoveQueue();
            }
        }
        #endregion

        #region everything but the object creation

        /// <summary>
        /// Buffers messages for the tray balloon. Each call appends a line, and starting
        /// notifyTimer (300 ms in InitializeComponent) lets all messages queued before the tick
        /// appear in a single balloon.
        /// </summary>
        public void notify(String message)
        {
            // Keeps the append below working if the field holds null.
            if (notifyString == null) notifyString = "";
            if (notifyString.Length > 1) notifyString += "\n";
            notifyString += message;
            notifyTimer.Start();
        }

        /// <summary>
        /// Shows the collected text, then empties the buffer and stops the timer so the next notify
        /// call starts a new batch.
        /// </summary>
        private void notifyTimer_Tick(object sender, EventArgs e)
        {
            if (notifyString.Length > 1)
            notifyIcon.ShowBalloonTip(10000, "moveQueue", notifyString, ToolTipIcon.Info);

            notifyString = "";
            notifyTimer.Stop();
        }

        /// <summary>
        /// Produces "byteCount:base64". For example, a 120-byte payload gives "120:" followed by
        /// 160 Base64 characters. deSerializeBinString reads the count back to size its stream.
        /// </summary>
        public static String serializeToBinString(Object toSerialize)
        {
            byte[] retval;
            MemoryStream ms = new MemoryStream();
            BinaryFormatter bf1 = new BinaryFormatter();
            bf1.Serialize(ms, toSerialize);
            retval = ms.ToArray();
            return retval.Length + ":" + Convert.ToBase64String(retval, 0, retval.Length);
        }

        // only lets the formatter create types that belong to this program
        private sealed class ownTypesBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Resolves the type name only inside this program's assembly and ignores assemblyName.
            /// A name not found there throws SerializationException, so Deserialize fails.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type found = typeof(moveQueue).Assembly.GetType(typeName);
                if (found == null)
                    throw new System.Runtime.Serialization.SerializationException("Type not allowed: " + typeName);
                return found;
            }
        }

        /// <summary>
        /// Reverses serializeToBinString: it splits at the first colon, decodes the Base64 half and
        /// deserializes the first "length" bytes through ownTypesBinder. Any failure (no colon, a
        /// bad number, bad Base64 or a refused type) is rethrown as one "Unable to decode string!"
        /// exception with the cause inside, which moveQueue_Load catches and logs.
        /// </summary>
        public static Object deSerializeBinString(String toDeSerialize)
        {
            Object retVal = false;
            try
            {
                int length;
                byte[] memorydata;

                // first we split up the two halves
                int colon = toDeSerialize.IndexOf(':');
                // With no colon, IndexOf returns -1 and Substring(0, -1) throws, which lands in
                // the catch below.
                length = Convert.ToInt32(toDeSerialize.Substring(0, colon));
                memorydata = Convert.FromBase64String(toDeSerialize.Substring(colon+1,toDeSerialize.Length-colon-1));
                
                // then deserialized and convert back to an object now
                MemoryStream ms1 = new MemoryStream(memorydata, 0, length);
                BinaryFormatter bf1 = new BinaryFormatter();
                bf1.Binder = new ownTypesBinder();
                retVal = bf1.Deserialize(ms1);
            }
            catch (Exception e)
            {
                throw new Exception("Unable to decode string!", e);
            }
            return retVal;
        }

        /// <summary>
        /// True when the foreground window belongs to this process, which includes this program's
        /// other forms such as the log or settings windows. False when there is no foreground
        /// window.
        /// </summary>
        private static bool formActive()
        {
            IntPtr hwnd = GetForegroundWindow();
            if (hwnd == IntPtr.Zero) return false;

            Int32 processID = -1;
            GetWindowThreadProcessId(hwnd, out processID);
            
            if (Process.GetCurrentProcess().Id == processID)
                return true;
            return false;
        }


        /// <summary>
        /// Runs once after construction. It restores placement, column widths, panel state, the
        /// destination list, the directory mode and the sort from settings, then sizes the tray
        /// icon and starts the pipe listener. It sets loadFinished last so that change handlers
        /// start saving settings only after setup.
        /// </summary>
        private void moveQueue_Load(object sender, EventArgs e)
        {
            // restore last location
            if ((settings.winPlacementBinString != null) && (settings.winPlacementBinString.Length > 10))
            {
                this.SuspendLayout();
                try
                {
                    winPlacement = (WINDOWPLACEMENT)deSerializeBinString(settings.winPlacementBinString);
                    SetWindowPlacement(this.Handle, ref winPlacement);
                }
                catch (Exception ex)
                {
                    log("Warning: Bad window placement: " + ex.ToString(), logPriority.Standard);
                }
                this.ResumeLayout();
            }

            // load col widths
            string[] sizes = settings.columnSizes.Split(' ');
            for (int i = 0; (i < 5) && (i<sizes.Count()); i++)
            {
                int colWidth;
                Int32.TryParse(sizes[i], out colWidth);
                fileList.Columns[i].Width = colWidth;
            }
            
            // toggle the shown status of the destination list
            toggleDestListVisible(false);

            // set initial drop down values, then replace them with saved settings if needed
            subDirComboBox.SelectedIndex = 0;

            // amongst other things, loads the active destination list
            populateDestList(settings.lastDestinationList);

            // combo box loads faster with old selection first
            foreach (String s in subDirComboBox.Items)
            {
                // Selection works by matching text; an unknown or empty saved value keeps index 0,
                // which is "Skip Folders".
                if (s == settings.fileListDirectoryAction)
                    subDirComboBox.SelectedItem = s;
            }

            // set sorting from settings
            string[] temp = settings.fileListSort.Split(' ');
            // Expects the "column direction" form that setSort writes, for example "3 desc";
            // anything else leaves the list unsorted by setSort.
            if (temp.Count() == 2)
            {
                int colNum;
                bool columnIsGood = Int32.TryParse(temp[0], out colNum);
                bool directionIsGood = 
                    Enum.TryParse<sortDirections>(temp[1], out sortDirections setDir);    
                
                if (columnIsGood == true)
                    if ((directionIsGood) && (colNum >= 0) && (colNum <= 5))
                        setSort(colNum, setDir);
            }

            // note the dpi shift that makes 48px icons necessary for the notify tray
            System.Drawing.Size sz = SystemInformation.SmallIconSize;
            log("selecting icon size: "+sz.Width, logPriority.Debug);

            // Picks the tray icon size that matches the system small-icon width; widths other than
            // 16, 32, 48 or 64 fall back to a 256-pixel image.
            switch (sz.Width)
            {
                case 16:
                    {
                        this.notifyIcon.Icon = new System.Drawing.Icon(this.Icon, 16, 16);
                        break;
                    }
                case 32:
                    {
                        this.notifyIcon.Icon = new System.Drawing.Icon(this.Icon, 32, 32);
                        break;
                    }
                case 48:
                    {
                        this.notifyIcon.Icon = new System.Drawing.Icon(this.Icon, 48, 48);
                        break;
                    }
                case 64:
                    {
                        this.notifyIcon.Icon = new System.Drawing.Icon(this.Icon, 64, 64);
                        break;
                    }
                default:
                    {
                        this.notifyIcon.Icon = new System.Drawing.Icon(this.Icon, 256, 256);
                        break;
                    }
            }

            // start pipe for future instances of this program
            pipeWorker.RunWorkerAsync();

            // Set last because SelectedIndexChanged, ColumnWidthChanged and the subDirComboBox
            // handler check this flag; without it they would reload lists or overwrite settings
            // during the setup above.
            loadFinished = true;

            log("Program initilized.", logPriority.Standard);
        }

        // we want to be able to re-read from the file system to populate the list.
        // when we create a new list, we want to set the selected value
        public void populateDestList(string listToSelect = null)
        {
            // Remembered before Clear, which empties the items and drops the selection.
            int index = destComboBox.SelectedIndex;
            bool found = false;

            destComboBox.Items.Clear();

            // load file listings
            IEnumerable<string> files = Directory.EnumerateFiles(".\\", "*.destList");
            foreach (string fileName in files)
            {
                // cut off the directory and extension; drive letter and slashes
                string toAdd = Path.GetFileNameWithoutExtension(fileName);

                // add to the combo box and select if needed
                destComboBox.Items.Add(toAdd);
                // Setting SelectedItem raises SelectedIndexChanged, which also calls loadDestFile
                // once loading has finished.
                if (toAdd == listToSelect)
                {
                    found = true;
                    destComboBox.SelectedItem = toAdd;
                }
            }

            // reload the previous index if needed, and select something, even if it fails
            if (!found)
            {
                // may have closed the file in another window, may have never even loaded.
                destComboBox.SelectedIndex = index;

                // still nothing? then create a new dest list
                if (destComboBox.Items.Count < 1)
                    destComboBox.Items.Add("(New)");
                
                // The fallback picks the last item, which is "(New)" when it was just added to an
                // empty box.
                if (destComboBox.SelectedIndex < 0)
                    destComboBox.SelectedIndex = destComboBox.Items.Count-1;
            }

            //finally we make our destination object
            log("Loaded " + destComboBox.Items.Count + " destination lists.",logPriority.Standard);
            // Always reloads the active list, so a caller only needs this one call after lists
            // change on disk.
            loadDestFile();
        }
        
        // this reads from disk only, destination list should not have changed
        public void loadDestFile()
        {
            // The typed sequence is cleared as well, because sequence keys belong to the list
            // being replaced.
            sequenceLbl.Text = "";
            destListView.Items.Clear();

            // sanity checks
            if ((destComboBox.SelectedIndex < 0) || (destComboBox.SelectedIndex >= destComboBox.Items.Count))
            {
                log("Problem with combo box selection: can't load destinations.", logPriority.Standard);
                buildRightClickMenu();
                return;
            }
            string newFilename = destComboBox.Items[destComboBox.SelectedIndex].ToString();

            // try to laod a file, this will never fail. We set the current lists after we make sure we didn't just create it
            int destsLoaded = destinations.load(newFilename);
            // The check uses the file name that load settled on; when that file is absent, no
            // destinations are shown and no count is logged.
            if (!File.Exists(destinations.listFileName))
            {
                log("Error: file \""+ destinations.listFileName + "\"dosn't exist; no destinations to load.", logPriority.Standard);
                buildRightClickMenu(); 
                return;
            }    
            
            log("Loaded " + destsLoaded + " destinations from active list " + destinations.listName + ".", logPriority.Standard);

            // populate the list view from the active destination list
            foreach (KeyValuePair<String, destination> kvp in destinations.directories)
            {
                // Each destination owns its ListViewItem, and that same object is added to the
                // view; removeSelectedDests relies on this to remove rows through lvItem.
                destListView.Items.Add(kvp.Value.lvItem);
            }

            // this will handle an empty list
            buildRightClickMenu();
        }

        /// <summary>
        /// Replaces fileList's context menu. It holds five fixed commands and, when
        /// destsInContextMenu is set, a separator plus one entry per destination whose Tag carries
        /// that destination for destProcessor.
        /// </summary>
        public void buildRightClickMenu()
        {
            ContextMenu rClickMenu = new ContextMenu();

            rClickMenu.MenuItems.Add(new MenuItem("Open File...", openFile));
            rClickMenu.MenuItems.Add(new MenuItem("Browse for Move Destination...", this.browseForDest));
            rClickMenu.MenuItems.Add(new MenuItem("Browse for Copy Destination...", this.browseForCopyDest));
            rClickMenu.MenuItems.Add(new MenuItem("Clear Destination", this.clearDest));
            rClickMenu.MenuItems.Add(new MenuItem("Mark for Deletion", this.deleteDest));

            if (settings.destsInContextMenu)
            {
                rClickMenu.MenuItems.Add("-");
                foreach (KeyValuePair<string, destination> kvp in destinations.directories)
                {
                    // duplicate check
                    if (rClickMenu.MenuItems.ContainsKey(kvp.Value.getDirString())) continue;

                    MenuItem nextMenu = new MenuItem(kvp.Value.getDirString(), destProcessor);
                    nextMenu.Tag = kvp.Value;
                    rClickMenu.MenuItems.Add(nextMenu);
                }
            }

            fileList.ContextMenu = rClickMenu;
        }

        /// <summary>
        /// This handler and the ones below check that the sender is a MenuItem before acting on
        /// fileList's current selection.
        /// </summary>
        private void openFile(object sender, EventArgs e)
        {
            MenuItem ctl = sender as MenuItem;
            if (ctl != null)
            {
                runSelectedFiles();
            }
        }

        /// <summary>
        /// Builds a one-off move destination from the chosen folder and assigns it to every
        /// selected row; it is not added to the destination list.
        /// </summary>
        private void browseForDest(object sender, EventArgs e)
        {
            MenuItem ctl = sender as MenuItem;
            if (ctl != null)
            {
                if (folderBrowser.ShowDialog() == DialogResult.OK && Directory.Exists(folderBrowser.SelectedPath)) // Mono's browser can answer OK with no folder
                {
                    destination dest = new destination(folderBrowser.SelectedPath, actionType.move);
                    foreach (ListViewItem item in fileList.SelectedItems)
                    {
                        assignDestination(item, dest);
                    }
                }
            }
        }

        /// <summary>
        /// Same as browseForDest but with a copy action.
        /// </summary>
        private void browseForCopyDest(object sender, EventArgs e)
        {
            MenuItem ctl = sender as MenuItem;
            if (ctl != null)
            {
                if (folderBrowser.ShowDialog() == DialogResult.OK && Directory.Exists(folderBrowser.SelectedPath)) // Mono's browser can answer OK with no folder
                {
                    destination dest = new destination(folderBrowser.SelectedPath, actionType.copy);
                    foreach (ListViewItem item in fileList.SelectedItems)
                    {
                        assignDestination(item, dest);
                    }
                }
            }
        }

        /// <summary>
        /// actionType.none takes the selected rows out of the queue and blanks their destination
        /// column.
        /// </summary>
        private void clearDest(object sender, EventArgs e)
        {
            MenuItem ctl = sender as MenuItem;
            if (ctl != null)
            {
                foreach (ListViewItem item in fileList.SelectedItems)
                {
                    assignDestination(item, actionType.none);
                }
            }
        }

        /// <summary>
        /// Only queues a delete; nothing is removed from disk until executeActions runs the queue.
        /// </summary>
        private void deleteDest(object sender, EventArgs e)
        {
            MenuItem ctl = sender as MenuItem;
            if (ctl != null)
            {
                foreach (ListViewItem item in fileList.SelectedItems)
                {
                    assignDestination(item, actionType.delete);
                }
            }
        }

        /// <summary>
        /// Entry point from a destination item of the right-click menu; the destination's own
        /// action type decides between move and copy.
        /// </summary>
        private void destProcessor(object sender, EventArgs e)
        {
            MenuItem ctl = sender as MenuItem;
            if (ctl != null)
            {
                foreach (ListViewItem item in fileList.SelectedItems)
                {
                    assignDestination(item, (destination)ctl.Tag);
                }
            }
        }
        #endregion


        /// <summary>
        /// Entry to the logger that can be called from any thread. Calls from worker threads re-run
        /// on the UI thread through Invoke, Debug messages are dropped unless debug mode is on, and
        /// Critical ones also raise the notify flag passed to logger.add. The last logged text is
        /// mirrored in the status label.
        /// </summary>
        public void log(string toLog, logPriority priority = logPriority.Standard)
        {
            if (InvokeRequired) { Invoke(new Action<string, logPriority>(log), toLog, priority); return; } // Mono does not pass a control change from another thread to the form's own
            bool notify = false;
            if (priority == logPriority.Critical) notify = true;
            if ((priority == logPriority.Debug) && (!settings.debugMode)) return;
            logger.add(toLog, notify);
            lastLog.Text = logger.lastLogged;
        }

        private void settingsBtn_Click(object sender, EventArgs e)
        {
            showSettings();
        }

        public void showSettings()
        {
            currentSettings.Show();
        }

        private void showLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            logger.showForm();
        }

        private void hideBtn_Click(object sender, EventArgs e)
        {
            hideForm();
        }

        /// <summary>
        /// Keeps the serialized placement current after every move or resize, so it is ready when
        /// the form closes.
        /// </summary>
        private void moveQueue_ResizeEnd(object sender, EventArgs e)
        {
            GetWindowPlacement(this.Handle, out winPlacement);
            settings.winPlacementBinString = serializeToBinString(winPlacement);
        }

        private void pipeWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            /* message passing is a last resort, so we do a permanent setup instead of the connect/disconnect model
             * two way communication so we can hand put the window handle thats used for SetForegroundWindow()
             */
            NamedPipeServerStream pipeServer = new NamedPipeServerStream("moveQueue.CommPipe.ht8x3sGEXaTYaus4MIJHFg3A6", PipeDirection.InOut);
            
            // Cancellation is seen only here, between connections; WaitForConnection below blocks
            // until a client arrives.
            while (!pipeWorker.CancellationPending)
            {
                log("pipeWorker is awaiting a connection...", logPriority.Debug);
                pipeServer.WaitForConnection();
                // Reader and writer wrap the same pipe and are not disposed, because disposing
                // them would close pipeServer for the next loop.
                StreamReader reader = new StreamReader(pipeServer);
                StreamWriter writer = new StreamWriter(pipeServer);
                log("got a connection on the pipe, will read in data...", logPriority.Debug);
                string commandArgs = reader.ReadLine();
                if (commandArgs == null) { pipeServer.Disconnect(); continue; } // the client left without a line
                // UI work goes through Invoke because this code runs on the worker thread. Invoke
                // waits, so the window is shown before the arguments are processed.
                this.Invoke(new MethodInvoker(showmoveQueue));

                // parse and act on command line args
                if (commandArgs.Trim().Length != 0)
                {
                    processCommandLineCallBack dlg = new processCommandLineCallBack(processCommandLine);
                    // A whitespace-only line just raises the window.
                    this.Invoke(dlg, commandArgs);
                }

                // write back our window handle and return
                string handle = (string)this.Invoke(new Func<string>(() => this.Handle.ToString()));
                log("sending handle over pipe: " + handle, logPriority.Debug);

                writer.WriteLine(handle);
                writer.Flush();
                pipeServer.Flush();
                // Blocks until the client has read the reply, so Disconnect does not cut the
                // handle off.
                pipeServer.WaitForPipeDrain();
                pipeServer.Disconnect();

                log("pipeWorker iteration complete, looping...", logPriority.Debug);
            }

            pipeServer.Close();
        }

        // delagate/callbakc that allows command processing to happen back in the main thread via invoke
        private delegate void processCommandLineCallBack(string commandLine);

        // convenience wrapper that gathers this program's own command line
        public void processCommandLine()
        {
            // get comand line params and pass them along
            string commandArgs = "";
            foreach (string arg in Environment.GetCommandLineArgs())
                commandArgs += "\"" + arg + "\" ";

            processCommandLine(commandArgs.Trim());
        }

        /// <summary>
        /// Looks for -startlist= and -startdir= case-insensitively anywhere in the line, and each
        /// value ends at the next double quote, so an unquoted value runs to the end of the line.
        /// For example, in "\"app.exe\" \"-startdir=D:\In\"" the 10 characters of "-startdir=" are
        /// skipped and "D:\In" goes to selectDir.
        /// </summary>
        public void processCommandLine(string commandLine)
        {
            int startIndex = commandLine.ToLower().IndexOf("-startlist=");
            if (startIndex != -1)
            {
                string toSelect = commandLine.Substring(startIndex + 11).Split('"')[0];
                selectList(toSelect);
            }

            startIndex = commandLine.ToLower().IndexOf("-startdir=");
            if (startIndex != -1)
            {
                string toSelect = commandLine.Substring(startIndex + 10).Split('"')[0];
                selectDir(toSelect);
            }
        }

        /// <summary>
        /// Reads this process's own arguments once the window is first shown. Matching is by
        /// substring, so "starthidden" works with or without a dash, and startdir and startlist
        /// take the text after the first "=".
        /// </summary>
        private void moveQueue_Shown(object sender, EventArgs e)
        {
            foreach (string arg in Environment.GetCommandLineArgs())
            {
                if (arg.ToLower().Contains("starthidden"))
                {
                    // Clearing firstHide first suppresses the one-time balloon for a deliberate
                    // hidden start.
                    firstHide = false;
                    hideForm();
                }
                
                if (arg.ToLower().Contains("startdir"))
                {
                    char[] splitter = { '=' };
                    string[] array = arg.Split(splitter, 2);
                    if (array.Length < 2) continue;
                    selectDir(array[1].Trim());
                }

                if (arg.ToLower().Contains("startlist"))
                {
                    char[] splitter = { '=' };
                    string[] array = arg.Split(splitter, 2);
                    if (array.Length >= 2)
                        selectList(array[1].Trim());
                }
            }
        }

        /// <summary>
        /// Accepts only an existing directory. It puts the path in the text box and scans it with
        /// getFiles, which replaces the file list.
        /// </summary>
        public void selectDir(string toSelect)
        {
            if (!Directory.Exists(toSelect))
            {
                log("Error: bad directory from command line: " + toSelect, logPriority.Standard);
                return;
            }

            log("Setting initial directory via command line: " + toSelect, logPriority.Standard);
            directoryText.Text = toSelect;
            getFiles();
        }

        /// <summary>
        /// Accepts only names already in the combo box. Setting SelectedItem fires
        /// SelectedIndexChanged, which loads the list once loading has finished.
        /// </summary>
        public void selectList(string toSelect)
        {
            if (!destComboBox.Items.Contains(toSelect))
            {
                log("Error: bad list from command line: " + toSelect, logPriority.Standard);
                return;
            }

            log("Selecting list via command line: " + toSelect, logPriority.Standard);
            destComboBox.SelectedItem = toSelect;
        }

        // global keydown shortcuts; some are also handled for each control, some are here. heh.
        private void moveQueue_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape hides the window only when a window of this process is in front, as
            // formActive reports. KeyPreview on the form routes keys here before the focused
            // control gets them.
            if (e.KeyCode == Keys.Escape)
            {
                // no focus? from the tray perhaps, hide
                if (formActive())
                {
                    hideForm();
                    e.Handled = e.SuppressKeyPress = true;
                }
            }
            // Ctrl+E runs the queue from anywhere in the form.
            if ((e.Control == true) && (e.KeyCode == Keys.E))
            {
                executeActions();
                e.Handled = e.SuppressKeyPress = true;
            }
        }

        #region tray
        private void showToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showmoveQueue();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            forceExit = true;
            Close();
        }

        /// <summary>
        /// isActiveWindow feeds the early return in showmoveQueue.
        /// </summary>
        private void moveQueue_Activated(object sender, EventArgs e)
        {
            isActiveWindow = true;
        }

        private void moveQueue_Deactivate(object sender, EventArgs e)
        {
            isActiveWindow = false;
        }
        #endregion

        #region sort_getFiles

        /// <summary>
        /// Resets all five header texts and prefixes the sorted column with an arrow for asc or
        /// desc. It installs a ListViewItemComparer for the column and direction, also for none,
        /// and stores "column direction" in settings, for example "1 asc".
        /// </summary>
        public void setSort(int column, sortDirections direction)
        {
            // always replace the style sorting
            fileList.Columns[0].Text = "File Name";
            fileList.Columns[1].Text = "Size";
            fileList.Columns[2].Text = "Created";
            fileList.Columns[3].Text = "Modified";
            fileList.Columns[4].Text = "Destination";

            sortDir = direction;
            switch (sortDir)
            {
                case sortDirections.none:
                    fileList.ListViewItemSorter = new ListViewItemComparer(column, sortDir);
                    break;
                case sortDirections.asc:
                    // ▴ alt+30  ▾ alt+31
                    fileList.Columns[column].Text = "˅" + fileList.Columns[column].Text;
                    fileList.ListViewItemSorter = new ListViewItemComparer(column, sortDir);
                    break;
                case sortDirections.desc:
                    fileList.Columns[column].Text = "˄" + fileList.Columns[column].Text;
                    fileList.ListViewItemSorter = new ListViewItemComparer(column, sortDir);
                    break;
            }

            // save to settings
            settings.fileListSort = column.ToString() + " " + sortDir.ToString();
        }

        /// <summary>
        /// Cycles asc, desc, none, asc from the current direction, whichever column was clicked.
        /// For example, with Size sorted ascending, clicking Modified sorts Modified descending.
        /// </summary>
        private void fileList_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            switch (sortDir)
            {
                case sortDirections.asc:
                    setSort(e.Column, sortDirections.desc);
                    break;
                case sortDirections.desc:
                    setSort(e.Column, sortDirections.none);
                    break;
                case sortDirections.none:
                    setSort(e.Column, sortDirections.asc);
                    break;
            }
        }

        private void setDirBtn_Click(object sender, EventArgs e)
        {
            DialogResult result = folderBrowser.ShowDialog();
            if (result == DialogResult.OK)
            {
                // An OK result fills the path box and scans the folder at once.
                directoryText.Text = folderBrowser.SelectedPath;
                getFiles();
            }
        }

        // essentially a router and message builder, types are moved there from the outside functions
        // first it adds to the list, but then checks for a delete action and updates the count
        public void assignDestination(ListViewItem item, actionType type, destination dest)
        {
            // Each call builds a fresh fileAction, so settings.nameConflictAction is read at
            // assignment time and a replaced entry keeps nothing of its old action.
            fileAction toAssign = new fileAction();
            toAssign.nameConflictAction = settings.nameConflictAction;
            toAssign.theFile = (fileItem)item.Tag;

            // this is sloppy. but our other indexes use the fullpath so btw.
            if (item.SubItems[0].Text.StartsWith("["))
            {
                item.SubItems[0].Text = toAssign.theFile.fullPath;
            }

            // could be a do while but hey, sequence does its job.
            switch (type)
            {
                // Delete, move and copy share the same bookkeeping. A new key adds one to the
                // directory count, or to the file count plus fileSize, while an existing key is
                // overwritten with the counts unchanged. For example, queuing a 2,048-byte file
                // adds 1 file and 2,048 bytes, and re-queuing it as a copy changes neither.
                case actionType.delete:
                    {
                        toAssign.type = type;
                        item.SubItems[4].Text = toAssign.getActionDescription();

                        if (!actionList.ContainsKey(item.SubItems[0].Text))
                        {
                            actionList.Add(item.SubItems[0].Text, toAssign);
                            if (toAssign.theFile.isDir) 
                                actionListDirCount++;
                            else
                            { 
                                actionListFileCount++;
                                actionListSpace += toAssign.theFile.fileSize;
                            }
                        }
                        else actionList[item.SubItems[0].Text] = toAssign;

                        break;
                    }
                // Removal reverses the same counters; a row that is not in the queue just has its
                // destination text cleared.
                case actionType.none:
                    {
                        item.SubItems[4].Text = "";

                        if (actionList.ContainsKey(item.SubItems[0].Text))
                        {
                            actionList.Remove(item.SubItems[0].Text);
                            if (toAssign.theFile.isDir)
                                actionListDirCount--;
                            else
                            { 
                                actionListFileCount--;
                                actionListSpace -= toAssign.theFile.fileSize;
                            }
                        }

                        break;
                    }
                case actionType.move:
                case actionType.copy:
                    {
                        toAssign.type = type;
                        toAssign.dest = dest;
                        item.SubItems[4].Text = toAssign.getActionDescription();

                        if (!actionList.ContainsKey(item.SubItems[0].Text))
                        {
                            actionList.Add(item.SubItems[0].Text, toAssign);
                            if (toAssign.theFile.isDir)
                                actionListDirCount++;
                            else
                            { 
                                actionListFileCount++;
                                actionListSpace += toAssign.theFile.fileSize;
                            }
                        }
                        else actionList[item.SubItems[0].Text] = toAssign;

                        break;
                    }
            }

            // finally update the gui
           updateActionListInfo();
        }

        /// <summary>
        /// Overload for actions that need no destination, namely delete and none.
        /// </summary>
        public void assignDestination(ListViewItem item, actionType type)
        {
            assignDestination(item, type, null);
        }


        /// <summary>
        /// Takes the action type from the destination itself.
        /// </summary>
        public void assignDestination(ListViewItem item, destination destToSet)
        {
            assignDestination(item, destToSet.action, destToSet);
        }

        // returns an empty string if the filename isn't found
        public string getActionDescription(string fileName)
        {
            if (!actionList.ContainsKey(fileName)) return "";
            return actionList[fileName].getActionDescription();
        }

        /// <summary>
        /// Rebuilds the file list from directoryText. A folder path scans everything; otherwise the
        /// text after the last backslash is a wildcard filter, so "C:\Pics\*.jpg" scans "C:\Pics\"
        /// with "*.jpg". The subDirComboBox mode picks the depth and whether folder rows appear.
        /// Sorting is switched off during the fill and restored afterward, and queued rows get
        /// their destination text back.
        /// </summary>
        public void getFiles()
        {
            scanDirBtn.Text = "Scanning...";
            scanDirBtn.Enabled = false;
            fileList.Items.Clear();
            fileList.BeginUpdate();

            // cache the sort order and take it off (like when db inserting) for faster adding
            // gets a lot faster using windows internal file sorting and not the listview
            SortOrder oldSort = fileList.Sorting;
            fileList.Sorting = SortOrder.None;
            System.Collections.IComparer oldSorter = fileList.ListViewItemSorter;
            fileList.ListViewItemSorter = null;

            // figure out what we're scanning
            if (Directory.Exists(directoryText.Text))
            {
                searchPattern = "*";
                workingDir = new DirectoryInfo(directoryText.Text);
            }
            else
            {
                // no overloads for functions either? damn
                int loc = directoryText.Text.LastIndexOf('\\');
                String dir = directoryText.Text.Substring(0, loc+1);
                String filter = directoryText.Text.Substring(loc+1);
                    
                log("loading dir: " + dir + " with filter: " + filter, logPriority.Debug);
                if (!Directory.Exists(dir))
                {
                    log("Directory: " + directoryText.Text + " does not exist.", logPriority.Standard);
                    // This early return restores sorting and the scan button itself, because the
                    // normal exit path is skipped.
                    fileList.Sorting = oldSort;
                    fileList.ListViewItemSorter = oldSorter;
                    fileList.EndUpdate();
                    scanDirBtn.Text = "Scan Directory";
                    scanDirBtn.Enabled = true;
                    return;
                }

                searchPattern = filter;
                workingDir = new DirectoryInfo(dir);
            }

            // choose all the files in the main directory and clear the [ ] destinations
            int startCount = fileList.Items.Count;

            // -1 never reaches 0 when decremented, so "Recurse Folders" has no depth limit; 0
            // scans the top folder only.
            int level = subDirComboBox.SelectedItem.ToString() == "Recurse Folders" ? -1 : 0;
            // this function assumes we're not trailing with a slash
            fileList.BeginUpdate();            
            try
            {
                log("Loading files from directory: \"" + workingDir.FullName.TrimEnd(Path.DirectorySeparatorChar) 
                    + "\\"+ searchPattern + "\" Inlcuding subfolders: " + subDirComboBox.SelectedItem, logPriority.Standard);
                // "Include Folders" is the only mode that adds folder rows; "Recurse Folders"
                // descends but lists only files. The filter gets a leading backslash so
                // RecurseDirectory can append it to the path.
                RecurseDirectory(workingDir.FullName.TrimEnd(Path.DirectorySeparatorChar), "\\" + searchPattern, 
                    level, subDirComboBox.SelectedItem.ToString() == "Include Folders" );
            }
            catch (Exception ex)
            {
                // A failure part-way through the scan keeps the rows found so far.
                log("Error during initial file scan:" + ex.ToString(), logPriority.Standard);
            }
    
            fileList.EndUpdate();
            log("Loaded " + (fileList.Items.Count - startCount).ToString() + " files.", logPriority.Standard);

            // return these settings
            fileList.Sorting = oldSort;
            fileList.ListViewItemSorter = oldSorter;
            fileList.EndUpdate();

            scanDirBtn.Text = "Scan Directory";
            scanDirBtn.Enabled = true;
        }


        /// <summary>
        /// Walks one folder with the Win32 find calls and adds a row for each match, recursing into
        /// subfolders while level is not zero. The same filter is used at every depth, so only
        /// subfolders whose names match it are entered: "*" enters all of them, while "*.jpg"
        /// enters only folders named like that.
        /// </summary>
        private void RecurseDirectory(String directory, String filter, int level, bool includeDirs)
        {
            // Temporary variables
            IntPtr noValue = new IntPtr(-1);
            WIN32_FIND_DATA findFileData;
            IntPtr filePtr;

            // special path notation is recommended when scanning across network drives, mapped drives to net shares fail on long file names
            // http://msdn.microsoft.com/en-us/library/aa365247%28VS.85%29.aspx
            if (directory.StartsWith(@"\\")) filePtr = FindFirstFile(@"\\?\UNC\" + directory.Substring(2) + filter, out findFileData);
            else filePtr = FindFirstFile(@"\\?\" + directory + filter, out findFileData);

            // iterate through directory and add items to the list view
            if (filePtr!=noValue)
            {
                do
                {
                    // most often dirs at top, but we do it all in alpha order - dont break anything here
                    if ((findFileData.dwFileAttributes & FileAttributes.Directory) != 0 )
                    {
                        // Without this check, the "." and ".." entries would make the walk
                        // re-enter the same folder or its parent.
                        if ((findFileData.cFileName != "." && findFileData.cFileName != ".."))
                        {
                            String newDir = directory + (directory.EndsWith(@"\") ? "" : @"\") + findFileData.cFileName;
                            
                            // adds itself when it makes the file info object
                            if (includeDirs)
                            {
                                // fileCounter gives each item a running number across this scan
                                // and all later ones.
                                fileItem newItem = new fileItem(directory, findFileData, fileCounter++);
                                // Folder rows leave the size column empty.
                                ListViewItem listItem = new ListViewItem(new String[] { newItem.fullPath, "", newItem.cTime, newItem.mTime, "" });
                                listItem.Tag = newItem;
                                
                                // color any items that have been assigned
                                if (actionList.ContainsKey(newItem.fullPath))
                                    listItem.SubItems[4].Text = getActionDescription(newItem.fullPath);

                                fileList.Items.Add(listItem);
                            }

                            //now recurse that dir but adjust the level down if necessary
                            if (level != 0) RecurseDirectory(newDir, filter, level - 1, includeDirs);
                        }
                    }
                    else
                    {
                        // and handle a file
                        fileItem newItem = new fileItem(directory, findFileData, fileCounter++);
                        ListViewItem listItem = new ListViewItem(new String[] { newItem.fullPath, newItem.getSizeString(), newItem.cTime, newItem.mTime, "" });
                        listItem.Tag = newItem;
                        
                        // color any items that have been assigned
                        if (actionList.ContainsKey(newItem.fullPath))
                            listItem.SubItems[4].Text = getActionDescription(newItem.fullPath);

                        fileList.Items.Add(listItem);
                    }
                } while (FindNextFile(filePtr, out findFileData));

                FindClose(filePtr);
            }
        }

        private void scanDirBtn_Click(object sender, EventArgs e)
        {
            getFiles();
        }

        #endregion

        /// <summary>
        /// Opens the column-0 path of each selected row with the shell's default handler and logs
        /// each failure separately. The counter named safety stops the loop after 11 files, because
        /// it reaches -1 on the eleventh.
        /// </summary>
        private void runSelectedFiles()
        {
            System.Windows.Forms.ListView.SelectedIndexCollection sel = fileList.SelectedIndices;
            int safety = 10;
            foreach (int c in sel)
            {
                string filename = fileList.Items[c].SubItems[0].Text;
                log("Running file: " + filename, logPriority.Debug);
                try
                {
                    System.Diagnostics.Process.Start(filename);
                }
                catch (Exception ex)
                {
                    log("Run file command failed: " + ex.ToString(), logPriority.Standard);
                }
                safety--;
                if (safety < 0) break;
            }
        }

        /// <summary>
        /// Resets the quick-select sequence after any command key.
        /// </summary>
        public void clearSeq()
        {
            sequenceLbl.Text = "";
            sequenceLbl.Visible = false;
        }

        public void assignDestToSelected(destination dest)
        {
            foreach (ListViewItem item in fileList.SelectedItems)
            {
                assignDestination(item, dest);
            }
        }

        /// <summary>
        /// Routes file-list keys in priority order: a list hotkey first, then Delete, Enter,
        /// Backspace, Space, Ctrl+C and Ctrl+A. Any key still unhandled that maps to a letter or
        /// digit extends the quick-select sequence shown in sequenceLbl.
        /// </summary>
        private void fileList_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = false; // Mono's ListView has already marked letters handled for its type-ahead search
            // map the key to a string for dictionary lookup
            String keystroke = e.KeyData.ToString();

            // convert from 1+Shift between a plus and comma for the windows form to our regex keystroke storage
            keystroke = keystroke.ToUpper().Replace(",","+");

            // do a quick check for a preassigned hotkey; mix this in with what we're refactoring to do drive letters
            if (destinations.hotkeys.ContainsKey(keystroke))
            {
                foreach (ListViewItem item in fileList.SelectedItems)
                {
                    assignDestination(item, destinations.hotkeys[keystroke]);
                }
                clearSeq();
                e.Handled = e.SuppressKeyPress = true;
                return;
            }

            // Delete File(s)
            else if (e.KeyCode == Keys.Delete)
            {
                foreach (ListViewItem item in fileList.SelectedItems)
                {
                    assignDestination(item, actionType.delete);
                }
                e.Handled = e.SuppressKeyPress = true;
                clearSeq();
            }

            // Run File
            if (e.KeyCode == Keys.Return)
            {
                runSelectedFiles();

                e.Handled = e.SuppressKeyPress = true;
                clearSeq();
            }

            // Return File(s) To Original Filesystem Location
            if (e.KeyCode == Keys.Back)
            {
                foreach (ListViewItem item in fileList.SelectedItems)
                {
                    assignDestination(item, actionType.none);
                }
                e.Handled = e.SuppressKeyPress = true;
                clearSeq();
            }

            // use the current sequence text box or pop a dialog box
            if (e.KeyData == Keys.Space)
            {
                // A complete typed sequence applies its destination; otherwise Space falls back to
                // a folder browser and a one-off move.
                if (destinations.sequences.ContainsKey(sequenceLbl.Text))
                {
                    foreach (ListViewItem item in fileList.SelectedItems)
                    {
                        assignDestination(item, destinations.sequences[sequenceLbl.Text]);
                    }
                }
                //pop the dialog box
                else if (folderBrowser.ShowDialog() == DialogResult.OK && Directory.Exists(folderBrowser.SelectedPath)) // Mono's browser can answer OK with no folder
                {
                    destination dest = new destination(folderBrowser.SelectedPath, actionType.move);
                    foreach (ListViewItem item in fileList.SelectedItems)
                    {
                        assignDestination(item, dest);
                    }
                }

                clearSeq();
                e.Handled = e.SuppressKeyPress = true;
            }

            // copy selected items
            if (e.KeyData == (Keys.Control | Keys.C))
            {
                // Copies the column-0 paths one per line, the same text fileList_ItemDrag
                // produces.
                string copyStr = "";
                foreach(ListViewItem item in fileList.SelectedItems)
                {
                    copyStr += item.SubItems[0].Text + Environment.NewLine;
                }

                if (copyStr.Length > 0)
                {
                    Clipboard.SetText(copyStr);
                }
                clearSeq();
                e.Handled = e.SuppressKeyPress = true;
            }

            // select all items
            if (e.KeyData == (Keys.Control | Keys.A))
            {
                foreach (ListViewItem item in fileList.Items)
                {
                    item.Selected = true;
                }
                clearSeq();
                e.Handled = e.SuppressKeyPress = true;
            }

            // any other escaped keys are a part of a quick-select sequence. 
            if (!e.Handled)
            {
                // interpret the valid key presses to add to the selection sequence
                char newValue = '\0';
                // Key codes for A to Z equal the uppercase ASCII codes, so adding 32 gives
                // lowercase: A (65) becomes 'a' (97). With Shift held, the code is used as it is.
                if ((!e.Shift) && (e.KeyCode >= Keys.A) && (e.KeyCode <= Keys.Z))
                {
                    // lowercase; shift 000000
                    // uppercase; start 0100000 also ascii /32 (common 8 bit courier char-sets as integers)
                    newValue = (char)(e.KeyValue + 32);
                }
                if ((e.Shift) && (e.KeyCode >= Keys.A) && (e.KeyCode <= Keys.Z))
                {
                    newValue = (char)e.KeyValue;
                }

                // validate the digit range
                if ((e.KeyCode >= Keys.D0) && (e.KeyCode <= Keys.D9))
                    newValue = (char)e.KeyValue;

                // validate numpad range
                if ((e.KeyCode >= Keys.NumPad0) && (e.KeyCode <= Keys.NumPad9))
                {
                    // convert the keys 0123456789 above their ascii since theres no shift
                    newValue = (char)(e.KeyValue-48);
                }

                // if we got one, update displays
                if (newValue != '\0')
                {
                    sequenceLbl.Visible = true;
                    sequenceLbl.Text += newValue;

                    // The label turns dark green once its text is a key in destinations.sequences,
                    // signalling that Space will apply it.
                    if (destinations.sequences.ContainsKey(sequenceLbl.Text))
                        sequenceLbl.ForeColor = System.Drawing.Color.DarkGreen;
                    else sequenceLbl.ForeColor = System.Drawing.Color.Black;

                    e.Handled = e.SuppressKeyPress = true;
                }
            }
        }
        
        // if the submit button hasn't been formally clicked, use return as an action button too
        private void directoryText_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the path box scans, and Handled keeps the character out of the text box.
            if (e.KeyChar == '\r')
            {
                getFiles();
                e.Handled = true;
            }
        }


        /// <summary>
        /// Replaces the file list with one row per queued action. The rows are tagged with their
        /// fileItem like scanned rows, so keys and assignments still work on them, but the scanned
        /// rows are gone until the next scan.
        /// </summary>
        public void showActionList()
        {
            fileList.Items.Clear();
            fileList.Refresh();
            fileList.BeginUpdate();
            foreach (KeyValuePair<string, fileAction> kvp in actionList)
            {
                ListViewItem listItem = new ListViewItem(new String[] { 
                    kvp.Value.theFile.fullPath, kvp.Value.theFile.getSizeString(), 
                    kvp.Value.theFile.cTime, kvp.Value.theFile.mTime, getActionDescription(kvp.Value.theFile.fullPath) 
                });
                listItem.Tag = kvp.Value.theFile;
                fileList.Items.Add(listItem);
            }
            fileList.EndUpdate();
        }

        private void showActionListLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            showActionList();
        }

        #region onscreen buttons

        private void newDestList_Click(object sender, EventArgs e)
        {
            destListForm rename = new destListForm();
            DialogResult result = rename.ShowDialog();
            if (result == DialogResult.OK)
            {
                // select -1 for the selected index; load does checks and falls back to 0 if it fails to find anything.
                populateDestList();
            }
        }

        private void editDestList_Click(object sender, EventArgs e)
        {
            if (destComboBox.SelectedIndex < 0) return;
            string listFilename = destComboBox.Items[destComboBox.SelectedIndex].ToString();
            destListForm rename = new destListForm(listFilename);
            
            DialogResult result = rename.ShowDialog();
            if (result == DialogResult.OK)
            {
                populateDestList();
            }
        }
        #endregion

        #region execution.. main.

        // this is where it all comes together
        public void executeActions()
        {
            if (fileHandler.IsBusy) return; // a file is still in hand (a run, or the last file of an aborted one)
            log("Executing action list...", logPriority.Standard);
            // setExecuting must come before doOneAction, which does nothing while executing is
            // false.
            setExecuting(true);
            doOneAction();
        }

        /* for background worker thread and linkage to progress bar instead of the actual file list.
         * the single item resultingActions function is does not have threading or re-sort.
         */
        public void doOneAction()
        {
            // A cleared executing flag, as set by Abort, stops the chain here.
            if (!executing) return;

            if (actionList.Count > 0)
            {
                // snag a pair from the list and immediately pop it off until we complete or error
                KeyValuePair<string, fileAction> fileBeingActedOn = actionList.First();
                actionList.Remove(fileBeingActedOn.Key);
                if (fileBeingActedOn.Value.theFile.isDir)
                    actionListDirCount--;
                else 
                {
                    actionListFileCount--;
                    actionListSpace -= fileBeingActedOn.Value.theFile.fileSize;
                }
                // Runs fileHandler_DoWork on a pool thread. Its completion handler calls back into
                // doOneAction for the next item, so at most one file operation runs at a time.
                fileHandler.RunWorkerAsync(fileBeingActedOn.Value);
            }
            else
            {
                // An empty queue ends the run and restores the Execute button.
                log("No actions left in list, Finished!", logPriority.Standard);
                setExecuting(false);
            }
        }

        // this is its own function that fires on a queued thread
        private void fileHandler_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread and always returns the fileAction in e.Result, turning an
            // exception into an "Action failed: ..." result the completion handler can read. The
            // target path is the destination folder, a backslash and the original file name, so
            // moving "C:\In\a.txt" to "D:\Out" gives "D:\Out\a.txt".
            fileAction action = (fileAction)e.Argument;
            // log marshals itself to the UI thread, so calling it from this thread is allowed.
            log("Executing "+ action.type.ToString() +" action on: " + action.theFile.fullPath, logPriority.Standard);
            try
            {
                // do the file action and mark the result
                switch (action.type)
                { 
                    case actionType.delete:
                        action.actionResult = action.theFile.delete();
                        e.Result = action;
                        break;
                    case actionType.move:
                        string moveName = action.dest.destDir.FullName + "\\" + action.theFile.findData.cFileName;
                        action.actionResult = action.theFile.moveTo(moveName, settings.nameConflictAction);
                        e.Result = action;
                        break;
                    case actionType.copy:
                        string copyName = action.dest.destDir.FullName + "\\" + action.theFile.findData.cFileName;
                        action.actionResult = action.theFile.copyTo(copyName, settings.nameConflictAction);
                        e.Result = action;
                        break;
                }
            }
            catch (Exception ex)
            {
                // main thread will take care of cleaning up; log it here, ensure main thread is in control
                action.actionResult = "Action failed: " + ex.ToString();
                e.Result = action;
            }
        }

        private void fileHandler_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        public void updateActionListInfo()
        {
            // Builds text such as "1 file (size) / 3 directories". Exactly one uses the singular
            // form, and other counts use N0 grouping, so 1234 files shows as "1,234" under an
            // English culture. The size text comes from utility.sizeToString.
            string actionInfoString = "";

            // designed to update the actions space and number to complete when items are checked/unchecked
            if (actionListFileCount == 1)
                actionInfoString += "1 file";
            else
                actionInfoString += actionListFileCount.ToString("N0") + " files";

            actionInfoString += " (" + utility.sizeToString(actionListSpace) + ") ";

            if (actionListDirCount == 1)
                actionInfoString += "/ 1 directory";
            else
                actionInfoString += "/ " + actionListDirCount.ToString("N0") + " directories";

            actionListLink.Text = actionInfoString;

            
            {
                // Moves the progress bar to start 8 pixels right of the resized link while its
                // right edge stays fixed. For example, a bar at 158 with width 475 ends at 633; if
                // the link ends at 170, the bar moves to 178 and shrinks to 455, still ending at
                // 633.
                int oldOffset = actionProgressBar.Location.X + actionProgressBar.Width;
                actionProgressBar.Location = new System.Drawing.Point(
                    actionListLink.Location.X + actionListLink.Width + 8,
                    actionProgressBar.Location.Y);
                int newOffset = actionProgressBar.Location.X + actionProgressBar.Width;
                actionProgressBar.Width += oldOffset - newOffset;
            }
        }

        // helper to ensure visibility
        public void setExecuting(bool isExecuting)
        {
            // Re-enables the button in both states, undoing the disable that Abort applies; the
            // progress bar's visibility and the button text follow the flag.
            executeBtn.Enabled = true;

            if (!isExecuting)
            {
                actionProgressBar.Visible = false;
                executing = false;
                executeBtn.Text = "Execute";
            }
            else
            {
                actionProgressBar.Visible = true;
                executing = true;
                executeBtn.Text = "Abort";
            }
        }

        // this is the callback after a single file action is complete
        private void fileHandler_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // reset the state of the main thread after the worker completes. update the lookup
            fileAction completed = (fileAction)e.Result;

            // log errors, just turn them into blank ones.
            if (completed.actionResult.Contains(": "))
            {
                log("\"" + completed.theFile.fullPath + "\" " + completed.actionResult, logPriority.Standard);
                // For example, "Action failed: System.IO.IOException: ..." is shown as "Action
                // failed".
                completed.actionResult = completed.actionResult.Substring(0, completed.actionResult.IndexOf(":"));
            }


            foreach (ListViewItem item in fileList.Items)
            {
                // Rows are matched by their plain path text, so a row already bracketed in an
                // earlier run is not stamped again.
                if (item.SubItems[0].Text == completed.theFile.fullPath)
                {
                    // stamp the file list with the results and mark as finished ([ ] means its a part of the handled list
                    item.SubItems[0].Text = "[" + item.SubItems[0].Text + "]";
                    item.SubItems[4].Text = completed.actionResult;
                }
            }
            updateActionListInfo();

            // still running?
            if (executing)
            {
                doOneAction();
            }
            else // no, wrap up, we're finished.
            {
                setExecuting(false);
            }
        }

        private void executeBtn_Click(object sender, EventArgs e)
        {
            // Abort only clears executing. The running operation finishes, and its completion
            // handler then ends the run and re-enables this button.
            if (executing)
            {
                log("Aborting. Will stop after the current file operation finishes.", logPriority.Standard);
                executing = false;

                // lock up the ui until the thread finishes
                executeBtn.Enabled = false;
            }
            else executeActions();
        }

        private void fileList_DoubleClick(object sender, EventArgs e)
        {
            runSelectedFiles();
        }

        // helper func that encodes the columns into delimited text for the settings
        public string getColumnSizeString()
        {
            // Inverse of the width parsing in moveQueue_Load: five widths joined by single spaces.
            String sizes = "";
            for (int i = 0; i < 5; i++)
                sizes += fileList.Columns[i].Width + " ";
            return sizes.Trim();
        }

        private void fileList_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            // Ignored during setup so that the initial and restored widths do not overwrite the
            // saved string while loading.
            if (!loadFinished) return;
            settings.columnSizes = getColumnSizeString();
        }

        private void destComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // on load, the index changes before the window is done. skip the first time around
            if (loadFinished)
            {
                loadDestFile();
                // The name is stored after loading so the next start reopens this list.
                settings.lastDestinationList = (String)destComboBox.SelectedItem;
            }
        }

        private void fileList_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Drags the selected paths as plain text, one per line; destListView_DragDrop reads
            // this text back to assign a destination.
            string copyStr = "";
            foreach (ListViewItem item in fileList.SelectedItems)
            {
                copyStr += item.SubItems[0].Text + Environment.NewLine;
            }

            fileList.DoDragDrop(new DataObject(DataFormats.UnicodeText, copyStr), DragDropEffects.Copy);
        }

        public void toggleDestListVisible(bool visible)
        {
            // Showing the panel narrows fileList by the panel width plus a 5-pixel gap and
            // stretches the panel down to fileList's bottom, anchored to follow resizes. Hiding it
            // widens fileList to the form width minus 18 and shrinks the panel to the Choose Files
            // box height.
            if (visible)
            {
                showDestList.Text = "Hide";

                fileList.Width -= destListGB.Width+5;
                destListGB.Height = fileList.Location.Y - destListGB.Location.Y + fileList.Height;

                destListGB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
                renameListBtn.Visible = deleteListBtn.Visible = addDestBtn.Visible = removeDestBtn.Visible = true;
            }
            else
            {
                showDestList.Text = "Show";

                destListGB.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                fileList.Width = this.Width - 18;
                destListGB.Height = chooseFilesGB.Height;
                renameListBtn.Visible = deleteListBtn.Visible = addDestBtn.Visible = removeDestBtn.Visible = false;
            }
        }

        private void showDestList_Click(object sender, EventArgs e)
        {
            // The button text doubles as the panel's state.
            if (showDestList.Text == "Show")
                toggleDestListVisible(true);
            else
                toggleDestListVisible(false);
        }

        public void addNew()
        {
            // Adds the destination from destForm to both the list object and the view; the list is
            // saved even when the dialog is cancelled.
            if (destComboBox.SelectedIndex < 0) return; // no list to add to, as after Delete List
            destForm add = new destForm();
            DialogResult result = add.ShowDialog();
            if (result == DialogResult.OK)
            {
                destinations.add(add.newDest);
                destListView.Items.Add(add.newDest.lvItem);
            }
            destinations.save();
        }

        private void destComboBox_TextUpdate(object sender, EventArgs e)
        {
            this.log(e.ToString(), logPriority.Standard);
        }

        private void addDestBtn_Click(object sender, EventArgs e)
        {
            addNew();
        }

        public int removeSelectedDests()
        {
            // Removes the selected destinations from the list object while walking the selection,
            // but removes the view rows only afterward, because removing them inside the loop
            // would change SelectedItems while it is being enumerated. Saves the list and returns
            // the number of rows removed.
            int removed = 0;
            List<destination> itemsToRemove = new List<destination>();
            foreach (ListViewItem item in destListView.SelectedItems)
            {
                destinations.remove((destination)item.Tag);
                itemsToRemove.Add((destination)item.Tag);
            }

            destListView.BeginUpdate();
            foreach (destination item in itemsToRemove)
            {
                destListView.Items.Remove(item.lvItem);
                removed++;
            }
            destListView.EndUpdate();

            destinations.save();
            return removed;

        }

        private void removeDestBtn_Click(object sender, EventArgs e)
        {
            removeSelectedDests();
        }

        private void destListView_DoubleClick(object sender, EventArgs e)
        {
            editItem();
        }

        private void editItem()
        {
            // Only the first selected destination is edited, since the view allows a single
            // selection. The row is refreshed on OK, and the list is saved either way.
            if (destListView.SelectedIndices.Count < 1) return;

            // we can't edit multiple items at once, so just take the first one.
            int sel = destListView.SelectedIndices[0];
            destination toEdit = (destination)destListView.Items[sel].Tag;

            destForm edit = new destForm(); edit.setInfo(toEdit);
            DialogResult result = edit.ShowDialog();
            if (result == DialogResult.OK)
            {
                toEdit.updateListView();
            }
            destinations.save();
        }

        private void destListView_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts text dragged from fileList and files or folders dragged from the shell.
            if (e.Data.GetDataPresent(DataFormats.UnicodeText) || e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void destListView_DragDrop(object sender, DragEventArgs e)
        {
            // handle list item deliveries
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // dethunkify and add to list
                String[] dropString = (String[])e.Data.GetData(DataFormats.FileDrop);
                log("Procesing " + dropString.Length + " files from dragdrop.", logPriority.Standard);

                // loop through the possible folders only - no actionist integration for dir deletion yet
                foreach (string str in dropString)
                {
                    // sanity
                    try
                    {
                        string addDir = str;
                        // A dropped file stands for its parent folder; an exception for one entry
                        // is logged and the remaining entries are still added.
                        if (File.Exists(str)) addDir = Path.GetDirectoryName(str);

                        destination newDest = new destination(addDir, actionType.move);
                        destinations.add(newDest);
                        destListView.Items.Add(newDest.lvItem);
                    }
                    catch (Exception ex)
                    {
                        // invalid path or duplicate (dict throws an error i believe), just keep going.
                        log("Invalid path; skipping: " + str + " " + ex.ToString(), logPriority.Standard);
                    }
                }
            }


            // handle clipboard sets copied from our file list
            // this is hacked together via a standard text copy and not the built in data object
            if (e.Data.GetDataPresent(DataFormats.UnicodeText))
            {
                // only let us drop on an item
                ListViewHitTestInfo selected = destListView.HitTest(destListView.PointToClient(new System.Drawing.Point(e.X, e.Y)));
                // The drop point arrives in screen coordinates and is converted for HitTest; a
                // drop on empty space is refused.
                if (selected.Location == ListViewHitTestLocations.None)
                {
                    log("No destination selected. Can't drop item.", logPriority.Standard);
                    return;
                }

                string[] dropString = ((string)e.Data.GetData(DataFormats.UnicodeText)).Split('\n');
                // Length-1 because the trailing newline leaves an empty last entry. For example,
                // "a\r\nb\r\n" splits into "a\r", "b\r" and "", which counts as 2; Trim below
                // strips the leftover '\r'.
                log("Procesing " + (dropString.Length-1) + " items from dragdrop.", logPriority.Standard);

                // this still works when we can assign id's in the lv items, but let it die in an exception until then
                destination toAdd = (destination)selected.Item.Tag;

                // loop through the possible folders only - no actionist integration for dir deletion yet
                foreach (string str in dropString)
                {
                    // sanity
                    string singleFile = str.Trim();
                    if (singleFile.Length < 1) continue;
                    
                    try
                    {
                        foreach (ListViewItem item in fileList.Items)
                        {
                            // Only the first row with exactly that path is assigned.
                            if (item.SubItems[0].Text == singleFile)
                            {
                                assignDestination(item, toAdd);
                                break;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // invalid path, dunno don't care.
                        log("Invalid path; skipping: " + str, logPriority.Standard);
                    }
                }
            }
        }
        #endregion

        private void destComboBox_DropDown(object sender, EventArgs e)
        {
            // Offers "(New)" whenever the list opens, and selects the last item when nothing is
            // selected.
            if (!destComboBox.Items.Contains("(New)"))
                destComboBox.Items.Add("(New)");

            if (destComboBox.SelectedIndex < 0)
                destComboBox.SelectedIndex = destComboBox.Items.Count-1;
        }

        private void renameListBtn_Click(object sender, EventArgs e)
        {
            if (destComboBox.SelectedIndex < 0) return;
            renameList rename = new renameList(destComboBox.SelectedItem.ToString());
            DialogResult result = rename.ShowDialog();
            if (result == DialogResult.OK)
            {
                // A false rename counts as an error only when the new name differs from the
                // current one. On success, the combo item is replaced in place and the setting is
                // updated directly.
                if (!destinations.rename(rename.newName) && rename.newName != destinations.listName) // an unchanged name renames nothing
                {
                    log("Error: could not rename the list; a list named \"" + rename.newName + "\" already exists.", logPriority.Standard);
                    return;
                }
                destComboBox.Items[destComboBox.SelectedIndex] = rename.newName;
                settings.lastDestinationList = rename.newName; // Mono raises no SelectedIndexChanged for a replaced item
            }
        }

        private void deleteListBtn_Click(object sender, EventArgs e)
        {
            // only perform this on the user's action and not during any cleanup
            // the current list is shown, this deletes the file and forces a reload
            if (destComboBox.SelectedIndex < 0) return;
            // The view is cleared before the delete so that no row of the removed list stays
            // visible, and loadDestFile then reloads from whatever selection remains.
            destListView.Items.Clear();
            destinations.delete();
            destComboBox.Items.RemoveAt(destComboBox.SelectedIndex);
            loadDestFile();
        }

        private void newItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addNew();
        }

        private void editItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            editItem();
        }

        private void removeItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            removeSelectedDests();
        }

        public void openSelectedDests()
        {
            // Opens the folders of selected copy or move destinations in the shell; the counter
            // allows at most 11 of them, as in runSelectedFiles.
            int safety = 10;
            foreach (ListViewItem item in destListView.SelectedItems)
            {
                destination toOpen = (destination)item.Tag;
                if ((toOpen.action == actionType.copy) || (toOpen.action == actionType.move))
                {
                    log("Opening destination: \"" + toOpen.destDir.FullName + "\"", logPriority.Debug);
                    try
                    {
                        System.Diagnostics.Process.Start(toOpen.destDir.FullName);
                    }
                    catch (Exception ex)
                    {
                        log("Open command failed: " + ex.ToString(), logPriority.Standard);
                    }
                    safety--;
                    if (safety < 0) break;
                }
            }
        }

        private void openDestMenuItem_Click(object sender, EventArgs e)
        {
            openSelectedDests();
        }

        private void subDirComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Saved only after load so that restoring the mode does not rewrite the setting.
            if (loadFinished)
            {
                settings.fileListDirectoryAction = (string)subDirComboBox.SelectedItem;
            }
        }

        // drag operation for assigning rules
        private void fileList_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.UnicodeText) || e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void fileList_DragDrop(object sender, DragEventArgs e)
        {
            // handle list item deliveries
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // dethunkify and add to list
                String[] dropString = (String[])e.Data.GetData(DataFormats.FileDrop);
                if (dropString.Count() < 1) return;

                log("Assigning destination to file from dropped file/folder.", logPriority.Standard);

                string addDir = dropString[0];
                try
                {
                    if (File.Exists(addDir)) addDir = Path.GetDirectoryName(addDir);
                    destination newDest = new destination(addDir, actionType.move);
                    assignDestToSelected(newDest);
                }
                catch (Exception ex)
                {
                    // invalid path or duplicate (dict throws an error i believe), just keep going.
                    log("Invalid path; skipping: " + addDir + " " + ex.ToString(), logPriority.Standard);
                }
            }
        }

        #region designer

        /// <summary>
        /// Disposes the component container, which owns the tray icon, timer, menus and tooltip
        /// created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.showLog = new System.Windows.Forms.LinkLabel();
            this.hideBtn = new System.Windows.Forms.Button();
            this.quitBtn = new System.Windows.Forms.Button();
            this.settingsBtn = new System.Windows.Forms.Button();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.trayMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTipper = new System.Windows.Forms.ToolTip(this.components);
            this.directoryText = new System.Windows.Forms.TextBox();
            this.setDirBtn = new System.Windows.Forms.Button();
            this.actionListLink = new System.Windows.Forms.LinkLabel();
            this.executeBtn = new System.Windows.Forms.Button();
            this.notifyTimer = new System.Windows.Forms.Timer(this.components);
            this.pipeWorker = new System.ComponentModel.BackgroundWorker();
            this.lastLog = new System.Windows.Forms.Label();
            this.divider = new System.Windows.Forms.Label();
            this.scanDirBtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.destComboBox = new System.Windows.Forms.ComboBox();
            this.fileList = new System.Windows.Forms.ListView();
            this.fileHeader = new System.Windows.Forms.ColumnHeader();
            this.sizeHeader = new System.Windows.Forms.ColumnHeader();
            this.createdHeader = new System.Windows.Forms.ColumnHeader();
            this.modifiedHeader = new System.Windows.Forms.ColumnHeader();
            this.destinationHeader = new System.Windows.Forms.ColumnHeader();
            this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.fileHandler = new System.ComponentModel.BackgroundWorker();
            this.actionProgressBar = new System.Windows.Forms.ProgressBar();
            this.sequenceLbl = new System.Windows.Forms.Label();
            this.chooseFilesGB = new System.Windows.Forms.GroupBox();
            this.subDirComboBox = new System.Windows.Forms.ComboBox();
            this.destListGB = new System.Windows.Forms.GroupBox();
            this.deleteListBtn = new System.Windows.Forms.Button();
            this.renameListBtn = new System.Windows.Forms.Button();
            this.removeDestBtn = new System.Windows.Forms.Button();
            this.addDestBtn = new System.Windows.Forms.Button();
            this.destListView = new System.Windows.Forms.ListView();
            this.destHeader = new System.Windows.Forms.ColumnHeader();
            this.keyHeader = new System.Windows.Forms.ColumnHeader();
            this.destContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDestMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.removeItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showDestList = new System.Windows.Forms.Button();
            this.trayMenu.SuspendLayout();
            this.chooseFilesGB.SuspendLayout();
            this.destListGB.SuspendLayout();
            this.destContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // showLog
            // 
            this.showLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.showLog.AutoSize = true;
            this.showLog.Location = new System.Drawing.Point(128, 587);
            this.showLog.Name = "showLog";
            this.showLog.Size = new System.Drawing.Size(34, 13);
            this.showLog.TabIndex = 16;
            this.showLog.TabStop = true;
            this.showLog.Text = "Log...";
            this.showLog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.showLog_LinkClicked);
            // 
            // hideBtn
            // 
            this.hideBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.hideBtn.Location = new System.Drawing.Point(639, 581);
            this.hideBtn.Name = "hideBtn";
            this.hideBtn.Size = new System.Drawing.Size(55, 23);
            this.hideBtn.TabIndex = 17;
            this.hideBtn.Text = "Hide";
            this.hideBtn.UseVisualStyleBackColor = true;
            this.hideBtn.Click += new System.EventHandler(this.hideBtn_Click);
            // 
            // quitBtn
            // 
            this.quitBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.quitBtn.Location = new System.Drawing.Point(700, 581);
            this.quitBtn.Name = "quitBtn";
            this.quitBtn.Size = new System.Drawing.Size(67, 23);
            this.quitBtn.TabIndex = 18;
            this.quitBtn.Text = "Quit";
            this.quitBtn.UseVisualStyleBackColor = true;
            this.quitBtn.Click += new System.EventHandler(this.quitBtn_Click);
            // 
            // settingsBtn
            // 
            this.settingsBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.settingsBtn.Location = new System.Drawing.Point(12, 582);
            this.settingsBtn.Name = "settingsBtn";
            this.settingsBtn.Size = new System.Drawing.Size(110, 23);
            this.settingsBtn.TabIndex = 15;
            this.settingsBtn.Text = "Settings / About...";
            this.settingsBtn.UseVisualStyleBackColor = true;
            this.settingsBtn.Click += new System.EventHandler(this.settingsBtn_Click);
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.trayMenu;
            this.notifyIcon.Text = "moveQueue";
            this.notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseClick);
            // 
            // trayMenu
            // 
            this.trayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.trayMenu.Name = "trayMenu";
            this.trayMenu.ShowImageMargin = false;
            this.trayMenu.Size = new System.Drawing.Size(79, 54);
            this.trayMenu.Text = "Tray Menu";
            // 
            // showToolStripMenuItem
            // 
            this.showToolStripMenuItem.Name = "showToolStripMenuItem";
            this.showToolStripMenuItem.Size = new System.Drawing.Size(78, 22);
            this.showToolStripMenuItem.Text = "Show";
            this.showToolStripMenuItem.Click += new System.EventHandler(this.showToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(75, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(78, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // directoryText
            // 
            this.directoryText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.directoryText.Location = new System.Drawing.Point(60, 12);
            this.directoryText.Name = "directoryText";
            this.directoryText.Size = new System.Drawing.Size(311, 20);
            this.directoryText.TabIndex = 1;
            this.toolTipper.SetToolTip(this.directoryText, "Pick a Directory, then press enter or click \'Scan\' to populate the file list.");
            this.directoryText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.directoryText_KeyPress);
            // 
            // setDirBtn
            // 
            this.setDirBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.setDirBtn.Location = new System.Drawing.Point(373, 11);
            this.setDirBtn.Name = "setDirBtn";
            this.setDirBtn.Size = new System.Drawing.Size(24, 23);
            this.setDirBtn.TabIndex = 2;
            this.setDirBtn.Text = "...";
            this.toolTipper.SetToolTip(this.setDirBtn, "Browse for a directory");
            this.setDirBtn.UseVisualStyleBackColor = true;
            this.setDirBtn.Click += new System.EventHandler(this.setDirBtn_Click);
            // 
            // actionListLink
            // 
            this.actionListLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.actionListLink.AutoSize = true;
            this.actionListLink.Location = new System.Drawing.Point(76, 555);
            this.actionListLink.Name = "actionListLink";
            this.actionListLink.Size = new System.Drawing.Size(46, 13);
            this.actionListLink.TabIndex = 13;
            this.actionListLink.TabStop = true;
            this.actionListLink.Text = "0 item(s)";
            this.toolTipper.SetToolTip(this.actionListLink, "Click to show Action List (Replaces File List content)");
            this.actionListLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.showActionListLink_LinkClicked);
            // 
            // executeBtn
            // 
            this.executeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.executeBtn.Location = new System.Drawing.Point(639, 550);
            this.executeBtn.Name = "executeBtn";
            this.executeBtn.Size = new System.Drawing.Size(128, 23);
            this.executeBtn.TabIndex = 14;
            this.executeBtn.Text = "Execute Actions";
            this.toolTipper.SetToolTip(this.executeBtn, "(Ctrl+e)");
            this.executeBtn.UseVisualStyleBackColor = true;
            this.executeBtn.Click += new System.EventHandler(this.executeBtn_Click);
            // 
            // notifyTimer
            // 
            this.notifyTimer.Interval = 300;
            this.notifyTimer.Tick += new System.EventHandler(this.notifyTimer_Tick);
            // 
            // pipeWorker
            // 
            this.pipeWorker.WorkerSupportsCancellation = true;
            this.pipeWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.pipeWorker_DoWork);
            // 
            // lastLog
            // 
            this.lastLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lastLog.AutoEllipsis = true;
            this.lastLog.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.lastLog.Location = new System.Drawing.Point(168, 587);
            this.lastLog.Name = "lastLog";
            this.lastLog.Size = new System.Drawing.Size(465, 13);
            this.lastLog.TabIndex = 18;
            this.lastLog.Text = "Last Log Message";
            // 
            // divider
            // 
            this.divider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.divider.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.divider.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.divider.Location = new System.Drawing.Point(13, 578);
            this.divider.Name = "divider";
            this.divider.Size = new System.Drawing.Size(760, 1);
            this.divider.TabIndex = 19;
            // 
            // scanDirBtn
            // 
            this.scanDirBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.scanDirBtn.Location = new System.Drawing.Point(505, 11);
            this.scanDirBtn.Name = "scanDirBtn";
            this.scanDirBtn.Size = new System.Drawing.Size(47, 23);
            this.scanDirBtn.TabIndex = 4;
            this.scanDirBtn.Text = "Scan";
            this.scanDirBtn.UseVisualStyleBackColor = true;
            this.scanDirBtn.Click += new System.EventHandler(this.scanDirBtn_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 24;
            this.label1.Text = "Directory:";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 555);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 13);
            this.label2.TabIndex = 25;
            this.label2.Text = "Action List: ";
            // 
            // destComboBox
            // 
            this.destComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.destComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.destComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.destComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.destComboBox.FormattingEnabled = true;
            this.destComboBox.Location = new System.Drawing.Point(6, 12);
            this.destComboBox.MaxDropDownItems = 16;
            this.destComboBox.Name = "destComboBox";
            this.destComboBox.Size = new System.Drawing.Size(159, 21);
            this.destComboBox.TabIndex = 6;
            this.destComboBox.DropDown += new System.EventHandler(this.destComboBox_DropDown);
            this.destComboBox.SelectedIndexChanged += new System.EventHandler(this.destComboBox_SelectedIndexChanged);
            this.destComboBox.TextUpdate += new System.EventHandler(this.destComboBox_TextUpdate);
            // 
            // fileList
            // 
            this.fileList.AllowDrop = true;
            this.fileList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fileList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fileList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.fileHeader,
            this.sizeHeader,
            this.createdHeader,
            this.modifiedHeader,
            this.destinationHeader});
            this.fileList.FullRowSelect = true;
            this.fileList.GridLines = true;
            this.fileList.HideSelection = false;
            this.fileList.Location = new System.Drawing.Point(1, 45);
            this.fileList.Name = "fileList";
            this.fileList.Size = new System.Drawing.Size(558, 502);
            this.fileList.TabIndex = 5;
            this.fileList.UseCompatibleStateImageBehavior = false;
            this.fileList.View = System.Windows.Forms.View.Details;
            this.fileList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.fileList_ColumnClick);
            this.fileList.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.fileList_ColumnWidthChanged);
            this.fileList.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.fileList_ItemDrag);
            this.fileList.DragDrop += new System.Windows.Forms.DragEventHandler(this.fileList_DragDrop);
            this.fileList.DragEnter += new System.Windows.Forms.DragEventHandler(this.fileList_DragEnter);
            this.fileList.DoubleClick += new System.EventHandler(this.fileList_DoubleClick);
            this.fileList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fileList_KeyDown);
            // 
            // fileHeader
            // 
            this.fileHeader.Text = "FileName";
            this.fileHeader.Width = 231;
            // 
            // sizeHeader
            // 
            this.sizeHeader.Text = "Size";
            this.sizeHeader.Width = 66;
            // 
            // createdHeader
            // 
            this.createdHeader.Text = "Created";
            this.createdHeader.Width = 99;
            // 
            // modifiedHeader
            // 
            this.modifiedHeader.Text = "Modified";
            this.modifiedHeader.Width = 118;
            // 
            // destinationHeader
            // 
            this.destinationHeader.Text = "Destination";
            this.destinationHeader.Width = 340;
            // 
            // fileHandler
            // 
            this.fileHandler.WorkerReportsProgress = true;
            this.fileHandler.WorkerSupportsCancellation = true;
            this.fileHandler.DoWork += new System.ComponentModel.DoWorkEventHandler(this.fileHandler_DoWork);
            this.fileHandler.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.fileHandler_ProgressChanged);
            this.fileHandler.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.fileHandler_RunWorkerCompleted);
            // 
            // actionProgressBar
            // 
            this.actionProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.actionProgressBar.Location = new System.Drawing.Point(158, 550);
            this.actionProgressBar.Name = "actionProgressBar";
            this.actionProgressBar.Size = new System.Drawing.Size(475, 23);
            this.actionProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.actionProgressBar.TabIndex = 33;
            // 
            // sequenceLbl
            // 
            this.sequenceLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sequenceLbl.AutoSize = true;
            this.sequenceLbl.Location = new System.Drawing.Point(579, 586);
            this.sequenceLbl.Name = "sequenceLbl";
            this.sequenceLbl.Size = new System.Drawing.Size(54, 13);
            this.sequenceLbl.TabIndex = 34;
            this.sequenceLbl.Text = "sequence";
            // 
            // chooseFilesGB
            // 
            this.chooseFilesGB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chooseFilesGB.Controls.Add(this.subDirComboBox);
            this.chooseFilesGB.Controls.Add(this.label1);
            this.chooseFilesGB.Controls.Add(this.directoryText);
            this.chooseFilesGB.Controls.Add(this.setDirBtn);
            this.chooseFilesGB.Controls.Add(this.scanDirBtn);
            this.chooseFilesGB.Location = new System.Drawing.Point(1, 6);
            this.chooseFilesGB.Name = "chooseFilesGB";
            this.chooseFilesGB.Size = new System.Drawing.Size(558, 37);
            this.chooseFilesGB.TabIndex = 36;
            this.chooseFilesGB.TabStop = false;
            this.chooseFilesGB.Text = "Choose Files";
            // 
            // subDirComboBox
            // 
            this.subDirComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.subDirComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.subDirComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.subDirComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.subDirComboBox.FormattingEnabled = true;
            this.subDirComboBox.Items.AddRange(new object[] {
            "Skip Folders",
            "Include Folders",
            "Recurse Folders"});
            this.subDirComboBox.Location = new System.Drawing.Point(403, 12);
            this.subDirComboBox.MaxDropDownItems = 16;
            this.subDirComboBox.Name = "subDirComboBox";
            this.subDirComboBox.Size = new System.Drawing.Size(100, 21);
            this.subDirComboBox.TabIndex = 3;
            this.subDirComboBox.SelectedIndexChanged += new System.EventHandler(this.subDirComboBox_SelectedIndexChanged);
            // 
            // destListGB
            // 
            this.destListGB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.destListGB.Controls.Add(this.deleteListBtn);
            this.destListGB.Controls.Add(this.renameListBtn);
            this.destListGB.Controls.Add(this.removeDestBtn);
            this.destListGB.Controls.Add(this.addDestBtn);
            this.destListGB.Controls.Add(this.destListView);
            this.destListGB.Controls.Add(this.showDestList);
            this.destListGB.Controls.Add(this.destComboBox);
            this.destListGB.Location = new System.Drawing.Point(562, 6);
            this.destListGB.Name = "destListGB";
            this.destListGB.Size = new System.Drawing.Size(227, 541);
            this.destListGB.TabIndex = 37;
            this.destListGB.TabStop = false;
            this.destListGB.Text = "Active Destination List";
            // 
            // deleteListBtn
            // 
            this.deleteListBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteListBtn.Location = new System.Drawing.Point(129, 38);
            this.deleteListBtn.Name = "deleteListBtn";
            this.deleteListBtn.Size = new System.Drawing.Size(90, 23);
            this.deleteListBtn.TabIndex = 9;
            this.deleteListBtn.Text = "Delete List";
            this.deleteListBtn.UseVisualStyleBackColor = true;
            this.deleteListBtn.Click += new System.EventHandler(this.deleteListBtn_Click);
            // 
            // renameListBtn
            // 
            this.renameListBtn.Location = new System.Drawing.Point(6, 38);
            this.renameListBtn.Name = "renameListBtn";
            this.renameListBtn.Size = new System.Drawing.Size(90, 23);
            this.renameListBtn.TabIndex = 8;
            this.renameListBtn.Text = "Rename List...";
            this.renameListBtn.UseVisualStyleBackColor = true;
            this.renameListBtn.Click += new System.EventHandler(this.renameListBtn_Click);
            // 
            // removeDestBtn
            // 
            this.removeDestBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.removeDestBtn.Location = new System.Drawing.Point(129, 512);
            this.removeDestBtn.Name = "removeDestBtn";
            this.removeDestBtn.Size = new System.Drawing.Size(90, 23);
            this.removeDestBtn.TabIndex = 12;
            this.removeDestBtn.Text = "Remove Item(s)";
            this.removeDestBtn.UseVisualStyleBackColor = true;
            this.removeDestBtn.Click += new System.EventHandler(this.removeDestBtn_Click);
            // 
            // addDestBtn
            // 
            this.addDestBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.addDestBtn.Location = new System.Drawing.Point(6, 512);
            this.addDestBtn.Name = "addDestBtn";
            this.addDestBtn.Size = new System.Drawing.Size(90, 23);
            this.addDestBtn.TabIndex = 11;
            this.addDestBtn.Text = "Add Item...";
            this.addDestBtn.UseVisualStyleBackColor = true;
            this.addDestBtn.Click += new System.EventHandler(this.addDestBtn_Click);
            // 
            // destListView
            // 
            this.destListView.AllowDrop = true;
            this.destListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.destListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.destListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.destHeader,
            this.keyHeader});
            this.destListView.ContextMenuStrip = this.destContextMenu;
            this.destListView.FullRowSelect = true;
            this.destListView.Location = new System.Drawing.Point(2, 64);
            this.destListView.MultiSelect = false;
            this.destListView.Name = "destListView";
            this.destListView.Size = new System.Drawing.Size(223, 444);
            this.destListView.TabIndex = 10;
            this.destListView.UseCompatibleStateImageBehavior = false;
            this.destListView.View = System.Windows.Forms.View.Details;
            this.destListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.destListView_DragDrop);
            this.destListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.destListView_DragEnter);
            this.destListView.DoubleClick += new System.EventHandler(this.destListView_DoubleClick);
            // 
            // destHeader
            // 
            this.destHeader.DisplayIndex = 1;
            this.destHeader.Text = "Destination";
            this.destHeader.Width = 174;
            // 
            // keyHeader
            // 
            this.keyHeader.DisplayIndex = 0;
            this.keyHeader.Text = "Key";
            this.keyHeader.Width = 34;
            // 
            // destContextMenu
            // 
            this.destContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newItemToolStripMenuItem,
            this.editItemToolStripMenuItem,
            this.openDestMenuItem,
            this.toolStripSeparator2,
            this.removeItemToolStripMenuItem});
            this.destContextMenu.Name = "destContextMenu";
            this.destContextMenu.ShowImageMargin = false;
            this.destContextMenu.Size = new System.Drawing.Size(151, 98);
            // 
            // newItemToolStripMenuItem
            // 
            this.newItemToolStripMenuItem.Name = "newItemToolStripMenuItem";
            this.newItemToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.newItemToolStripMenuItem.Text = "New Item...";
            this.newItemToolStripMenuItem.Click += new System.EventHandler(this.newItemToolStripMenuItem_Click);
            // 
            // editItemToolStripMenuItem
            // 
            this.editItemToolStripMenuItem.Name = "editItemToolStripMenuItem";
            this.editItemToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.editItemToolStripMenuItem.Text = "Edit Item...";
            this.editItemToolStripMenuItem.Click += new System.EventHandler(this.editItemToolStripMenuItem_Click);
            // 
            // openDestMenuItem
            // 
            this.openDestMenuItem.Name = "openDestMenuItem";
            this.openDestMenuItem.Size = new System.Drawing.Size(150, 22);
            this.openDestMenuItem.Text = "Open Destination...";
            this.openDestMenuItem.Click += new System.EventHandler(this.openDestMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(147, 6);
            // 
            // removeItemToolStripMenuItem
            // 
            this.removeItemToolStripMenuItem.Name = "removeItemToolStripMenuItem";
            this.removeItemToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.removeItemToolStripMenuItem.Text = "Remove Item";
            this.removeItemToolStripMenuItem.Click += new System.EventHandler(this.removeItemToolStripMenuItem_Click);
            // 
            // showDestList
            // 
            this.showDestList.Location = new System.Drawing.Point(171, 11);
            this.showDestList.Name = "showDestList";
            this.showDestList.Size = new System.Drawing.Size(50, 23);
            this.showDestList.TabIndex = 7;
            this.showDestList.Text = "Show";
            this.showDestList.UseVisualStyleBackColor = true;
            this.showDestList.Click += new System.EventHandler(this.showDestList_Click);
            // 
            // moveQueue
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 608);
            this.Controls.Add(this.destListGB);
            this.Controls.Add(this.chooseFilesGB);
            this.Controls.Add(this.sequenceLbl);
            this.Controls.Add(this.actionProgressBar);
            this.Controls.Add(this.actionListLink);
            this.Controls.Add(this.executeBtn);
            this.Controls.Add(this.fileList);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.divider);
            this.Controls.Add(this.lastLog);
            this.Controls.Add(this.settingsBtn);
            this.Controls.Add(this.showLog);
            this.Controls.Add(this.hideBtn);
            this.Controls.Add(this.quitBtn);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(576, 300);
            this.Name = "moveQueue";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "moveQueue";
            this.Activated += new System.EventHandler(this.moveQueue_Activated);
            this.Deactivate += new System.EventHandler(this.moveQueue_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.moveQueue_FormClosing);
            this.Load += new System.EventHandler(this.moveQueue_Load);
            this.Shown += new System.EventHandler(this.moveQueue_Shown);
            this.ResizeEnd += new System.EventHandler(this.moveQueue_ResizeEnd);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.moveQueue_KeyDown);
            this.trayMenu.ResumeLayout(false);
            this.chooseFilesGB.ResumeLayout(false);
            this.chooseFilesGB.PerformLayout();
            this.destListGB.ResumeLayout(false);
            this.destContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion


        #region fields
        /// <summary>
        /// forceExit skips hide-on-close, firstHide limits the tray balloon to one showing,
        /// loadFinished gates the handlers that save settings, and isActiveWindow follows Activated
        /// and Deactivate.
        /// </summary>
        private bool forceExit, firstHide, loadFinished, isActiveWindow;
        /// <summary>
        /// Pending balloon text collected by notify until notifyTimer fires.
        /// </summary>
        private String notifyString;

        public settingsForm currentSettings;
        public log logger;

        /// <summary>
        /// Shared buffer for Get/SetWindowPlacement, filled on resize end and on close and restored
        /// on load.
        /// </summary>
        public WINDOWPLACEMENT winPlacement;
        public System.Threading.Mutex ourMutex;

        /// <summary>
        /// Current sort direction; fileList_ColumnClick cycles from it.
        /// </summary>
        public sortDirections sortDir;
        /// <summary>
        /// Set by getFiles to the scanned folder and its filter.
        /// </summary>
        public System.IO.DirectoryInfo workingDir;
        public String searchPattern;
        /// <summary>
        /// Running number handed to each fileItem; it is never reset between scans.
        /// </summary>
        private Int64 fileCounter;

        /// <summary>
        /// Pending actions keyed by the column-0 path; the counters below must change together with
        /// it.
        /// </summary>
        private Dictionary<string, fileAction> actionList;
        /// <summary>
        /// Cleared by Abort and checked by doOneAction and the completion handler to stop the
        /// chain.
        /// </summary>
        public bool executing;
        /// <summary>
        /// Summary counts of queued files and directories; actionListSpace sums file sizes only,
        /// since directories add no bytes.
        /// </summary>
        public int actionListFileCount, actionListDirCount;
        public long actionListSpace;
        #endregion
        
        #region winform designer buttons

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.LinkLabel showLog;
        private System.Windows.Forms.Button hideBtn;
        private System.Windows.Forms.Button quitBtn;
        private System.Windows.Forms.Button settingsBtn;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private ContextMenuStrip trayMenu;
        private ToolStripMenuItem showToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolTip toolTipper;
        private System.Windows.Forms.Timer notifyTimer;
        private System.ComponentModel.BackgroundWorker pipeWorker;
        private Label lastLog;
        private Label divider;
        private TextBox directoryText;
        private Button setDirBtn;
        private Button scanDirBtn;
        private Label label1;
        private Label label2;
        private ComboBox destComboBox;
        private System.Windows.Forms.ListView fileList;
        private System.Windows.Forms.ColumnHeader fileHeader;
        private System.Windows.Forms.ColumnHeader sizeHeader;
        private System.Windows.Forms.ColumnHeader createdHeader;
        private System.Windows.Forms.ColumnHeader modifiedHeader;
        private System.Windows.Forms.ColumnHeader destinationHeader;
        private System.Windows.Forms.FolderBrowserDialog folderBrowser;
        private System.Windows.Forms.Button executeBtn;
        private System.Windows.Forms.LinkLabel actionListLink;
        private System.ComponentModel.BackgroundWorker fileHandler;
        private System.Windows.Forms.ProgressBar actionProgressBar;
        private System.Windows.Forms.Label sequenceLbl;
        private System.Windows.Forms.GroupBox chooseFilesGB;
        private System.Windows.Forms.GroupBox destListGB;
        private System.Windows.Forms.Button showDestList;
        private System.Windows.Forms.ListView destListView;
        private System.Windows.Forms.ColumnHeader destHeader;
        private System.Windows.Forms.ColumnHeader keyHeader;
        private Button removeDestBtn;
        private Button addDestBtn;
        private Button deleteListBtn;
        private Button renameListBtn;
        private ContextMenuStrip destContextMenu;
        private ToolStripMenuItem newItemToolStripMenuItem;
        private ToolStripMenuItem editItemToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem removeItemToolStripMenuItem;
        private System.Windows.Forms.ComboBox subDirComboBox;
        private ToolStripMenuItem openDestMenuItem;
    }
}
#endregion
