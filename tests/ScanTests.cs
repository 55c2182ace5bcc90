/*
 * Tests the scan program end to end and two of its methods directly. The constructor writes a
 * small site tree and a ScanSetting.xml through the Programs helper. Each end-to-end test then
 * runs scan.exe: with "-n" it builds ComparisonTable.xml from the files the settings select, and
 * without it, it compares the site against that table. The compare writes a RESULT_*.xml file, a
 * LastCompare file and a SCAN_*.Log file, which the tests read back. The last two tests call
 * ScanManager.FilePatternToRegex and CompareManager.Compare directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Common.Entity;
using Scan;
using Xunit;

namespace Tests
{
    public class ScanTests : IDisposable
    {
        private readonly Programs programs = new Programs();
        private readonly string site;

        /// <summary>
        /// Of the six files, the settings select only index.html, sub/page.html and app.cfg.
        /// Thumbs.db matches *.db but is excluded without regard to case, cache/x.html sits in the
        /// excluded folder, and readme.txt matches no type. Several tests rely on this count of
        /// three.
        /// </summary>
        public ScanTests()
        {
            site = programs.PathOf("site");
            programs.Write("site/index.html", "a");
            programs.Write("site/sub/page.html", "b");
            programs.Write("site/app.cfg", "c");
            programs.Write("site/Thumbs.db", "d");
            programs.Write("site/cache/x.html", "e");
            programs.Write("site/readme.txt", "f");
            // Global *.html; the path adds *.cfg and *.db and leaves out the cache folder and
            // thumbs.db, written in another case than the file.
            programs.Write("ScanSetting.xml", string.Format(
                "<ScanSetting><Paths><Path value=\"{0}\">" +
                "<FileTypes><FileType value=\"*.cfg\" /><FileType value=\"*.db\" /></FileTypes>" +
                "<Excludes><Exclude value=\"cache\" type=\"2\" /><Exclude value=\"thumbs.db\" type=\"1\" /></Excludes>" +
                "</Path></Paths><GlobalFileTypes><FileType value=\"*.html\" /></GlobalFileTypes><GlobalExcludes /></ScanSetting>", site));
        }

        public void Dispose()
        {
            programs.Dispose();
        }

        /// <summary>
        /// Keys the table's FileInfo elements by path relative to the site, so
        /// "&lt;site&gt;/index.html" becomes "index.html". ToDictionary throws if two entries share
        /// a name, so a duplicate entry also fails the test.
        /// </summary>
        private Dictionary<string, XElement> Table()
        {
            return XDocument.Load(programs.PathOf("ComparisonTable.xml")).Root.Elements("FileInfo")
                .ToDictionary(e => e.Element("Name").Value.Substring(site.Length + 1));
        }

        [Fact]
        public void BuildTable_TakesTheFileTypesAndLeavesOutTheExcludes()
        {
            // Beside the excluded folder "cache", a folder whose name starts with it.
            programs.Write("site/cached/y.html", "g");
            // An existing table is written first, so the run must replace it and clean up its
            // ComparisonTable.bak copy.
            programs.Write("ComparisonTable.xml", "<ComparisonTable />");
            programs.Run("scan.exe", "-n");

            Dictionary<string, XElement> table = Table();
            // "cached/y.html" is listed, so the folder exclude "cache" matches only a whole folder
            // name and not a prefix.
            Assert.Equal(new[] { "app.cfg", "cached/y.html", "index.html", "sub/page.html" }, table.Keys.OrderBy(k => k, StringComparer.Ordinal));
            // The count attribute must agree with the four entries above.
            Assert.Equal("4", XDocument.Load(programs.PathOf("ComparisonTable.xml")).Root.Attribute("count").Value);
            // BitConverter gives "AB-CD-…", so removing the dashes yields the uppercase hex form
            // the table stores.
            string md5 = BitConverter.ToString(MD5.Create().ComputeHash(File.ReadAllBytes(Path.Combine(site, "index.html")))).Replace("-", "");
            Assert.Equal(md5, table["index.html"].Element("MD5").Value);
            // The table stores statuses as their integer values, not their names.
            Assert.Equal(((int)EnumScanStatus.OK).ToString(), table["index.html"].Element("Status").Value);
            // The copy of the old table is dropped once the new one is saved.
            Assert.False(File.Exists(programs.PathOf("ComparisonTable.bak")));
        }

        [Fact]
        public void Compare_WritesTheChangesAndLastCompare()
        {
            programs.Run("scan.exe", "-n");
            File.AppendAllText(Path.Combine(site, "index.html"), "changed");
            File.Delete(Path.Combine(site, "app.cfg"));
            programs.Write("site/new.html", "g");

            programs.Run("scan.exe");

            // Single() also checks that one compare writes exactly one result file.
            string result = Directory.GetFiles(programs.PathOf("result"), "RESULT_*.xml").Single();
            Dictionary<string, string> status = XDocument.Load(result).Root.Elements("FileInfo")
                .ToDictionary(e => Path.GetFileName(e.Element("Name").Value), e => e.Element("Status").Value);
            // sub/page.html is unchanged, so it is absent from the result.
            Assert.Equal(new Dictionary<string, string> { { "index.html", "Modified" }, { "app.cfg", "Deleted" }, { "new.html", "Added" } }, status);
            // LastCompare holds the result path on its first line and the number of changes on its
            // third.
            string[] last = File.ReadAllLines(programs.PathOf("LastCompare"));
            Assert.Equal(result, last[0]);
            Assert.Equal("3", last[2]);
            Assert.Contains("Scan.exe执行结束", File.ReadAllText(Directory.GetFiles(programs.PathOf("log"), "SCAN_*.Log").Single()));
        }

        [Fact]
        public void BuildTable_MarksADeniedFileAndSkipsADeniedFolder()
        {
            programs.Deny("site/index.html");
            programs.Deny("site/sub");

            // Even with a denied file and a denied folder, the run still reports success.
            string output = programs.Run("scan.exe", "-n", true);

            Assert.Contains("Success", output);
            Dictionary<string, XElement> table = Table();
            // The denied file keeps an entry, marked Denied, while the denied folder's page never
            // appears.
            Assert.Equal(new[] { "app.cfg", "index.html" }, table.Keys.OrderBy(k => k, StringComparer.Ordinal));
            Assert.Equal(((int)EnumScanStatus.Denied).ToString(), table["index.html"].Element("Status").Value);
            Assert.Equal(((int)EnumScanStatus.OK).ToString(), table["app.cfg"].Element("Status").Value);
        }

        [Fact]
        public void Compare_WithoutATable_BuildsTheTable()
        {
            // With no table present, a run without "-n" builds the table instead of comparing.
            programs.Run("scan.exe");

            Assert.Equal(3, Table().Count);
            // Directory.GetFiles throws on a missing folder, so this check also needs the result
            // folder to exist.
            Assert.Empty(Directory.GetFiles(programs.PathOf("result")));
        }

        [Fact]
        public void NoScanSetting_SaysSoAndDoesNothing()
        {
            File.Delete(programs.PathOf("ScanSetting.xml"));

            // Without the settings file, the run only prints the failure message and writes no
            // table.
            string output = programs.Run("scan.exe", "-n");

            Assert.Contains("读取扫描配置文件失败", output);
            Assert.False(File.Exists(programs.PathOf("ComparisonTable.xml")));
        }

        [Fact]
        public void FilePatternToRegex_TranslatesTheWildcards()
        {
            // The pattern is lowercased, anchored with ^ and $, '*' becomes "(.*)" and '.' becomes
            // "[.]".
            Assert.Equal("^(.*)[.]html$", ScanManager.FilePatternToRegex("*.HTML"));
            // Each '?' stands for exactly one character, so "abcd.txt" has one character too many.
            Assert.Matches(ScanManager.FilePatternToRegex("a??.txt"), "abc.txt");
            Assert.DoesNotMatch(ScanManager.FilePatternToRegex("a??.txt"), "abcd.txt");
            Assert.Matches(ScanManager.FilePatternToRegex("a.b.log"), "a.b.log");
            // Because the pattern is lowercased, matching a capitalised name needs the caller's
            // IgnoreCase.
            Assert.Matches(new Regex(ScanManager.FilePatternToRegex("thumbs.db"), RegexOptions.IgnoreCase), "Thumbs.db");
            // Each of the patterns that ';' separates stands on its own.
            Assert.Matches(ScanManager.FilePatternToRegex("*.jpg;*.png"), "a.jpg");
            Assert.Matches(ScanManager.FilePatternToRegex("*.jpg;*.png"), "b.png");
            Assert.DoesNotMatch(ScanManager.FilePatternToRegex("*.jpg;*.png"), "c.gif");
            // Other characters match themselves.
            Assert.Matches(ScanManager.FilePatternToRegex("file(1)+.txt"), "file(1)+.txt");
            Assert.DoesNotMatch(ScanManager.FilePatternToRegex("file(1)+.txt"), "file11.txt");
        }

        /// <summary>
        /// Builds a minimal entry with only the fields that Compare reads in the test below.
        /// </summary>
        private static ComparisonFileInfo Entry(string name, string md5, EnumScanStatus status)
        {
            ComparisonFileInfo info = new ComparisonFileInfo();
            info.Name = name;
            info.MD5 = md5;
            info.ScanStatus = status;
            return info;
        }

        [Fact]
        public void Compare_ReportsDeniedAndUnknownAndLeavesOutTheUnchanged()
        {
            List<ComparisonFileInfo> origin = new List<ComparisonFileInfo>
            {
                Entry("same", "1", EnumScanStatus.OK),
                Entry("denied", "", EnumScanStatus.Denied),
                Entry("unknown", "2", EnumScanStatus.OK),
            };
            List<ComparisonFileInfo> current = new List<ComparisonFileInfo>
            {
                Entry("same", "1", EnumScanStatus.OK),
                Entry("denied", "3", EnumScanStatus.OK),
                Entry("unknown", "2", EnumScanStatus.Unknown),
            };

            // "same" has the same MD5 and status on both sides. "denied" was Denied before and is
            // OK now. "unknown" keeps its MD5 but is Unknown now.
            CompareResult result = CompareManager.Compare(origin, current);

            // Unchanged entries are left out, and an entry whose status differs is reported under
            // that status even when its MD5 changed as well.
            Assert.Equal(new[] { "denied:Denied", "unknown:Unknown" }, result.Files.Select(f => f.Name + ":" + f.CompareStatus));
            // With no current list there is no result, only null.
            Assert.Null(CompareManager.Compare(origin, null));
        }
    }
}
