/*
 * Holds the program's settings as public static fields with their default values and saves them to
 * a text file and reads them back through reflection. save writes one name=value line for each
 * public static field. load sets only the fields it finds by name, so any setting missing from the
 * file keeps its current value. Booleans and enums are parsed, and every other field is stored as
 * the raw string.
 */
using System;
using System.IO;
using System.Reflection;

namespace moveQueue
{
    // the program's settings; saved as a plain ini of name=value lines beside the exe
    public static class settings
    {
        public static bool hideOnClose = false;
        public static bool startWithWindows = false;
        public static bool allowFocusStealing = false;
        public static bool destsInContextMenu = false;
        public static bool debugMode = false;
        public static nameConflictActions nameConflictAction = nameConflictActions.rename;
        public static string winPlacementBinString = "";
        public static string columnSizes = "231 66 99 118 340";
        public static string fileListSort = "0 none";
        public static string fileListDirectoryAction = "Skip Folders";
        public static string lastDestinationList = "";

        public static void save(string fileName, string comments)
        {
            // The comments text goes in unchanged, so the caller must supply any ';' prefixes and
            // line breaks.
            string toWrite = comments;
            foreach (FieldInfo field in typeof(settings).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                // Values go out through ToString: booleans as True or False, and enums by member
                // name, which is the form load parses back.
                toWrite += field.Name + "=" + field.GetValue(null) + Environment.NewLine;
            }
            File.WriteAllText(fileName, toWrite);
        }

        // throws on a value that does not parse, so the caller can fall back to the defaults
        public static void load(string fileName)
        {
            foreach (string line in File.ReadAllLines(fileName))
            {
                int equals = line.IndexOf('=');
                // Skips comment lines and lines where '=' is missing or first; for "hideOnClose =
                // true", '=' is at index 12.
                if (line.TrimStart().StartsWith(";") || equals < 1)
                {
                    continue;
                }
                // Names that match no public static field are ignored rather than treated as
                // errors.
                FieldInfo field = typeof(settings).GetField(line.Substring(0, equals).Trim(), BindingFlags.Public | BindingFlags.Static);
                if (field == null)
                {
                    continue;
                }
                // Everything after the first '=' is the value, so a value may itself contain '='.
                string value = line.Substring(equals + 1).Trim();
                if (field.FieldType == typeof(bool))
                {
                    field.SetValue(null, bool.Parse(value));
                }
                else if (field.FieldType.IsEnum)
                {
                    // Enum.Parse accepts member names; an unknown name throws and ends the load,
                    // and fields set on earlier lines keep their new values.
                    field.SetValue(null, Enum.Parse(field.FieldType, value));
                }
                else
                {
                    field.SetValue(null, value);
                }
            }
        }
    }
}
