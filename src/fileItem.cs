/*
 * Wraps one directory entry from a Win32 find result with its full path, size, formatted times and
 * sequence number, and carries out delete, copy and move for it. copyTo and moveTo share one flow:
 * check the source, then on a name clash skip, overwrite or pick a free numbered name through
 * getGoodDestination. Folders are copied with CopyFilesRecursively. Each operation reports its
 * outcome as a status string, and copyTo and moveTo turn exceptions into an "Error: " string.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace moveQueue
{
    public class fileItem
    {
        public WIN32_FIND_DATA findData;
        public long fileSize;
        /// <summary>
        /// The number passed in by the caller; ListViewItemComparer sorts by it when no direction
        /// is chosen.
        /// </summary>
        public long fileCounter;
        public string fullPath;
        public string cTime;    //Creation Time
        public string mTime;    //Modified Time
        public bool isDir;

        public fileItem(string directory, WIN32_FIND_DATA data, long count)
        {
            findData = data;
            // Joined with a backslash, so paths are Windows-style.
            fullPath = directory + "\\" + findData.cFileName;
            if ((findData.dwFileAttributes & System.IO.FileAttributes.Directory) != 0)
            {
                this.isDir = true;
                // A folder gets size 0 and an empty size string.
                fileSize = 0;
            }
            else
            {
                this.isDir = false;
                // Combines the two 32-bit halves as high * 2^32 + low; for example, high 1 and low
                // 5 gives 4294967301.
                fileSize = (long)findData.nFileSizeHigh * 4294967296 + findData.nFileSizeLow;
            }
            // DateTimeOffset.FromFileTime gives local time. The year-first, zero-padded text sorts
            // in time order when ListViewItemComparer compares it as a string.
            cTime = DateTimeOffset.FromFileTime(findData.ftCreationTime).ToString("yyyy-MM-dd  HH:mm:ss");
            mTime = DateTimeOffset.FromFileTime(findData.ftLastWriteTime).ToString("yyyy-MM-dd  HH:mm:ss");
            fileCounter = count;
        }
        public string getSizeString()
        {
            if (isDir)
            {
                return "";
            }
            return utility.sizeToString(fileSize);
        }
        /// <summary>
        /// Returns wantedName if nothing exists there. Otherwise it inserts a counter before the
        /// extension, so C:\d\a.txt tries a.2.txt, a.3.txt and so on up to a.999.txt, and returns
        /// null if none is free.
        /// </summary>
        public string getGoodDestination(string wantedName)
        {
            string goodName = wantedName;
            int tries = 1;
            const int MAX_TRIES = 1000;
            while ((File.Exists(goodName) || Directory.Exists(goodName)) && ++tries < MAX_TRIES)
            {
                int dotPos = wantedName.LastIndexOf(".");
                // A dot counts as an extension only if it comes after the last backslash, so
                // C:\my.dir\file becomes C:\my.dir\file.2.
                if (dotPos == -1 || dotPos < wantedName.LastIndexOf('\\'))
                {
                    dotPos = wantedName.Length;
                }
                goodName = wantedName.Substring(0, dotPos) + "." + tries.ToString() + wantedName.Substring(dotPos);
            }
            if (File.Exists(goodName) || Directory.Exists(goodName))
            {
                return null;
            }

            return goodName;
        }
        /// <summary>
        /// Recreates the folder tree under target, subfolders first. With overwrite false,
        /// FileInfo.CopyTo throws if a target file already exists.
        /// </summary>
        public static void CopyFilesRecursively(DirectoryInfo source, DirectoryInfo target, bool overwrite = false)
        {
            foreach (DirectoryInfo dir in source.GetDirectories())
                CopyFilesRecursively(dir, target.CreateSubdirectory(dir.Name), overwrite);
            foreach (FileInfo file in source.GetFiles())
                file.CopyTo(Path.Combine(target.FullName, file.Name), overwrite);
        }

        public string delete()
        {
            if (!File.Exists(fullPath) && !Directory.Exists(fullPath))
            {
                return "Error: Source not found!";
            }
            // A folder is removed recursively, with all its contents.
            if (this.isDir && Directory.Exists(this.fullPath))
            {
                Directory.Delete(this.fullPath, true);
                return "Deleted!";
            }
            if (File.Exists(this.fullPath))
            {
                File.Delete(this.fullPath);
                return "Deleted!";
            }
            return "Error";
        }
        public string copyTo(string desiredDestination, nameConflictActions conflictResolution)
        {
            try
            {
                if (!File.Exists(this.fullPath) && !Directory.Exists(this.fullPath))
                {
                    return "Error: Source not found!";
                }

                // Existence is sampled once here, and the later branches rely on these flags.
                bool fileExists = File.Exists(desiredDestination);
                bool directoryExists = Directory.Exists(desiredDestination);
                bool destinationExists = (fileExists || directoryExists);

                if (destinationExists && conflictResolution == nameConflictActions.skip)
                {
                    return "Skipped";
                }

                // A clashing file is deleted. A clashing folder is deleted only when the source is
                // a file, and only if it is empty, since this Directory.Delete call is not
                // recursive. A folder source is merged into an existing folder, overwriting files
                // with the same names.
                if (destinationExists && conflictResolution == nameConflictActions.overwrite)
                {
                    if (fileExists)
                    {
                        File.Delete(desiredDestination);
                    }
                    if (!this.isDir)
                    {
                        if (directoryExists)
                        {
                            Directory.Delete(desiredDestination);
                        }
                    }

                    if (this.isDir)
                    {
                        if (!directoryExists)
                        {
                            Directory.CreateDirectory(desiredDestination);
                        }
                        fileItem.CopyFilesRecursively(new DirectoryInfo(this.fullPath), new DirectoryInfo(desiredDestination), true);
                    }
                    else
                    {
                        File.Copy(this.fullPath, desiredDestination, true);
                    }
                    return "Copied & Overwrote";
                }
                if (conflictResolution == nameConflictActions.rename)
                {
                    desiredDestination = getGoodDestination(desiredDestination);
                }

                // Only the rename policy can make this null, when getGoodDestination finds no free
                // name.
                if (desiredDestination == null)
                {
                    return "Didn't copy; coulden't get good destination.";
                }

                if (this.isDir)
                {
                    Directory.CreateDirectory(desiredDestination);
                    fileItem.CopyFilesRecursively(new DirectoryInfo(this.fullPath), new DirectoryInfo(desiredDestination), false);
                }
                else
                {
                    File.Copy(this.fullPath, desiredDestination);
                }
                // destinationExists still reflects the original clash, so a successful rename
                // reports "Copied & Renamed".
                if (destinationExists)
                {
                    return "Copied & Renamed";
                }

                return "Copied";
            }
            catch (Exception ex)
            {
                return "Error: " + ex.ToString();
            }
        }

        public string moveTo(string desiredDestination, nameConflictActions conflictResolution)
        {
            try
            {
                if (!File.Exists(this.fullPath) && !Directory.Exists(this.fullPath))
                {
                    return "Error: Source not found!";
                }

                bool fileExists = File.Exists(desiredDestination);
                bool directoryExists = Directory.Exists(desiredDestination);
                bool destinationExists = (fileExists || directoryExists);

                if (destinationExists && conflictResolution == nameConflictActions.skip)
                {
                    return "Skipped";
                }

                if (destinationExists && conflictResolution == nameConflictActions.overwrite)
                {
                    if (fileExists)
                    {
                        File.Delete(desiredDestination);
                    }
                    if (!this.isDir)
                    {
                        if (directoryExists)
                        {
                            Directory.Delete(desiredDestination);
                        }
                    }

                    if (this.isDir)
                    {
                        try
                        {
                            // Directory.Move throws IOException, for example across volumes or
                            // when the target exists. The fallback copies everything and then
                            // deletes the source recursively.
                            Directory.Move(this.fullPath, desiredDestination);
                        }
                        catch (IOException)
                        {
                            Directory.CreateDirectory(desiredDestination);
                            fileItem.CopyFilesRecursively(new DirectoryInfo(this.fullPath), new DirectoryInfo(desiredDestination), true);
                            Directory.Delete(this.fullPath, true);
                        }


                    }
                    else
                    {
                        // Any clashing file or empty folder was removed above, so the target path
                        // is free for File.Move.
                        File.Move(this.fullPath, desiredDestination);
                    }
                    return "Moved & Overwrote";
                }
                if (conflictResolution == nameConflictActions.rename)
                {
                    desiredDestination = getGoodDestination(desiredDestination);
                }

                if (desiredDestination == null)
                {
                    return "Didn't move; coulden't get good destination.";
                }

                if (this.isDir)
                {
                    try
                    {
                        Directory.Move(this.fullPath, desiredDestination);
                    }
                    catch (IOException)
                    {
                        Directory.CreateDirectory(desiredDestination);
                        fileItem.CopyFilesRecursively(new DirectoryInfo(this.fullPath), new DirectoryInfo(desiredDestination), false);
                        Directory.Delete(this.fullPath, true);
                    }
                }
                else
                {
                    // If the target still exists here, File.Move throws, and the outer catch
                    // returns that as an error string.
                    File.Move(this.fullPath, desiredDestination);
                }
                if (destinationExists)
                {
                    return "Moved & Renamed";
                }

                return "Moved";
            }
            catch (Exception ex)
            {
                // ex.ToString() includes the stack trace in the returned text.
                return "Error: " + ex.ToString();
            }
        }


    }
}
