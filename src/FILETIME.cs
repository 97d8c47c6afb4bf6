/*
 * Holds a 64-bit file time as two 32-bit halves and converts it implicitly to a long by shifting
 * the high half up 32 bits and ORing in the low half.
 */
using System;
using System.Runtime.InteropServices;

namespace moveQueue
{
    public struct FILETIME
    {
        public uint dwLowDateTime;
        public uint dwHighDateTime;
        public static implicit operator long(FILETIME fileTime)
        {
            long retval;
            byte[] bytes = BitConverter.GetBytes(fileTime.dwHighDateTime);
            // Zero-padding to 8 bytes lets ToInt64 read the high half as a non-negative long on
            // little-endian machines; for example, high 1 and low 5 gives 4294967301.
            Array.Resize(ref bytes, 8);
            retval = BitConverter.ToInt64(bytes, 0);
            retval <<= 32;
            retval |= fileTime.dwLowDateTime;
            return retval;

        }
    }
}
