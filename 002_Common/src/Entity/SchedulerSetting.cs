/*
 * Holds the list of scheduled program entries and finds one by program path.
 * GetAutoServerByRunProgram resolves relative paths against the executing assembly's folder and
 * compares without regard to case. GetAutoServersHash instead keys on the lower-cased RunProgram
 * as stored, without resolving it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Reflection;
namespace Common.Entity
{
    /// <summary>
    /// 实体对象
    /// </summary>
    public class SchedulerSetting
    {

        private List<AutoServer> autoServers;

        #region  构造函数

        public SchedulerSetting()
        {
            autoServers = new List<AutoServer>();
        }

        #endregion

        #region   属性



        /// <summary>
        /// 自动服务列表
        /// </summary>
        public List<AutoServer> AutoServers
        {
            get { return autoServers; }
            set { autoServers = value; }
        }

        #endregion
        /// <summary>
        /// 根据路径取到最匹配的元素
        /// </summary>
        /// <param name="runProgram"></param>
        /// <returns></returns>
        public AutoServer GetAutoServerByRunProgram(string runProgram)
        {
            AutoServer result = null;

            for (int i = 0; i < autoServers.Count; i++)
            {
                //取到每一个路径

                string tempPath = autoServers[i].RunProgram.ToLower();
                // A relative entry is made absolute against the executing assembly's folder, e.g.
                // "tools\a.exe" with the assembly in "C:\App" becomes "C:\App\tools\a.exe"
                // (lower-cased by the line above).
                if (!Path.IsPathRooted(tempPath))
                {
                    tempPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), tempPath);
                }

                // The argument is resolved the same way on the first pass; once it is rooted,
                // later passes leave it alone.
                if (!Path.IsPathRooted(runProgram))
                {
                    runProgram = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), runProgram);
                }

                // Whole strings are compared, so "C:\App\a.exe" and "C:\App\.\a.exe" do not match;
                // the first equal entry wins and ends the loop.
                if (tempPath.ToLower() == runProgram.ToLower())
                {

                    result = autoServers[i];
                    break;
                }
            }

            return result;

        }

        /// <summary>
        /// 取到扫描目录的哈希列表,主要用于查找
        /// </summary>
        /// <returns></returns>
        public Hashtable GetAutoServersHash()
        {
            Hashtable result = new Hashtable();
            for (int i = 0; i < autoServers.Count; i++)
            {
                string tmpPath = autoServers[i].RunProgram.ToLower();
                if (!result.Contains(tmpPath))
                {
                    result.Add(tmpPath, autoServers[i]);
                }
            }
            return result;
        }
    }
}
