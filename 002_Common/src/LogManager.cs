/*
 * Appends text lines to one log file whose path is a public static field, by default
 * DefaultLog.log beside the executing assembly. Each write opens, appends and closes the file, and
 * first creates the folder and the file if they are missing. Any exception inside WriteLog is
 * swallowed, so WriteLog itself does not throw to its caller. The WriteLogT overloads prefix the
 * current local time in brackets.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Reflection;

namespace Common
{
    /// <summary>
    /// 测试输出日志的工具类
    /// </summary>
    public class LogManager
    {
        /// <summary>
        /// 日志文件全路径
        /// </summary>
        public static string LogFullName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "DefaultLog.log");


        /// <summary>
        /// 输出日志
        /// </summary>
        /// <param name="message">输出的日志内容</param>
        public static void WriteLog(string message)
        {


            try
            {
                string logDirectory = Path.GetDirectoryName(LogFullName);
                if (!Directory.Exists(logDirectory))
                {
                    Directory.CreateDirectory(logDirectory);
                }

                if (!File.Exists(LogFullName))
                {
                    // File.Create returns an open stream, which is closed at once so that
                    // AppendText can open the file.
                    File.Create(LogFullName).Close();
                }

               


                StreamWriter sw = File.AppendText(LogFullName);
                
                try
                {
                    sw.WriteLine(message);

                    sw.Flush();
                }
                finally
                {
                    // Closed also when the write fails, so the file is not left locked.
                    sw.Close();
                }

            }
            catch
            { }
        }

        /// <summary>
        /// 增加系统时间和换行
        /// </summary>
        public static void WriteLogT(Exception ex)
        {
            // Logs only ex.Message, with no stack trace or inner exception; a null ex throws here,
            // outside WriteLog's catch.
            WriteLog(string.Format("[{0}] {1}", DateTime.Now.ToString(), ex.Message));
        }
        /// <summary>
        /// 增加系统时间和换行
        /// </summary>
        public static void WriteLogT(string message)
        {
            WriteLog(string.Format("[{0}] {1}", DateTime.Now.ToString(),message));
        }

        /// <summary>
        /// 增加系统时间和换行
        /// </summary>
        public static void WriteLogT(string message,Exception ex)
        {
            WriteLog(string.Format("[{0}] {1}: {2}", DateTime.Now.ToString(), message, ex.Message));
        }
    }
}
