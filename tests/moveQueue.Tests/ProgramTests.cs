/*
 * Tests of the main window's whole life: clearing the log, saving lists and settings on close,
 * hiding to the tray, taking arguments through processCommandLine and answering a later start over
 * a named pipe. Most tests run the form in-process through Harness.start; the pipe test instead
 * starts a copy of the built program under mono and talks to it as a second start would.
 */
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static moveQueue.Harness;

namespace moveQueue
{
    public class ProgramTests
    {
        [Fact]
        public void clearLogLeavesOneEntry()
        {
            moveQueue form = start(newFolder());
            form.logger.showForm();
            click(form.logger, "clearBtn");
            // After a clear, the log holds only its own "Log Cleared." entry.
            Assert.Equal("Log Cleared.", logText(form));

            // only a close by the user is turned into a hide; an exit or shutdown goes through
            FormClosingEventArgs exit = new FormClosingEventArgs(CloseReason.ApplicationExitCall, false);
            // An ApplicationExitCall close must leave Cancel false, so the log form does not block
            // the program from exiting.
            call(form.logger, "OnFormClosing", exit);
            Assert.False(exit.Cancel);
            form.Dispose();
        }

        [Fact]
        public void closingTheWindowSavesTheDestinationsAndTheSettings()
        {
            string programFolder = newFolder();
            string target = newFolder();
            moveQueue form = start(programFolder);
            destinations.add(new destination(target, actionType.move));
            ListView fileList = get<ListView>(form, "fileList");
            // A width of 150 and a click on column 1 give the ini values "columnSizes=150 " and
            // "fileListSort=1 asc" checked below.
            fileList.Columns[0].Width = 150;
            call(form, "fileList_ColumnClick", fileList, new ColumnClickEventArgs(1));
            form.Close();

            // Closing writes the "(New)" list with the added move destination and empty hotkey and
            // sequence fields.
            Assert.Equal(target + "\t\t\n", File.ReadAllText(Path.Combine(programFolder, "(New).destList")));
            string ini = File.ReadAllText(Path.Combine(programFolder, "moveQueue_settings.ini"));
            Assert.Contains("columnSizes=150 ", ini);
            Assert.Contains("fileListSort=1 asc", ini);
            Assert.Contains("winPlacementBinString=", ini);

            // A second start in the same folder reads that ini and restores the column width and
            // sort direction.
            moveQueue again = start(programFolder);
            Assert.Equal(150, get<ListView>(again, "fileList").Columns[0].Width);
            Assert.Equal(sortDirections.asc, again.sortDir);
            again.Dispose();
        }

        [Fact]
        public void closingWithCloseToTrayHidesTheWindowAndTheTrayShowsItAgain()
        {
            moveQueue form = start(newFolder());
            settings.hideOnClose = true;
            call(form, "moveQueue_Activated", form, System.EventArgs.Empty);

            // With hideOnClose set, Close only hides the form, so it is neither disposed nor left
            // visible.
            form.Close();
            Assert.False(form.Visible);
            Assert.False(form.IsDisposed);
            call(form, "showToolStripMenuItem_Click", null, System.EventArgs.Empty);
            Assert.True(form.Visible);
            form.Dispose();
        }

        [Fact]
        public void theCommandLineSelectsAListAndScansAFolder()
        {
            string programFolder = newFolder();
            string files = newFolder();
            string file = makeFile(files, "file.txt", 1);
            File.WriteAllText(Path.Combine(programFolder, "first.destList"), "");
            File.WriteAllText(Path.Combine(programFolder, "second.destList"), "");
            moveQueue form = start(programFolder);
            ComboBox lists = get<ComboBox>(form, "destComboBox");

            // The command line is passed whole, with the program name first; -startlist selects a
            // list and -startdir scans a folder into column 0.
            form.processCommandLine("moveQueue.exe -startlist=second");
            Assert.Equal("second", lists.SelectedItem);
            form.processCommandLine("moveQueue.exe -startdir=" + files);
            Assert.Equal(new[] { file }, column(form, 0));

            // An unknown list and a missing folder each leave the earlier selection and file rows
            // as they were, and each writes an error to the log.
            form.processCommandLine("moveQueue.exe -startlist=third");
            form.processCommandLine("moveQueue.exe -startdir=" + files + "/missing");
            Assert.Equal("second", lists.SelectedItem);
            Assert.Equal(new[] { file }, column(form, 0));
            Assert.Contains("Error: bad list from command line: third", logText(form));
            Assert.Contains("Error: bad directory from command line: " + files + "/missing", logText(form));

            // a second start hands each argument over in quotes
            string spaced = Path.Combine(files, "with space");
            string inSpaced = makeFile(spaced, "inner.txt", 1);
            // Quoting each argument keeps a path with a space in one piece.
            form.processCommandLine("\"-startlist=first\" \"-startdir=" + spaced + "\"");
            Assert.Equal("first", lists.SelectedItem);
            Assert.Equal(new[] { inSpaced }, column(form, 0));
            form.Dispose();
        }

        // the running program takes a later start's command line over its pipe and answers with its window
        [Fact]
        public void theRunningProgramAnswersOverThePipe()
        {
            string programFolder = newFolder();
            string built = Path.GetDirectoryName(typeof(moveQueue).Assembly.Location);
            // The built program and its two .so libraries are copied into a fresh folder, so the
            // process keeps its ini and lists there.
            foreach (string file in new[] { "moveQueue.exe", "moveQueue.exe.config", "libkernel32.so", "libuser32.so" })
            {
                File.Copy(Path.Combine(built, file), Path.Combine(programFolder, file));
            }
            // It must equal the name the program listens on.
            string pipeName = "moveQueue.CommPipe.ht8x3sGEXaTYaus4MIJHFg3A6";
            string socket = Path.Combine(Path.GetTempPath(), "CoreFxPipe_" + pipeName); // where Mono keeps the pipe
            // Only a socket written after this moment counts, so a file left by an earlier run is
            // ignored.
            System.DateTime started = System.DateTime.UtcNow;
            // UseShellExecute false starts mono directly with the quoted path and -starthidden.
            Process running = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(programFolder, "moveQueue.exe") + "\" -starthidden") { UseShellExecute = false });
            try
            {
                pumpUntil(() => File.Exists(socket) && File.GetLastWriteTimeUtc(socket) > started);
                NamedPipeClientStream pipe = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut);
                // Waits at most 20 seconds for the server end.
                pipe.Connect(20000);
                StreamWriter writer = new StreamWriter(pipe);
                // The argument is quoted in the same way a second start sends it.
                writer.WriteLine("\"-startdir=" + programFolder + "\"");
                writer.Flush();
                string reply = null;
                // Reading on a background thread lets Join time out instead of blocking the test
                // forever, and it does not keep the test process alive.
                Thread reading = new Thread(() => reply = new StreamReader(pipe).ReadLine()) { IsBackground = true };
                reading.Start();
                Assert.True(reading.Join(20000), "no answer over the pipe");
                // The reply must be a nonzero number, the window the running program answers with.
                Assert.NotEqual(0L, long.Parse(reply));
                pipe.Close();
            }
            finally
            {
                // In finally, so the started process is ended even when an assertion fails.
                running.Kill();
            }
        }
    }
}
