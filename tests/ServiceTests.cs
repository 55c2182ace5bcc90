/*
 * Tests the scheduler service, MIVAZAService. One test writes a SchedulerServer.xml of AutoServer
 * tasks, starts MIVAZAService.exe under mono-service and polls SchedulerServer.txt until a program
 * has run. It then checks which tasks left their files and kills the service by the process id in
 * its lock file. Other tests call SchedulerThread.OnRunDateTime, SchedulerThread.OnRunIdle and
 * SchedulerServer.WriteLog directly.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using MIVAZAService;
using Xunit;

namespace Tests
{
    public class ServiceTests : IDisposable
    {
        private readonly Programs programs = new Programs();

        public void Dispose()
        {
            programs.Dispose();
        }

        /// <summary>
        /// The placeholders follow the element order, not the parameter order: {3} is RunParam and
        /// {4} is RunPerTime. RunIdle is always 0.
        /// </summary>
        private static string AutoServer(string program, string runDateTime, string everyWeek, string runParam = "", string runPerTime = "")
        {
            return string.Format("<AutoServer><RunProgram>{0}</RunProgram><RunParam>{3}</RunParam><RunIdle>0</RunIdle><RunPerTime>{4}</RunPerTime>" +
                "<RunOnceTime></RunOnceTime><RunDateTime>{1}</RunDateTime><EveryWeek>{2}</EveryWeek><EveryMonth></EveryMonth></AutoServer>",
                program, runDateTime, everyWeek, runParam, runPerTime);
        }

        /// <summary>
        /// Waits so that what follows stays within one minute.
        /// </summary>
        private static void AwayFromTheMinuteEnd()
        {
            // Once the second passes 50, it sleeps into the next minute, which leaves at least
            // about ten seconds before the minute changes.
            while (DateTime.Now.Second > 50)
            {
                Thread.Sleep(1000);
            }
        }

        [Fact]
        public void Service_StartsTheProgramsAtRunDateTimeOnTheirDays()
        {
            programs.Write("site/index.html", "a");
            programs.Write("ScanSetting.xml", string.Format("<ScanSetting><Paths><Path value=\"{0}\" /></Paths>" +
                "<GlobalFileTypes><FileType value=\"*.html\" /></GlobalFileTypes></ScanSetting>", programs.PathOf("site")));
            programs.Write("BackupSetting.xml", "<BackupSetting savepath=\"\"><Paths /><GlobalFileTypes /></BackupSetting>");
            // The first tick comes a minute after the start, so both run at the next minute; backup.exe
            // only on a day that is not today. A task run every RunPerTime seconds does not run at
            // its first tick, whatever the intervals of the other tasks.
            AwayFromTheMinuteEnd();
            // For example, at 14:07:30 the value is "14:08", the first minute the service ticks
            // at.
            string at = DateTime.Now.AddMinutes(1).ToString("HH:mm");
            // Maps DayOfWeek, where Sunday is 0, to 1 through 7 with Sunday as 7. If today is
            // Saturday, tomorrow gives "7".
            string tomorrow = ((int)DateTime.Now.AddDays(1).DayOfWeek == 0 ? 7 : (int)DateTime.Now.AddDays(1).DayOfWeek).ToString();
            programs.Write("SchedulerServer.xml", "<SchedulerServer>" + AutoServer("scan.exe", at, "") + AutoServer("backup.exe", at, tomorrow) +
                AutoServer("/bin/touch", "", "", programs.PathOf("every600"), "600") + AutoServer("/bin/touch", "", "", programs.PathOf("every30"), "30") + "</SchedulerServer>");

            // -d sets the service's working folder to the test folder, and -l names the lock file
            // whose process id the finally block reads.
            ProcessStartInfo info = new ProcessStartInfo("mono-service", string.Format("-d:{0} -l:{1} MIVAZAService.exe", programs.Dir, programs.PathOf("service.lock")));
            info.UseShellExecute = false;
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            // The launcher process exits while the service keeps running, so this wait returns.
            Process.Start(info).WaitForExit();
            try
            {
                string log = programs.PathOf("SchedulerServer.txt");
                // Polls once a second for up to 100 seconds until the log shows a finished
                // command.
                for (int i = 0; i < 100 && !(File.Exists(log) && File.ReadAllText(log).Contains("CMD Finish")); i++)
                {
                    Thread.Sleep(1000);
                }
                // Waits two more seconds whether or not the line appeared; the asserts below then
                // fail if it never came.
                Thread.Sleep(2000);
                Assert.Contains("CMD PATH:" + programs.PathOf("scan.exe"), File.ReadAllText(log));
                Assert.True(File.Exists(programs.PathOf("ComparisonTable.xml")));
                Assert.False(File.Exists(programs.PathOf("LastBackup")));
                Assert.False(File.Exists(programs.PathOf("every30")));
            }
            finally
            {
                // Runs even when an assert fails, so the service never outlives the test.
                Process.GetProcessById(int.Parse(File.ReadAllText(programs.PathOf("service.lock")).Trim())).Kill();
            }
        }

        [Fact]
        public void RunDateTime_RunsOnlyOnTheEveryMonthDays()
        {
            AwayFromTheMinuteEnd();
            string now = DateTime.Now.ToString("HH:mm");
            string ran = programs.PathOf("ran");
            // This gives a valid day from 1 to 28 that is never today: day 5 gives 6, and day 28
            // gives 1.
            string other = (DateTime.Now.Day % 28 + 1).ToString();

            // The task listing only another day must not run. The asserts right after the calls
            // expect the touch to have finished by the time each call returns.
            new SchedulerThread(now, "/bin/touch", ran + "-other", "", other, "0").OnRunDateTime();
            new SchedulerThread(now, "/bin/touch", ran, "", other + "," + DateTime.Now.Day, "0").OnRunDateTime();

            Assert.False(File.Exists(ran + "-other"));
            Assert.True(File.Exists(ran));
        }

        [Fact]
        public void OnRunIdle_IsFalseWhileTheProcessorIsBusy()
        {
            bool busy = true;
            for (int i = 0; i < Environment.ProcessorCount; i++)
            {
                // Spins one thread per processor. Volatile.Read makes the loop see the flag
                // change, and IsBackground keeps these threads from holding the test process open.
                new Thread(() => { while (Volatile.Read(ref busy)) { } }) { IsBackground = true }.Start();
            }
            try
            {
                Assert.False(new SchedulerThread("", "", "", "1").OnRunIdle("1"));
            }
            finally
            {
                // Clears the flag even when the assert fails, so the spinning threads stop.
                busy = false;
            }
        }

        [Fact]
        public void WriteLog_WhenTheLogIsHeldOpen_DropsTheLine()
        {
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SchedulerServer.txt");
            // FileShare.None holds the log exclusively, so WriteLog cannot open it. The test
            // passes only if no exception leaves WriteLog.
            using (new FileStream(log, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None))
            {
                SchedulerServer.WriteLog("held");
            }
            // The stream is closed by now, so the file can be read again.
            Assert.DoesNotContain("held", File.ReadAllText(log));
        }
    }
}
