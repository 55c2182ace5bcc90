/*
 * Static paths resolved once: the running assembly's folder and its "log" subfolder.
 */
using System.IO;

namespace Backup
{
    public class Global
    {
        public static string appPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

        public static string logFolderPath = Path.Combine(appPath, "log");
    }
}
