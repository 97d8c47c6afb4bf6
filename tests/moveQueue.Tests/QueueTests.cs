using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static moveQueue.Harness;

namespace moveQueue
{
    public class QueueTests
    {
        [Fact]
        public void columnClicksSortBySizeInBytesThenReverseThenRestoreTheScanOrder()
        {
            string files = newFolder();
            string middle = makeFile(files, "a.txt", 20);
            string biggest = makeFile(files, "b.txt", 1000);
            string smallest = makeFile(files, "c.txt", 3);
            moveQueue form = start(newFolder());
            form.selectDir(files);
            string[] scanOrder = column(form, 0);
            ListView fileList = get<ListView>(form, "fileList");

            call(form, "fileList_ColumnClick", fileList, new ColumnClickEventArgs(1));
            Assert.Equal(new[] { smallest, middle, biggest }, column(form, 0));
            call(form, "fileList_ColumnClick", fileList, new ColumnClickEventArgs(1));
            Assert.Equal(new[] { biggest, middle, smallest }, column(form, 0));
            call(form, "fileList_ColumnClick", fileList, new ColumnClickEventArgs(1));
            // The third click on the same column drops the sort and restores the scan order.
            Assert.Equal(scanOrder, column(form, 0));
            // The sort is stored as the column index and the direction.
            Assert.Equal("1 none", settings.fileListSort);
            form.Dispose();
        }

        [Fact]
        public void executeMovesCopiesAndDeletesTheQueuedFiles()
        {
            string files = newFolder();
            string moveTarget = newFolder();
            string copyTarget = newFolder();
            string moved = makeFile(files, "moved.txt", 4);
            string copied = makeFile(files, "copied.txt", 5);
            string deleted = makeFile(files, "deleted.txt", 6);
            string untouched = makeFile(files, "untouched.txt", 7);
            moveQueue form = start(newFolder());
            form.selectDir(files);

            select(form, moved);
            form.assignDestToSelected(new destination(moveTarget, actionType.move));
            select(form, copied);
            form.assignDestToSelected(new destination(copyTarget, actionType.copy));
            select(form, deleted);
            press(form, Keys.Delete);
            select(form, untouched);
            form.assignDestToSelected(new destination(moveTarget, actionType.move));
            // Back unassigns the selected file, so three files remain queued: 4 + 5 + 6 = 15
            // bytes.
            press(form, Keys.Back);
            Assert.Equal("3 files (15 bytes) / 0 directories", get<LinkLabel>(form, "actionListLink").Text);

            // Only the queued rows are shown, in the order they were assigned.
            call(form, "showActionListLink_LinkClicked", null, null);
            Assert.Equal(new[] { moved, copied, deleted }, column(form, 0));
            Assert.Equal(new[] { moveTarget, "[Copy] " + copyTarget, "Marked for Deletion" }, column(form, 4));

            form.executeActions();
            // A second Ctrl+E during a run must still leave each file handled once.
            call(form, "moveQueue_KeyDown", form, new KeyEventArgs(Keys.Control | Keys.E)); // again, while the first file is in hand
            // The actions run while the UI keeps pumping, so the test waits for executing to turn
            // false.
            pumpUntil(() => !form.executing);
            Assert.Equal(new[] { "[" + moved + "]", "[" + copied + "]", "[" + deleted + "]" }, column(form, 0));
            Assert.Equal(new[] { "Moved", "Copied", "Deleted!" }, column(form, 4));
            Assert.Contains("No actions left in list, Finished!", logText(form));
            // The copied file stays in the source folder, and the moved and deleted ones are gone.
            Assert.Equal(new HashSet<string> { "copied.txt", "untouched.txt" }, new HashSet<string>(Directory.GetFiles(files).Select(Path.GetFileName)));
            Assert.True(File.Exists(Path.Combine(moveTarget, "moved.txt")));
            Assert.True(File.Exists(Path.Combine(copyTarget, "copied.txt")));
            form.Dispose();
        }

        /// <summary>
        /// The source holds "x" and the file already in the target "xx", so the contents show which
        /// one ends up where.
        /// </summary>
        [Theory]
        [InlineData(nameConflictActions.rename, "Moved & Renamed", "xx", "x")]
        [InlineData(nameConflictActions.overwrite, "Moved & Overwrote", "x", null)]
        [InlineData(nameConflictActions.skip, "Skipped", "xx", null)]
        public void aNameConflictFollowsTheSetting(nameConflictActions rule, string result, string atName, string atSecondName)
        {
            string files = newFolder();
            string target = newFolder();
            string source = makeFile(files, "same.txt", 1);
            makeFile(target, "same.txt", 2);
            moveQueue form = start(newFolder());
            settings.nameConflictAction = rule;
            form.selectDir(files);

            select(form, source);
            form.assignDestToSelected(new destination(target, actionType.move));
            // The conflict is found when the destination is assigned, not when the actions run.
            Assert.Equal("Duplicate/" + rule + " " + target, row(form, source).SubItems[4].Text);
            form.executeActions();
            pumpUntil(() => !form.executing);

            Assert.Equal(result, row(form, source).SubItems[4].Text);
            Assert.Equal(atName, File.ReadAllText(Path.Combine(target, "same.txt")));
            Assert.Equal(atSecondName, File.Exists(Path.Combine(target, "same.2.txt")) ? File.ReadAllText(Path.Combine(target, "same.2.txt")) : null);
            Assert.Equal(rule == nameConflictActions.skip, File.Exists(Path.Combine(files, "same.txt")));
            form.Dispose();
        }

        // the number goes into the file's name, not into a dotted folder name above it
        [Fact]
        public void aRenameOnConflictNumbersAFileWithNoExtension()
        {
            string files = newFolder();
            string target = newFolder();
            // The temp folder name "moveQueueTest.<guid>" has a dot, which is the case this test
            // needs.
            Assert.Contains(".", target);
            string source = makeFile(files, "README", 1);
            makeFile(target, "README", 2);
            moveQueue form = start(newFolder());
            form.selectDir(files);

            select(form, source);
            form.assignDestToSelected(new destination(target, actionType.copy));
            form.executeActions();
            pumpUntil(() => !form.executing);

            Assert.Equal("Copied & Renamed", row(form, source).SubItems[4].Text);
            Assert.Equal("x", File.ReadAllText(Path.Combine(target, "README.2")));
            form.Dispose();
        }

        [Fact]
        public void ctrlCCopiesTheSelectedPaths()
        {
            string files = newFolder();
            string first = makeFile(files, "first.txt", 1);
            string second = makeFile(files, "second.txt", 1);
            makeFile(files, "third.txt", 1);
            moveQueue form = start(newFolder());
            form.selectDir(files);
            select(form, first, second);

            press(form, Keys.Control | Keys.C);
            string[] copiedLines = Clipboard.GetText().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            // The clipboard holds one path per line.
            Assert.Equal(new HashSet<string> { first, second }, new HashSet<string>(copiedLines));

            // With nothing selected, Ctrl+C must not throw and must leave the clipboard as it was.
            select(form);
            press(form, Keys.Control | Keys.C);
            Assert.False(form.IsDisposed);
            Assert.Equal(copiedLines, Clipboard.GetText().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
            form.Dispose();
        }
    }
}
