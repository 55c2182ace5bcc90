/*
 * Derives the result and log folders from the running assembly's directory; Program creates them
 * when they are absent.
 */
using System.IO;
using System.Reflection;

namespace Scan
{
    public class Global
    {
        public static string AppPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        public static string ResultFolderPath = Path.Combine(AppPath, "result");
        public static string LogFolderPath = Path.Combine(AppPath, "log");
    }
}
