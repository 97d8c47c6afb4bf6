/*
 * Managed layout of the native find-data record for file enumeration through P/Invoke. The size
 * arrives as two 32-bit halves: high 1 and low 0 give 4,294,967,296 bytes.
 */
using System.IO;
using System.Runtime.InteropServices;

namespace moveQueue
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct WIN32_FIND_DATA
    {
        public FileAttributes dwFileAttributes;
        public FILETIME ftCreationTime;
        public FILETIME ftLastAccessTime;
        public FILETIME ftLastWriteTime;
        public uint nFileSizeHigh;
        public uint nFileSizeLow;
        public uint dwReserved0;
        public uint dwReserved1;
        /// <summary>
        /// Inline buffer of 260 characters for the long name; the short alternate name below gets
        /// 14.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string cFileName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
        public string cAlternateFileName;
    }
}
