/*
 * Pairs a fileItem with a pending move, copy or delete, its destination, result text and
 * name-conflict policy, and builds the text that describes it. For move and copy it checks whether
 * the destination folder already holds an entry with the same name and, if so, prefixes the chosen
 * conflict action.
 */
using System.IO;

namespace moveQueue
{
    class fileAction
    {
        public fileItem theFile;
        public actionType type;
        public destination dest;
        public string actionResult;
        public nameConflictActions nameConflictAction;

        public string getActionDescription()
        {
            // Delete is the only type that is valid without a destination.
            if (dest == null && type != actionType.delete)
            {
                return "No Destination!";
            }
            string actionDesc = "";

            switch (type)
            {
                case actionType.move:
                    actionDesc = dest.destDir.FullName;
                    // The path is the destination folder plus the item's own name, the place the
                    // item would land; a file or a folder there counts as a clash.
                    string checkForRequiredCorrection = dest.destDir.FullName + "\\" + theFile.findData.cFileName;
                    if (File.Exists(checkForRequiredCorrection) || Directory.Exists(checkForRequiredCorrection))
                    {
                        actionDesc = "Duplicate/" + nameConflictAction.ToString() + " " + actionDesc;
                    }
                    break;
                case actionType.delete:
                    actionDesc = "Marked for Deletion";
                    break;
                case actionType.copy:
                    actionDesc = "[Copy] " + dest.destDir.FullName;
                    string checkForRequiredCorrection2 = dest.destDir.FullName + "\\" + theFile.findData.cFileName;
                    if (File.Exists(checkForRequiredCorrection2) || Directory.Exists(checkForRequiredCorrection2))
                    {
                        actionDesc = "[Copy] Duplicate/" + nameConflictAction.ToString() + " " + dest.destDir.FullName;
                    }
                    break;
                default:
                    actionDesc = "";
                    break;
            }

            return actionDesc;
        }
    }
}
