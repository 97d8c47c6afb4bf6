/*
 * Orders ListView rows for sorting. Column 1 compares the numeric file sizes from each row's
 * fileItem tag, other columns compare subitem text, and desc negates the result. With
 * sortDirections.none every column falls back to fileCounter, which restores the order the items
 * were numbered in.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace moveQueue
{
    class ListViewItemComparer : IComparer
    {
        private int col;
        private sortDirections sortDir;
        /// <summary>
        /// Leaves sortDir at the enum's zero value, whatever sortDirections declares that to be.
        /// </summary>
        public ListViewItemComparer()
        {
            col = 0;
        }
        public ListViewItemComparer(int column, sortDirections dir)
        {
            col = column;
            sortDir = dir;
        }
        public int Compare(object x, object y)
        {
            int returnVal = 0;

            // Sizes are compared as longs rather than by their displayed text, so 900 bytes always
            // sorts before 1000000 however the text is formatted.
            if (col == 1)   //Filesize
            {
                // Every row's Tag must be a fileItem, or the cast throws InvalidCastException.
                long filex = ((fileItem)((ListViewItem)x).Tag).fileSize;
                long filey = ((fileItem)((ListViewItem)y).Tag).fileSize;
                switch (sortDir)
                {
                    case sortDirections.asc:
                        returnVal = filex.CompareTo(filey);
                        break;
                    case sortDirections.desc:
                        // Long CompareTo returns -1, 0 or 1, so negating it only flips the order.
                        returnVal = filex.CompareTo(filey) * -1;
                        break;
                    case sortDirections.none:
                        long file1 = ((fileItem)((ListViewItem)x).Tag).fileCounter;
                        long file2 = ((fileItem)((ListViewItem)y).Tag).fileCounter;
                        returnVal = file1.CompareTo(file2);
                        break;
                }
                return returnVal;
            }

            switch (sortDir)
            {
                case sortDirections.asc:
                    // String.Compare with two arguments is culture-sensitive and case-sensitive.
                    returnVal = String.Compare(((ListViewItem)x).SubItems[col].Text,
                        ((ListViewItem)y).SubItems[col].Text);
                    break;
                case sortDirections.desc:
                    returnVal = String.Compare(((ListViewItem)x).SubItems[col].Text,
                    ((ListViewItem)y).SubItems[col].Text) * -1;
                    break;
                case sortDirections.none:
                    long file1 = ((fileItem)((ListViewItem)x).Tag).fileCounter;
                    long file2 = ((fileItem)((ListViewItem)y).Tag).fileCounter;
                    returnVal = file1.CompareTo(file2);
                    break;
            }
            return returnVal;
        }
    }
}
