using System.IO;
using System.Linq;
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
            Assert.Equal("Log Cleared.", logText(form));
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
            fileList.Columns[0].Width = 150;
            call(form, "fileList_ColumnClick", fileList, new ColumnClickEventArgs(1));
            form.Close();

            Assert.Equal(target + "\t\t\n", File.ReadAllText(Path.Combine(programFolder, "(New).destList")));
            string ini = File.ReadAllText(Path.Combine(programFolder, "moveQueue_settings.ini"));
            Assert.Contains("columnSizes=150 ", ini);
            Assert.Contains("fileListSort=1 asc", ini);
            Assert.Contains("winPlacementBinString=", ini);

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

            form.processCommandLine("moveQueue.exe -startlist=second");
            Assert.Equal("second", lists.SelectedItem);
            form.processCommandLine("moveQueue.exe -startdir=" + files);
            Assert.Equal(new[] { file }, column(form, 0));

            form.processCommandLine("moveQueue.exe -startlist=third");
            form.processCommandLine("moveQueue.exe -startdir=" + files + "/missing");
            Assert.Equal("second", lists.SelectedItem);
            Assert.Equal(new[] { file }, column(form, 0));
            Assert.Contains("Error: bad list from command line: third", logText(form));
            Assert.Contains("Error: bad directory from command line: " + files + "/missing", logText(form));
            form.Dispose();
        }
    }
}
