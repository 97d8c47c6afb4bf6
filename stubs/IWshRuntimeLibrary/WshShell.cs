// Stand-in for the Windows Script Host object model (IWshRuntimeLibrary, a COM library
// that Windows provides): CreateShortcut and the shortcut members settingsForm uses.
// Save writes the shortcut as a plain desktop entry file at the shortcut's path.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string Description { get; set; }
        string WorkingDirectory { get; set; }
        string TargetPath { get; set; }
        void Save();
    }

    public class WshShell
    {
        public object CreateShortcut(string pathLink)
        {
            return new WshShortcut(pathLink);
        }

        private class WshShortcut : IWshShortcut
        {
            private readonly string fullName;
            public string Description { get; set; }
            public string WorkingDirectory { get; set; }
            public string TargetPath { get; set; }

            public WshShortcut(string pathLink)
            {
                fullName = pathLink;
            }

            public void Save()
            {
                File.WriteAllText(fullName, "[Desktop Entry]\nType=Application\nName=" + Path.GetFileNameWithoutExtension(fullName)
                    + "\nComment=" + Description + "\nPath=" + WorkingDirectory + "\nExec=" + TargetPath + "\n");
            }
        }
    }
}
