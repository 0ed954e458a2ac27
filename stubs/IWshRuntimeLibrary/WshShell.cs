// Stand-in for the Windows Script Host object model (the COM library IWshRuntimeLibrary,
// wshom.ocx), which exists only on Windows. It holds just the members that proxychange calls:
// WshShell.CreateShortcut and the shortcut's TargetPath, Description, IconLocation and Save.
// Save writes the shortcut's fields as lines of text into the .lnk file instead of a binary
// shell link.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        void Save();
    }

    public class WshShell
    {
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }
    }

    class WshShortcut : IWshShortcut
    {
        readonly string strPathLink;

        public WshShortcut(string PathLink)
        {
            strPathLink = PathLink;
        }

        public string TargetPath { get; set; }
        public string Description { get; set; }
        public string IconLocation { get; set; }

        public void Save()
        {
            File.WriteAllText(strPathLink, "TargetPath=" + TargetPath + "\nDescription=" + Description + "\nIconLocation=" + IconLocation + "\n");
        }
    }
}
