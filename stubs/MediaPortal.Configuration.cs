// Stand-in for MediaPortal 1's folder configuration (MediaPortal.Configuration.Config).
// MediaPortal keeps its config and log files in folders of its installation; here both are one
// folder that the host sets (Config.Folder), the current directory by default.
using System.IO;

namespace MediaPortal.Configuration
{
    public static class Config
    {
        public enum Dir
        {
            Config,
            Log,
        }

        public static string Folder = Directory.GetCurrentDirectory();

        public static string GetFile(Dir directory, string fileName)
        {
            return Path.Combine(Folder, fileName);
        }
    }
}
