/*
 * Exercises startup from an empty program folder and file scanning in the main form. The first
 * test expects the missing settings file to be logged as a fallback and then written, with the
 * destination list offering (New). The second builds a small tree and checks how the folder option
 * changes what selectDir lists. It also checks how sizes and dates are shown, that a wildcard in
 * the path text filters getFiles, and that a missing folder is logged.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static moveQueue.Harness;

namespace moveQueue
{
    public class StartAndScanTests
    {
        [Fact]
        public void firstStartWritesTheSettingsFileAndOffersANewList()
        {
            string programFolder = newFolder();
            moveQueue form = start(programFolder);

            Assert.True(File.Exists(Path.Combine(programFolder, "moveQueue_settings.ini")));
            Assert.Contains("Could not read settings file, falling back to defaults.", logText(form));
            Assert.Equal("(New)", get<ComboBox>(form, "destComboBox").SelectedItem);
            form.Dispose();
        }

        [Fact]
        public void scanListsFilesWithTheFolderOptionAndFilter()
        {
            string folder = newFolder();
            string small = makeFile(folder, "small.txt", 3);
            string big = makeFile(folder, "big.bin", 2048);
            string inner = makeFile(folder, "sub/inner.txt", 5);
            // Starting from a separate program folder keeps the settings file out of the scanned
            // listing.
            moveQueue form = start(newFolder());
            ComboBox folderOption = get<ComboBox>(form, "subDirComboBox");

            form.selectDir(folder);
            Assert.Equal(new HashSet<string> { big, small }, new HashSet<string>(column(form, 0)));
            // Sizes under 1 KB show in bytes, while 2048 bytes shows as 2.0 KB with one decimal.
            Assert.Equal("3 bytes", row(form, small).SubItems[1].Text);
            Assert.Equal("2.0 KB", row(form, big).SubItems[1].Text);
            // The date column puts two spaces between date and time.
            Assert.Equal(File.GetLastWriteTime(small).ToString("yyyy-MM-dd  HH:mm:ss"), row(form, small).SubItems[3].Text);

            folderOption.SelectedItem = "Include Folders";
            form.selectDir(folder);
            // Include Folders lists the subfolder itself but not the files inside it.
            Assert.Contains(folder + "\\sub", column(form, 0));
            Assert.DoesNotContain(inner, column(form, 0));

            folderOption.SelectedItem = "Recurse Folders";
            form.selectDir(folder);
            // Recurse Folders lists files at every depth and no folder entries.
            Assert.Equal(new HashSet<string> { big, inner, small }, new HashSet<string>(column(form, 0)));

            // The wildcard filters by name, so only small.txt is left, even though inner.txt also
            // matches and the option is still Recurse Folders.
            get<TextBox>(form, "directoryText").Text = folder + "\\*.txt";
            form.getFiles();
            Assert.Equal(new[] { small }, column(form, 0));

            get<TextBox>(form, "directoryText").Text = folder + "\\missing\\*.txt";
            form.getFiles();
            // The log repeats the full path text, pattern included.
            Assert.Contains("Directory: " + folder + "\\missing\\*.txt does not exist.", logText(form));
            form.Dispose();
        }
    }
}
