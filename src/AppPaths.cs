using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace PISO_CANFD_Utility
{
    class AppPaths
    {
        private static string spath = "";
        public static void InitPath()
        {
            // CodeBase is a URI, so the directory name still carries the file scheme prefix.
            string s = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
            // Strips that prefix ("file:\" on Windows, "file:" under Mono) and adds a trailing
            // backslash so callers can append a file name directly.
            AppPaths.spath = s.Replace(@"file:\", "").Replace("file:", "") + @"\";
        }
        public static string Path
        {
            get
            {
                // An empty string marks the path as not yet computed, so it is built on first use.
                if (spath == "")
                    InitPath();
                return spath;
            }
        }
    }
}
