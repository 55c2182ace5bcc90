using System;
using System.Diagnostics;
using System.IO;

namespace Tests
{
    /// <summary>
    /// Lays out an output folder of the programs in a temporary directory and runs them there,
    /// as a user runs them from the output folder.
    /// </summary>
    public sealed class Programs : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "valtator-" + Guid.NewGuid().ToString("N"));

        public Programs()
        {
            Directory.CreateDirectory(Dir);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in Directory.GetFiles(bin))
            {
                string ext = Path.GetExtension(file);
                if (ext == ".exe" || ext == ".dll" || Path.GetFileName(file) == "Default.xml")
                {
                    File.Copy(file, Path.Combine(Dir, Path.GetFileName(file)));
                }
            }
        }

        public string PathOf(string name)
        {
            return Path.Combine(Dir, name);
        }

        public void Write(string name, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(PathOf(name)));
            File.WriteAllText(PathOf(name), text);
        }

        /// <summary>
        /// Takes every permission from a file or folder of the output folder.
        /// </summary>
        public void Deny(string name)
        {
            Process.Start("chmod", "000 " + PathOf(name)).WaitForExit();
        }

        /// <summary>
        /// Starts the program by its path, as the GUI and the service do, and returns its output.
        /// asUser drops root's right to pass over file permissions, so that what Deny took is
        /// denied to the program as to any user.
        /// </summary>
        public string Run(string exe, string args = "", bool asUser = false)
        {
            ProcessStartInfo info = asUser
                ? new ProcessStartInfo("setpriv", string.Format("--bounding-set=-dac_override,-dac_read_search mono {0} {1}", PathOf(exe), args))
                : new ProcessStartInfo(PathOf(exe), args);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.WorkingDirectory = Dir;
            using (Process p = Process.Start(info))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        public void Dispose()
        {
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }
}
