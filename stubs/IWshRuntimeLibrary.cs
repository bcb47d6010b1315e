// Stand-in for the Windows Script Host COM interop (IWshRuntimeLibrary), which
// has no package and needs COM, absent here. It holds only what InstallTask
// calls; Save writes the shortcut's fields as text to the file at its path.
using System.IO;

namespace IWshRuntimeLibrary
    {
    public class WshShell
        {
        public object CreateShortcut(string pathLink)
            {
            return new IWshShortcut { FullName = pathLink };
            }
        }

    // An interface in the COM library; a class here, made by WshShell.CreateShortcut.
    public class IWshShortcut
        {
        public string FullName;
        public string Description;
        public string TargetPath;
        public string WorkingDirectory;
        public string Arguments;
        public string IconLocation;
        public int WindowStyle;

        public void Save()
            {
            File.WriteAllLines(FullName, new string[] { "Description=" + Description, "TargetPath=" + TargetPath,
                "WorkingDirectory=" + WorkingDirectory, "Arguments=" + Arguments, "IconLocation=" + IconLocation,
                "WindowStyle=" + WindowStyle });
            }
        }
    }
