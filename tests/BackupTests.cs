/*
 * Runs backup.exe as its own process in a temporary output folder that holds a small site tree,
 * then checks the zip it writes, the LastBackup file and the log. Each test gets a fresh Programs
 * folder, which Dispose deletes. WriteSetting sets up BackupSetting.xml, and Entries reads the
 * archive back with the temporary path cut out of the entry names.
 */
using System;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Tests
{
    public class BackupTests : IDisposable
    {
        private readonly Programs programs = new Programs();

        public BackupTests()
        {
            programs.Write("site/index.html", "a");
            programs.Write("site/sub/notes.txt", "b");
            programs.Write("site/app.cfg", "c");
        }

        public void Dispose()
        {
            programs.Dispose();
        }

        /// <summary>
        /// An empty savePath leaves backup.exe to pick the backup folder. The site keeps *.txt as
        /// its own type, so with globalType *.html both index.html and sub/notes.txt match and
        /// app.cfg does not.
        /// </summary>
        private void WriteSetting(string savePath, string globalType)
        {
            programs.Write("BackupSetting.xml", string.Format(
                "<BackupSetting savepath=\"{0}\"><Paths><Path value=\"{1}\"><FileTypes><FileType value=\"*.txt\" /></FileTypes></Path></Paths>" +
                "<GlobalFileTypes><FileType value=\"{2}\" /></GlobalFileTypes></BackupSetting>", savePath, programs.PathOf("site"), globalType));
        }

        /// <summary>
        /// The names of the entries, each below the folder named after the backed-up path.
        /// </summary>
        private string[] Entries(string zip)
        {
            // Zip entry names have no leading slash, so the absolute site path is trimmed the same
            // way before it is cut out. Ordinal order puts the ASCII names before the info file.
            string store = programs.PathOf("site").TrimStart('/') + "/";
            using (ZipFile file = new ZipFile(zip))
            {
                return file.Cast<ZipEntry>().Select(e => e.Name.Replace(store, "")).OrderBy(n => n, StringComparer.Ordinal).ToArray();
            }
        }

        [Fact]
        public void Backup_ArchivesTheMatchingFilesAndWritesLastBackup()
        {
            WriteSetting("", "*.html");

            programs.Run("backup.exe", "-output");

            string zip = Directory.GetFiles(programs.PathOf("backup"), "BACKUP_*.zip").Single();
            Assert.Equal(new[] { "site/index.html", "site/sub/notes.txt", "此次备份信息.txt" }, Entries(zip));
            string[] last = File.ReadAllLines(programs.PathOf("LastBackup"));
            // The first line of LastBackup is not checked; the lines after it are the zip path,
            // True and 0.
            Assert.Equal(new[] { zip, "True", "0" }, last.Skip(1));
        }

        [Fact]
        public void Backup_AllFileTypesIntoTheSavePath()
        {
            string savePath = programs.PathOf("saved");
            WriteSetting(savePath, "*.*");
            // A folder that cannot be read is left out, and the rest is still backed up.
            programs.Write("site/private/key.txt", "d");
            programs.Deny("site/private");

            // Run as a user so the chmod 000 from Deny really keeps backup.exe out of
            // site/private.
            programs.Run("backup.exe", "", true);

            Assert.Equal(new[] { "site/app.cfg", "site/index.html", "site/sub/notes.txt", "此次备份信息.txt" }, Entries(Directory.GetFiles(savePath).Single()));
            // With a save path given, the default backup folder is not created.
            Assert.False(Directory.Exists(programs.PathOf("backup")));
        }

        [Fact]
        public void NoBackupSetting_DoesNothing()
        {
            programs.Run("backup.exe");

            Assert.False(File.Exists(programs.PathOf("LastBackup")));
            // The reason for doing nothing shows up only in DefaultLog.log in the output folder.
            Assert.Contains("BackupSetting.xml配置文件不存在", File.ReadAllText(programs.PathOf("DefaultLog.log")));
        }
    }
}
